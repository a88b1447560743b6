using UnityEngine;
using Xunit;

// The engine stand-in's scene is global: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Stage
{
	// Clears the scene and builds the given one; PlayerPrefs are left as the test set them.
	public static T Load<T>(T scene) where T : Scene
	{
		Host.Clear();
		scene.Build();
		return scene;
	}
}
