using UnityEngine;

public class SwitchScreenScript : MonoBehaviour
{
	// The screen that the loading scene goes on to.
	public static string Target;
}
