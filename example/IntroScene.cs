// The intro cinematic: jets from "Prefabs/Jet", four decoy tanks at different distances (the farthest gets no
// jet; Tank3 has no gun), a tank driven to a target, and the objects that gameplay takes over with.
using UnityEngine;

public class IntroScene : Scene
{
	public Cinematics cinematics;
	public GameObject[] tanks;
	public GameObject smoke;
	public MoveTowardsTarget driven;

	public override void Build()
	{
		GameObject jet = Make("Jet");
		jet.AddComponent<AirStrikeJet>();
		jet.AddComponent<AudioSource>().clip = new AudioClip { name = "JetSound" };
		// The jet leaves the scene as an asset under "Prefabs/Jet", where Resources.Load can find
		// it.
		Host.MakeAsset(jet, "Prefabs/Jet");
		smoke = Make("Smoke");
		// The smoke must exist before the tanks are built, since Tank hands it to each wreck as
		// SmokeEffect.
		Host.MakeAsset(smoke);
		Make("PlayerTank").tag = "PlayerTank";

		GameObject intro = Make("Cinematics");
		cinematics = intro.AddComponent<Cinematics>();
		cinematics.CinematicsObject = intro;
		cinematics.instantiatePoint = Make("InstantiatePoint", intro);
		cinematics.TankCamera = Make("TankCamera");
		// The tank camera and the radar start disabled, and Play prints whether they are enabled
		// after the cinematic.
		cinematics.TankCamera.AddComponent<Camera>().enabled = false;
		cinematics.Radar = Make("Radar");
		cinematics.Radar.AddComponent<Radar>().enabled = false;
		cinematics.mudSpurt = new GameObject[4];
		// Four inactive mud spurts sit under the cinematic object at x 0, 10, 20 and 30, all at z
		// 40.
		for (int i = 0; i < 4; i++)
		{
			cinematics.mudSpurt[i] = Make("MudSpurt" + (i + 1), intro, i * 10, 0, 40);
			cinematics.mudSpurt[i].SetActive(false);
		}
		// The decoys stand at z 60, 80, 100 and 400, with destroyAfterTime of 3, 4, 5 and 6
		// seconds in that order.
		cinematics.Tanks = tanks = new[] { Tank("Tank1", 0, 60, 3), Tank("Tank2", 30, 80, 4), Tank("Tank3", -30, 100, 5), Tank("Tank4", 0, 400, 6) };

		GameObject tank = Make("DrivenTank", null, -60, 0, 0);
		tank.AddComponent<NavMeshAgent>();
		driven = tank.AddComponent<MoveTowardsTarget>();
		driven.audios = tank.AddComponent<AudioSource>();
		driven.audios.clip = new AudioClip { name = "TankEngine" };
		driven.Target = Make("Target", null, -60, 0, 40);
	}

	/// <summary>
	/// Builds one decoy: health, an agent, an AIController child, an AirStrike child holding its
	/// inactive explosion, and a DestroyTankCinematics wired to body, gun, turret and smoke.
	/// </summary>
	GameObject Tank(string name, float x, float z, float destroyAfterTime)
	{
		GameObject tank = Make(name, null, x, 0, z);
		tank.AddComponent<HealthController>();
		tank.AddComponent<NavMeshAgent>();
		Make("AIController", tank);
		GameObject strike = Make("AirStrike", tank);
		AirCraftExplosion explosion = strike.AddComponent<AirCraftExplosion>();
		explosion.explosionPrefab = Make(name + "Explosion", strike);
		explosion.explosionPrefab.SetActive(false);
		DestroyTankCinematics wreck = tank.AddComponent<DestroyTankCinematics>();
		Renderer body = Make("Body", tank).AddComponent<Renderer>();
		// Only the first material gets the olive colour, and Play reads materials[0] to see
		// whether the wreck was blackened.
		body.materials = new[] { new Material { color = new Color(0.3f, 0.4f, 0.2f, 1) }, new Material() };
		wreck.toBlackenOnDeath = new[] { body };
		wreck.deadColor = new Color(0.1f, 0.1f, 0.1f, 1);
		// Tank3's gun stays null, so Play prints "none" for it.
		if (name != "Tank3") wreck.gun = Make("Gun", tank, 0, 2, 3);
		wreck.turret = Make("Turret", tank, 0, 2, 0);
		wreck.forceVectorGun = new Vector3(0, 8, 0);
		wreck.forceVectorTurret = new Vector3(0, 12, 0);
		wreck.SmokeEffect = smoke;
		wreck.destroyAfterTime = destroyAfterTime;
		return tank;
	}

	public override void Play()
	{
		// After twenty seconds each tank's leftovers are printed. A destroyed object or component
		// tests false, so it reads as gone.
		Host.Run(20);
		foreach (GameObject tank in tanks)
		{
			DestroyTankCinematics wreck = tank.GetComponent<DestroyTankCinematics>();
			Host.Trace(tank.name + ": health " + tank.GetComponent<HealthController>().health + ", colour " + wreck.toBlackenOnDeath[0].materials[0].color
				+ ", AIController " + (tank.transform.FindChild("AIController") ? "left" : "gone") + ", agent " + (tank.GetComponent<NavMeshAgent>() ? "left" : "gone")
				+ ", gun " + Thrown(wreck.gun) + ", turret " + Thrown(wreck.turret));
		}
		Host.Trace("driven tank at " + driven.transform.position + ", its target at " + driven.Target.transform.position);
		Host.Trace("tank camera enabled " + cinematics.TankCamera.GetComponent<Camera>().enabled + ", radar enabled " + cinematics.Radar.GetComponent<Radar>().enabled
			+ ", cinematic object active " + cinematics.CinematicsObject.activeSelf);
	}

	static string Thrown(GameObject part)
	{
		// A part that was never set, or was destroyed, reads as none.
		return part ? "thrown with velocity " + part.rigidbody.velocity : "none";
	}
}
