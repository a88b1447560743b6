// The main menu with the debug panel: a MainMenu with its gold and silver labels, and a TestPanel on the UI
// object.
using UnityEngine;

public class MenuScene : Scene
{
	public MainMenu menu;

	public override void Build()
	{
		menu = Make("MainMenu").AddComponent<MainMenu>();
		menu.goldText = Make("GoldLabel", menu.gameObject).AddComponent<TextMesh>();
		menu.cashText = Make("SilverLabel", menu.gameObject).AddComponent<TextMesh>();
		ui = Make("UI");
		ui.AddComponent<TestPanel>();
	}

	public override void Play()
	{
		Host.Trace("totals: XP " + ServerPreference.GetXP() + ", gold " + ServerPreference.GetGold() + ", silver (cash) " + ServerPreference.GetCash());
		Host.Trace("labels: gold \"" + menu.goldText.text + "\", silver \"" + menu.cashText.text + "\"");
	}
}
