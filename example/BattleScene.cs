// The battle: the main camera, the player's tank and three enemy tanks (levels 1, 3 and 4) with their
// country markers, the enemies' path, the difficulty and effects managers, two soldiers and a trail effect.
// What would call AnimateBarrelExplosion and setAnimState in the game is not in these files: Play does.
using System.Linq;
using UnityEngine;

public class BattleScene : Scene
{
	public GameObject player, trail;
	public GameObject[] enemies = new GameObject[3];
	public SoldierAnimScript[] soldiers = new SoldierAnimScript[2];

	public override void Build()
	{
		GameObject camera = Make("MainCamera", null, 0, 20, -60);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		Make("CameraEffects").AddComponent<CameraEffects>().myCamera = camera;
		player = Make("PlayerTank", null, 0, 0, -40);
		player.AddComponent<PlayerLocaleTagger>();
		Markers(player);
		GameObject path = Make("EnemyPath");
		// These are the corners of a 60 by 60 square around the origin, where i%2 picks x and i/2
		// picks z: Point1 (-30, -30), Point2 (30, -30), Point3 (-30, 30), Point4 (30, 30).
		for (int i = 0; i < 4; i++) Make("Point" + (i + 1), path, i % 2 * 60 - 30, 0, i / 2 * 60 - 30).AddComponent<EnemyMovePoint>();
		// EnemyPath is added after its points, so its Awake, which runs inside AddComponent,
		// already finds them under the path.
		path.AddComponent<EnemyPath>();
		int[] levels = { 1, 3, 4 };
		for (int i = 0; i < 3; i++)
		{
			// The enemies stand 10 apart: Enemy1 at x -10, Enemy2 at 0 and Enemy3 at 10.
			enemies[i] = Make("Enemy" + (i + 1), null, i * 10 - 10, 0, 0);
			enemies[i].AddComponent<NavMeshAgent>();
			enemies[i].AddComponent<TankAI>();
			enemies[i].AddComponent<EnemyTankAI>()._Diff_Level = levels[i];
			enemies[i].AddComponent<EnemyLocaleTagger>();
			// The markers hang under a child named "1", 4 units up, and Play looks that child up
			// by name.
			Markers(Make("1", enemies[i], 0, 4, 0));
		}
		Make("DifficultyManager").AddComponent<DifficultyManager>();
		EffectsManager effects = Make("EffectsManager").AddComponent<EffectsManager>();
		effects.BarrelExplosion = Make("BarrelExplosion");
		// As an asset the explosion leaves the scene, so it appears only through copies made from
		// it.
		Host.MakeAsset(effects.BarrelExplosion);
		for (int i = 0; i < 2; i++)
		{
			GameObject soldier = Make("Soldier" + (i + 1), null, 20, 0, i * 5);
			soldier.AddComponent<Animator>();
			soldiers[i] = soldier.AddComponent<SoldierAnimScript>();
		}
		trail = Make("Effect");
		trail.AddComponent<TrailRenderer>().time = 0.5f;
		trail.AddComponent<TrailRendererHelper>();
	}

	public override void Play()
	{
		// One second runs first, so each script has had Start and some Updates before the values
		// are read.
		Host.Run(1);
		Host.Trace("player marker: " + Shown(player));
		foreach (GameObject enemy in enemies)
		{
			NavMeshAgent agent = enemy.GetComponent<NavMeshAgent>();
			EnemyTankAI ai = enemy.GetComponent<EnemyTankAI>();
			Host.Trace(enemy.name + " level " + ai._Diff_Level + ": marker " + Shown(enemy) + ", its \"1\" facing " + enemy.transform.FindChild("1").forward
				+ "; speed " + agent.speed + ", near " + ai.TargetPosNearBound + ", far " + ai.TargetPosFarBound + ", stopping " + ai.StoppingDistance + ", attack " + ai.MaxAttackDistance);
		}
		// Soldier1 dies sitting while Soldier2 sits idle, and a second later Soldier2 dies too.
		soldiers[0].setAnimState(SoldierAnimScript.A_DEATHSITTING);
		soldiers[1].setAnimState(SoldierAnimScript.A_SITIDLE);
		Anims();
		Host.Run(1);
		soldiers[1].setAnimState(SoldierAnimScript.A_DEATHSITTING);
		Anims();
		EffectsManager.GetInstance().AnimateBarrelExplosion(new Vector3(10, 0, 5));
		Host.Run(1);
		// The trail is off for one second and then back on. Its time is printed around one 0.02
		// step, and the 0.98 run after it completes the second.
		trail.SetActive(false);
		Host.Run(1);
		trail.SetActive(true);
		Host.Trace("trail time " + trail.GetComponent<TrailRenderer>().time);
		Host.Step(0.02);
		Host.Trace("trail time " + trail.GetComponent<TrailRenderer>().time);
		Host.Run(0.98);
		EffectsManager.GetInstance().AnimateBarrelExplosion(new Vector3(-20, 0, 15));
		// Five samples, 2 seconds apart, cover 10 seconds.
		for (int i = 0; i < 5; i++)
		{
			foreach (GameObject enemy in enemies)
				Host.Trace(enemy.name + " at " + enemy.transform.position + ", heading to " + enemy.GetComponent<NavMeshAgent>().destination);
			Host.Run(2);
		}
	}

	static string Shown(GameObject tank)
	{
		// Only items on active objects count, so a tank with no active markers gives an empty
		// string.
		return string.Join(", ", tank.GetComponentsInChildren<LocalityItem>().Select(item => item._Country));
	}

	void Anims()
	{
		// An Anim value that was never set reads as 0.
		Host.Trace("soldiers' Anim: " + string.Join(", ", soldiers.Select(s => s.GetComponent<Animator>().GetInteger("Anim"))));
	}
}
