// Small working replacement of the tween library LeanTween, which is not to be had here: only the calls that
// this project makes. Tweens run with game time from the value at the call to the target, driven by a
// MonoBehaviour that is made on first use, so clearing the scene drops them.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeInOutExpo }

public class LTDescr
{
	internal Action<float> apply;
	internal float time;
	internal float passed;
	internal LeanTweenType ease;
	internal bool pingPong;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete) { this.onComplete = onComplete; return this; }
	public LTDescr setEase(LeanTweenType ease) { this.ease = ease; return this; }
	public LTDescr setLoopPingPong() { pingPong = true; return this; }

	// Moves the tween on by dt and tells whether it is over; a ping-pong goes there and back forever.
	internal bool Advance(float dt)
	{
		passed += dt;
		float ratio = Math.Min(passed / time, 1);
		if (pingPong)
		{
			ratio = passed / time % 2;
			if (ratio > 1) ratio = 2 - ratio;
		}
		if (ease == LeanTweenType.easeInOutExpo && ratio > 0 && ratio < 1)
			ratio = ratio < 0.5f ? (float)Math.Pow(2, 20 * ratio - 10) / 2 : 1 - (float)Math.Pow(2, 10 - 20 * ratio) / 2;
		apply(ratio);
		return !pingPong && passed >= time;
	}
}

public class LeanTween : MonoBehaviour
{
	static LeanTween driver;
	readonly List<LTDescr> tweens = new List<LTDescr>();

	public static LTDescr rotateZ(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.localEulerAngles;
		return Add(time, r => t.localEulerAngles = new Vector3(from.x, from.y, from.z + (to - from.z) * r));
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform t = gameObject.transform;
		Vector3 from = t.localScale;
		return Add(time, r => t.localScale = Vector3.Lerp(from, to, r));
	}

	public static LTDescr moveLocalX(GameObject gameObject, float to, float time)
	{
		Transform t = gameObject.transform;
		float from = t.localPosition.x;
		return Add(time, r => t.localPosition = new Vector3(from + (to - from) * r, t.localPosition.y, t.localPosition.z));
	}

	static LTDescr Add(float time, Action<float> apply)
	{
		if (!driver) driver = new GameObject("~LeanTween").AddComponent<LeanTween>();
		LTDescr tween = new LTDescr { time = time, apply = apply };
		driver.tweens.Add(tween);
		return tween;
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (!tween.Advance(Time.deltaTime)) continue;
			tweens.Remove(tween);
			if (tween.onComplete != null) tween.onComplete();
		}
	}
}
