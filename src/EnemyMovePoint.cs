using UnityEngine;

/// <summary>
/// Marker component; EnemyPath gathers these from its children as path points.
/// </summary>
public class EnemyMovePoint : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
