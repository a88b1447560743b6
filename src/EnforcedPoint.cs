using UnityEngine;

/// <summary>
/// Marker component with no behaviour in its own code.
/// </summary>
public class EnforcedPoint : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
