/*
 * Drives the locale picker with arrow and select messages and checks the layout, scrolling, the
 * saved slot and the screen switch.
 */
using UnityEngine;
using Xunit;

public class LocaleTests
{
	[Fact]
	public void ItemsAreLaidOutBySlotTheStripStopsAtBothEndsAndSelectSavesTheSlot()
	{
		PlayerPrefs.DeleteAll();
		SwitchScreenScript.Target = null;
		LocaleScene locale = Stage.Load(new LocaleScene());
		Host.Run(1);
		// For example, slot 1 sits at x = -275 and slot 3 at x = 125.
		foreach (LocalityItem item in locale.manager.Content.GetComponentsInChildren<LocalityItem>())
			Assert.Equal(-275 + (LocaleSelectionManager.CountryOrder[item._Country] - 1) * 200, item.transform.localPosition.x);

		// The left arrow at slot 1 stays put. Two rights then reach slot 3, and one left returns
		// to 2, which select saves.
		foreach (string message in new[] { "OnLeftArrow", "OnRightArrow", "OnRightArrow", "OnLeftArrow", "OnSelect" })
			locale.ui.SendMessage(message);
		Assert.Equal(2, LocaleSelectionManager.GetLocale());
		Assert.Equal("ServerLogin", SwitchScreenScript.Target);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Host.Run(3);
		Assert.Equal(-200, locale.manager.Content.localPosition.x, 0);

		// Twenty rights from slot 2 stop at the last slot, 17.
		for (int i = 0; i < 20; i++) locale.ui.SendMessage("OnRightArrow");
		locale.ui.SendMessage("OnSelect");
		Assert.Equal(17, LocaleSelectionManager.GetLocale());
	}
}
