using UnityEngine;

/// <summary>
/// An enemy tank's difficulty level and the bounds that DifficultyManager sets from its preset.
/// </summary>
public class EnemyTankAI : MonoBehaviour
{
	public int _Diff_Level = 1;
	public float TargetPosNearBound;
	public float TargetPosFarBound;
	public float StoppingDistance;
	public float MaxAttackDistance;
}
