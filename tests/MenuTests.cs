/*
 * Sends debug messages to the menu and checks the saved totals and labels. Two AddGold calls give
 * 2000, so each adds 1000.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void DebugPanelAddsToTheTotalsAndTheLabelsShowThem()
	{
		PlayerPrefs.DeleteAll();
		MenuScene menu = Stage.Load(new MenuScene());
		foreach (string message in new[] { "AddGold", "AddSilver", "AddXP", "AddGold" }) menu.Message(message);

		Assert.Equal(100, ServerPreference.GetXP());
		Assert.Equal(2000, ServerPreference.GetGold());
		Assert.Equal(10000, ServerPreference.GetCash());
		Assert.Equal("2000", menu.menu.goldText.text);
		Assert.Equal("10000", menu.menu.cashText.text);
	}
}
