using System.Collections;
using UnityEngine;

public class TrailRendererHelper : MonoBehaviour
{
	protected TrailRenderer mTrail;
	protected float mTime;

	void Awake () 
	{
		mTrail = gameObject.GetComponent<TrailRenderer>();
		if (null == mTrail) return;
		mTime = mTrail.time;
	}

	void OnEnable() 
	{
		if (null == mTrail) return;
		StartCoroutine(ResetTrails());
	}

	/// <summary>
	/// Zeroing the trail time for a frame drops the old segments, so a reused effect does not draw
	/// a streak from where it was last.
	/// </summary>
	IEnumerator ResetTrails () 
	{
		mTrail.time = 0;

		// waiting one frame after effect is enabled to restore it's trail time
		yield return new WaitForEndOfFrame();

		mTrail.time = mTime;
	}
}
