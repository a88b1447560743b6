/*
 * Loads the intro scene and checks its timed cinematic events by advancing the Host clock. The
 * checks cover the jet targets, mud spurts, the camera handover at 18 s, air-strike damage and
 * sound, the wrecking of decoy tanks and the driven tank. Each Host.Run adds to the time already
 * run, so the checkpoints add up.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class IntroTests
{
	IntroScene intro;

	public IntroTests()
	{
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void JetsGoToTheThreeNearestTanksSpurtsComeInTimeAndGameplayTakesOverAt18()
	{
		intro = Stage.Load(new IntroScene());
		Host.Run(0.1);
		// Comparing against Take(3) after ordering by name relies on intro.tanks already being in
		// name order.
		Assert.Equal(intro.tanks.Take(3), Object.FindObjectsOfType<AirStrikeJet>().Select(j => j.targetShip).OrderBy(t => t.name));

		Host.Run(7.25);
		// At 7.35 s only the first spurt is active; by 7.95 s all are.
		Assert.Equal(new[] { true, false, false, false }, intro.cinematics.mudSpurt.Select(s => s.activeSelf));
		Host.Run(0.6);
		Assert.All(intro.cinematics.mudSpurt, s => Assert.True(s.activeSelf));

		// At 17.95 s the tank camera is still off; at 18.05 s gameplay has taken over.
		Host.Run(10);
		Assert.False(intro.cinematics.TankCamera.GetComponent<Camera>().enabled);
		Host.Run(0.1);
		Assert.True(intro.cinematics.TankCamera.GetComponent<Camera>().enabled);
		Assert.True(intro.cinematics.Radar.GetComponent<Radar>().enabled);
		Assert.False(intro.cinematics.CinematicsObject.activeSelf);
	}

	[Theory, InlineData(1), InlineData(0)]
	public void AirStrikeDamagesItsTargetOnceWhenTheExplosionShowsAndPlaysItsSoundUnlessMuted(int sound)
	{
		PlayerPrefs.SetInt(PreferenceManager.TANK_FUTURE_FORCE_SOUND, sound);
		intro = Stage.Load(new IntroScene());
		GameObject explosion = intro.tanks[0].GetComponentsInChildren<AirCraftExplosion>()[0].explosionPrefab;
		HealthController health = intro.tanks[0].GetComponent<HealthController>();

		// Health must stay at 100 on every step until the explosion shows, with a 5 s cap on the
		// wait.
		while (!explosion.activeSelf && Time.time < 5)
		{
			Assert.Equal(100, health.health);
			Host.Step(0.02);
		}
		Assert.Equal(60, health.health);
		// Runs on to 20 s in total, so a second hit would show up in the health.
		Host.Run(20 - Time.time);
		Assert.False(explosion.activeSelf);
		Assert.Equal(60, health.health);
		Assert.Empty(Object.FindObjectsOfType<AirStrikeJet>());
		Assert.Equal(sound * 3, Host.log.Count(line => line.StartsWith("[  6.02] Jet(Clone) plays JetSound")));
		// Together with the line above, equal counts mean every JetSound line is stamped 6.02 s.
		// With sound 0, no line may appear at all.
		Assert.Equal(sound * 3, Host.log.Count(line => line.Contains("plays JetSound")));
	}

	[Fact]
	public void DecoyTanksAreWreckedAtTheirOwnTimeEvenWithoutAGun()
	{
		intro = Stage.Load(new IntroScene());
		// At 3.1 s tank 1 still has its agent; by 5.1 s it has been wrecked.
		Host.Run(3.1);
		Assert.NotNull(intro.tanks[1].GetComponent<NavMeshAgent>());
		Host.Run(2);

		foreach (GameObject tank in intro.tanks.Take(3))
		{
			DestroyTankCinematics wreck = tank.GetComponent<DestroyTankCinematics>();
			Assert.Null(tank.transform.FindChild("AIController"));
			Assert.Null(tank.GetComponent<NavMeshAgent>());
			Assert.All(wreck.toBlackenOnDeath[0].materials, m => Assert.Equal(wreck.deadColor, m.color));
			// Null parts are skipped, because tank 2 has no gun.
			foreach (GameObject part in new[] { wreck.gun, wreck.turret }.Where(p => p != null))
				Assert.True(part.rigidbody.velocity.y > 0);
			Assert.Contains(Host.log, line => line.Contains("Smoke(Clone) instantiated at " + tank.transform.position));
		}
		Assert.Null(intro.tanks[2].GetComponent<DestroyTankCinematics>().gun);
	}

	[Fact]
	public void DrivenTankClosesOnItsTargetAndStartsItsSoundAfterOneSecond()
	{
		intro = Stage.Load(new IntroScene());
		// Not playing at 0.9 s, playing by 1.1 s.
		Host.Run(0.9);
		Assert.False(intro.driven.audios.isPlaying);
		Host.Run(0.2);
		Assert.True(intro.driven.audios.isPlaying);
		Host.Run(15);
		Assert.True(Vector3.Distance(intro.driven.transform.position, intro.driven.Target.transform.position) < 0.1f);
	}
}
