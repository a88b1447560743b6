/*
 * Builds the battle scene through Stage and checks it under the Host's simulated clock. The checks
 * cover the country markers chosen from the saved locale, enemy difficulty presets, path-point
 * movement, the barrel explosion's lifetime, soldier death animations and the trail renderer. Each
 * test sets any locale before calling Load, so the saved value is in place when the scene is built
 * and run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
	BattleScene battle;

	/// <summary>
	/// xUnit makes a new instance for every test, so each test starts with no saved preferences.
	/// </summary>
	public BattleTests()
	{
		PlayerPrefs.DeleteAll();
	}

	void Load()
	{
		battle = Stage.Load(new BattleScene());
		// Runs one second of simulated time before any test inspects the scene.
		Host.Run(1);
	}

	static string[] Shown(GameObject tank)
	{
		// Collects the country of every LocalityItem anywhere under the tank. Single() further
		// down therefore also checks that an enemy carries exactly one.
		return tank.GetComponentsInChildren<LocalityItem>().Select(item => item._Country.ToString()).ToArray();
	}

	/// <summary>
	/// The 0 case skips SetLocale, so nothing is saved and the marker must fall back to USA.
	/// </summary>
	[Theory, InlineData(3, "England"), InlineData(0, "USA")]
	public void PlayerMarkerShowsTheSavedCountryOrUSAWhenNoneIsSaved(int locale, string country)
	{
		if (locale > 0) LocaleSelectionManager.SetLocale(locale);
		Load();
		Assert.Equal(new[] { country }, Shown(battle.player));
	}

	[Fact]
	public void EnemyMarkerShowsARivalOfTheSavedCountryAndFacesTheCamera()
	{
		LocaleSelectionManager.SetLocale(3);
		Load();
		Vector3 camera = GameObject.FindGameObjectWithTag("MainCamera").transform.position;
		foreach (GameObject enemy in battle.enemies)
		{
			Assert.Contains(Shown(enemy).Single(), new[] { "Germany", "Australia", "China" });
			Transform marker = enemy.transform.FindChild("1");
			Vector3 toCamera = camera - marker.position, f = marker.forward;
			// Dot product over distance is the cosine between the marker's forward and the way to
			// the camera, since forward is a unit vector. Above 0.999 means within about 2.6
			// degrees.
			Assert.True((f.x * toCamera.x + f.y * toCamera.y + f.z * toCamera.z) / toCamera.magnitude > 0.999f);
		}
	}

	[Fact]
	public void EachEnemyGetsThePresetOfItsOwnLevel()
	{
		Load();
		foreach (GameObject enemy in battle.enemies)
		{
			EnemyTankAI ai = enemy.GetComponent<EnemyTankAI>();
			// The preset is looked up by each enemy's own level, so enemies of different levels
			// are checked against different rows.
			DifficultyManager.DifficultyLevel preset = DifficultyManager.DifficultyData[ai._Diff_Level];
			Assert.Equal(preset.Speed, enemy.GetComponent<NavMeshAgent>().speed);
			Assert.Equal(new[] { preset.TargetPositionNear, preset.TargetPositionFar, preset.StoppingDistance, preset.MaxAttackDistance },
				new[] { ai.TargetPosNearBound, ai.TargetPosFarBound, ai.StoppingDistance, ai.MaxAttackDistance });
		}
	}

	[Fact]
	public void EnemyReachesItsPathPointAndTakesANewOne()
	{
		Load();
		NavMeshAgent agent = battle.enemies[2].GetComponent<NavMeshAgent>();
		Vector3 point = agent.destination;
		Assert.Contains(Object.FindObjectsOfType<EnemyMovePoint>(), p => p.transform.position.Equals(point));
		while (agent.destination.Equals(point) && Time.time < 15) Host.Step(0.02);
		Assert.NotEqual(point, agent.destination);
		// Allows as far as the agent covers in two seconds plus one unit. For example, speed 5
		// gives 11.
		Assert.True(Vector3.Distance(agent.transform.position, point) <= agent.speed * 2 + 1);
	}

	[Fact]
	public void TankThatStartsBeforeThePathStillGetsAPoint()
	{
		// The tank is made before Build and Stage.Load is not used, since Load would clear the
		// tank.
		Host.Clear();
		GameObject tank = Scene.Make("Tank");
		tank.AddComponent<NavMeshAgent>();
		tank.AddComponent<TankAI>();
		new BattleScene().Build();
		Host.Run(1);
		Assert.Contains(Object.FindObjectsOfType<EnemyMovePoint>(), p => p.transform.position.Equals(tank.GetComponent<NavMeshAgent>().destination));
	}

	[Fact]
	public void BarrelExplosionShowsAtItsPositionAndIsGoneTwoSecondsLater()
	{
		Load();
		EffectsManager.GetInstance().AnimateBarrelExplosion(new Vector3(10, 0, 5));
		// At 1.9 s the explosion must still be there, and at 2.1 s it must be gone.
		Host.Run(1.9);
		Assert.Equal(new Vector3(10, 0, 5), Object.FindObjectsOfType<Transform>().Single(t => t.gameObject.name == "BarrelExplosion(Clone)").position);
		Host.Run(0.2);
		Assert.DoesNotContain(Object.FindObjectsOfType<Transform>(), t => t.gameObject.name == "BarrelExplosion(Clone)");
	}

	[Fact]
	public void SittingDeathWhileRunningBecomesTheStandingDeath()
	{
		Load();
		// Soldier 0 dies from its first state, while soldier 1 is sat down first. Only soldier 0
		// should turn into the standing death.
		battle.soldiers[0].setAnimState(SoldierAnimScript.A_DEATHSITTING);
		battle.soldiers[1].setAnimState(SoldierAnimScript.A_SITIDLE);
		battle.soldiers[1].setAnimState(SoldierAnimScript.A_DEATHSITTING);
		Assert.Equal(new[] { SoldierAnimScript.A_DEATHSTANDING, SoldierAnimScript.A_DEATHSITTING }, battle.soldiers.Select(s => s.GetComponent<Animator>().GetInteger("Anim")));

		// A reactivated soldier counts as running again.
		battle.soldiers[1].setAnimState(SoldierAnimScript.A_SITIDLE);
		battle.soldiers[1].gameObject.SetActive(false);
		battle.soldiers[1].gameObject.SetActive(true);
		battle.soldiers[1].setAnimState(SoldierAnimScript.A_DEATHSITTING);
		Assert.Equal(SoldierAnimScript.A_DEATHSTANDING, battle.soldiers[1].GetComponent<Animator>().GetInteger("Anim"));
	}

	[Fact]
	public void TrailTimeIsZeroOnTheFrameTheEffectComesBackThenItsOwn()
	{
		Load();
		TrailRenderer trail = battle.trail.GetComponent<TrailRenderer>();
		battle.trail.SetActive(false);
		Host.Step(0.02);
		battle.trail.SetActive(true);
		// The trail time is checked on the frame of reactivation, then again one step later.
		Assert.Equal(0, trail.time);
		Host.Step(0.02);
		Assert.Equal(0.5f, trail.time);
	}
}
