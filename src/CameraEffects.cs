using UnityEngine;

public class CameraEffects : MonoBehaviour
{
	/// <summary>
	/// Only holds the object, for other scripts to read.
	/// </summary>
	public GameObject myCamera; //The main camera's object
}
