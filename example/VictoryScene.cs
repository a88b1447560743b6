// The victory or defeat screen: the main camera, the won and failed titles with their CameraShake (the won
// one with the win sound), the bars (a defeat has no top bar) and the spark with VictorySparkAnim.
using UnityEngine;

public class VictoryScene : Scene
{
	readonly bool won;
	public GameObject camera, winTitle, failTitle, topBar, bottomBar, spark;

	public VictoryScene(bool won)
	{
		this.won = won;
	}

	public override void Build()
	{
		camera = Make("MainCamera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		winTitle = Title("WinTitle", won);
		winTitle.AddComponent<AudioSource>().clip = new AudioClip { name = "WinSound" };
		failTitle = Title("FailTitle", !won);
		if (won) topBar = Make("TopBar", null, 0, 300, 0);
		bottomBar = Make("BottomBar", null, 0, -300, 0);
		spark = Make("Spark");
		VictorySparkAnim anim = spark.AddComponent<VictorySparkAnim>();
		anim.WinTitle = winTitle;
		anim.FailTitle = failTitle;
		anim.TopBar = topBar;
		anim.BottomBar = bottomBar;
	}

	// The CameraShake is added disabled, as the scene file holds it.
	static GameObject Title(string name, bool active)
	{
		GameObject title = Make(name);
		title.SetActive(false);
		title.AddComponent<CameraShake>().enabled = false;
		title.SetActive(active);
		return title;
	}

	public override void Play()
	{
		Transform title = (won ? winTitle : failTitle).transform;
		for (int i = 0; i < 12; i++)
		{
			Host.Run(0.5);
			Host.Trace(title.gameObject.name + " scale " + title.localScale + ", z " + title.localEulerAngles.z.ToString("F1")
				+ "; bars x " + (topBar ? topBar.transform.localPosition.x.ToString("F0") : "none") + " / " + bottomBar.transform.localPosition.x.ToString("F0")
				+ "; spark x " + spark.transform.localPosition.x.ToString("F0") + ", scale " + spark.transform.localScale + ", z " + spark.transform.localEulerAngles.z.ToString("F0")
				+ "; camera at " + camera.transform.position);
		}
		Host.Trace("win sound played " + winTitle.GetComponent<AudioSource>().isPlaying);
	}
}
