// The engine's part for the game's scripts: builds each scene in code as the engine's scene file would hold
// it, drives its frames on the stand-in in stubs/ and sends the messages that the scene's UI buttons send.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class Scene
{
	// The object that the UI buttons send their messages to.
	public GameObject ui;

	public abstract void Build();

	// Runs the scene and prints what its jobs change.
	public abstract void Play();

	public virtual void Message(string word)
	{
		Host.Run(1);
		ui.SendMessage(word);
	}

	public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// One LocalityItem child for each country, in enum order.
	public static void Markers(GameObject parent)
	{
		foreach (LocaleSelectionManager.Country country in Enum.GetValues<LocaleSelectionManager.Country>())
			Make(country.ToString(), parent).AddComponent<LocalityItem>()._Country = country;
	}
}

public static class Program
{
	static readonly Dictionary<string, Func<Scene>> Scenes = new Dictionary<string, Func<Scene>>
	{
		{ "menu", () => new MenuScene() },
		{ "intro", () => new IntroScene() },
		{ "locale", () => new LocaleScene() },
		{ "battle", () => new BattleScene() },
		{ "victory", () => new VictoryScene(true) },
		{ "defeat", () => new VictoryScene(false) },
	};

	public static int Main(string[] args)
	{
		if (args.Length == 0 || !Scenes.ContainsKey(args[0]))
		{
			Console.WriteLine("usage: dotnet run --project example -- SCENE [MESSAGE...] [SCENE [MESSAGE...]]; scenes: " + string.Join(", ", Scenes.Keys));
			return 1;
		}
		Scene scene = null;
		foreach (string word in args)
		{
			if (!Scenes.ContainsKey(word))
			{
				scene.Message(word);
				continue;
			}
			scene?.Play();
			Host.trace = false;
			Host.Clear();
			scene = Scenes[word]();
			scene.Build();
			Host.trace = true;
			Host.Trace("scene " + word);
		}
		scene.Play();
		return 0;
	}
}
