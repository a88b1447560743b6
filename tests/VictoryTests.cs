/*
 * Runs the victory or defeat screen for 6 simulated seconds. It checks the camera shake, the final
 * title state, the sound and the bar positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class VictoryTests
{
	// Runs the screen for 6 s; returns how far the camera strayed from where it stood.
	static float Play(VictoryScene screen)
	{
		Stage.Load(screen);
		Vector3 stood = screen.camera.transform.position;
		float strayed = 0;
		// Records the largest distance the camera reaches from its start in any step. A positive
		// result shows the shake happened.
		while (Time.time < 6)
		{
			Host.Step(0.02);
			strayed = System.Math.Max(strayed, Vector3.Distance(stood, screen.camera.transform.position));
		}
		// The camera must end exactly where it stood, so the shake has to settle back fully.
		Assert.Equal(stood, screen.camera.transform.position);
		return strayed;
	}

	[Fact]
	public void VictorySlamsTheTitleInShakesTheCameraPlaysTheSoundAndSlidesTheBars()
	{
		VictoryScene victory = new VictoryScene(true);
		Assert.True(Play(victory) > 0);
		Assert.True(victory.winTitle.activeSelf);
		Assert.Equal(Vector3.one, victory.winTitle.transform.localScale);
		Assert.Equal(0, victory.winTitle.transform.localEulerAngles.z);
		Assert.Contains(Host.log, line => line.Contains("WinTitle plays WinSound"));
		// After 6 s the top bar rests at -600 and the bottom bar at 600.
		Assert.Equal(new[] { -600f, 600f }, new[] { victory.topBar, victory.bottomBar }.Select(bar => bar.transform.localPosition.x));
		Assert.Equal(-700, victory.spark.transform.localPosition.x);
	}

	[Fact]
	public void DefeatShowsTheFailTitleWithoutSoundAndSkipsTheMissingBar()
	{
		VictoryScene defeat = new VictoryScene(false);
		Assert.True(Play(defeat) > 0);
		Assert.True(defeat.failTitle.activeSelf);
		Assert.False(defeat.winTitle.activeSelf);
		Assert.Equal(Vector3.one, defeat.failTitle.transform.localScale);
		// No line containing "plays" may appear in the log, so the defeat screen plays no sound at
		// all.
		Assert.DoesNotContain(Host.log, line => line.Contains("plays"));
		Assert.Equal(600, defeat.bottomBar.transform.localPosition.x);
	}
}
