using UnityEngine;

/// <summary>
/// Once enabled, shakes camTransform around where it stood for shakeDuration seconds, then puts it back
/// and disables itself.
/// </summary>
public class CameraShake : MonoBehaviour
{
	public Transform camTransform;
	float shakeDuration = 1f;
	float shakeAmount = 0.3f;
	float shakeLeft;
	Vector3 originalPos;

	void OnEnable()
	{
		originalPos = camTransform.localPosition;
		shakeLeft = shakeDuration;
	}

	void Update()
	{
		if (shakeLeft > 0)
		{
			camTransform.localPosition = originalPos + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shakeAmount;
			shakeLeft -= Time.deltaTime;
		}
		else
		{
			camTransform.localPosition = originalPos;
			enabled = false;
		}
	}
}
