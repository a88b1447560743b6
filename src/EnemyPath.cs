using UnityEngine;

public class EnemyPath : MonoBehaviour
{
	public static EnemyPath INSTANCE;

	private EnemyMovePoint[] Path;

	public static EnemyPath GetInstance() {
		// Falls back to a scene search when no instance has been assigned yet.
		if(!INSTANCE)
			INSTANCE = FindObjectOfType<EnemyPath>();
		return INSTANCE;
	}

	// Use this for initialization
		void Awake () {
		Path = GetComponentsInChildren<EnemyMovePoint>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public EnemyMovePoint GetRandomPoint() {
		// The integer Random.Range excludes Length, so any index it returns is valid.
		int Index = Random.Range(0, Path.Length);
		return Path[Index];
	}
}
