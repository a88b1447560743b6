// The country selection screen: the UI object holds LocaleSelectionManager, and its Content strip one
// LocalityItem for each country, in enum order.
using UnityEngine;

public class LocaleScene : Scene
{
	public LocaleSelectionManager manager;

	public override void Build()
	{
		ui = Make("LocaleScreen");
		manager = ui.AddComponent<LocaleSelectionManager>();
		manager.Jump = 200;
		manager.Content = Make("Content", ui).transform;
		Markers(manager.Content.gameObject);
	}

	// Shows where the strip stands after the previous message.
	public override void Message(string word)
	{
		Host.Run(1);
		Host.Trace("strip at x " + manager.Content.localPosition.x.ToString("F1"));
		ui.SendMessage(word);
	}

	public override void Play()
	{
		Host.Run(1);
		Host.Trace("strip at x " + manager.Content.localPosition.x.ToString("F1"));
		foreach (LocalityItem item in manager.Content.GetComponentsInChildren<LocalityItem>())
			Host.Trace(item._Country + " at x " + item.transform.localPosition.x);
		int locale = LocaleSelectionManager.GetLocale();
		Host.Trace("locale " + locale + " (" + LocaleSelectionManager.GetCountry(locale) + "), Target " + SwitchScreenScript.Target + ", level " + Application.loadedLevelName);
	}
}
