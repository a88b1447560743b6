/*
 * Holds four preset enemy tuning levels and applies one to every EnemyTankAI found at Start. The
 * level is read from each tank's _Diff_Level. It sets the agent's speed and the AI's near and far
 * target bounds, its stopping distance and its maximum attack distance from the matching entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class DifficultyManager : MonoBehaviour
{
    /// <summary>
    /// Keys run from 1 to 4. Speed rises by one per level, from 2 to 5, and only level 4 widens the
    /// target bounds to 50 and 100.
    /// </summary>
    static public Dictionary<int, DifficultyLevel> DifficultyData = new Dictionary<int, DifficultyLevel>()
    {
		{1, new DifficultyLevel() 
		    {Speed=2f, 
			AttackDelayMin=15f, 
			AttackDelayMax=20f, 
			TargetPositionNear=30f, 
			TargetPositionFar=60f, 
			StoppingDistance=20f,
            MaxAttackDistance=200f,
			}
		},
        {2, new DifficultyLevel() 
			{
				Speed=3f, 
				AttackDelayMin=15f, 
				AttackDelayMax=11f, 
				TargetPositionNear=30f, 
				TargetPositionFar=60f,
				StoppingDistance=20f,
                MaxAttackDistance=200f,
			}
		},
        {3, new DifficultyLevel()
		    {
				Speed=4f, 
				AttackDelayMin=8f, 
				AttackDelayMax=11f, 
				TargetPositionNear=30f, 
				TargetPositionFar=60f,
				StoppingDistance=20f,
                MaxAttackDistance=200f,
			}
		},
        {4, new DifficultyLevel() 
		    {
				Speed=5f, 
				AttackDelayMin=5f, 
				AttackDelayMax=8f, 
				TargetPositionNear=50f, 
				TargetPositionFar=100f,
				StoppingDistance=20f,
                MaxAttackDistance=200f,
			}
		}
    };

    /// <summary>
    /// Plain record of one level's values, copied field by field onto a tank.
    /// </summary>
    public class DifficultyLevel
    {
        public float Speed;
        public float AttackDelayMin;
        public float AttackDelayMax;
        public float TargetPositionNear;
        public float TargetPositionFar;
        public float StoppingDistance;
        public float MaxAttackDistance;
    }



	EnemyTankAI[] tanks;
	void Start() 
	{
		tanks = GameObject.FindObjectsOfType<EnemyTankAI>();

		foreach(EnemyTankAI tank in tanks)
		{
			setDifficulty(tank,1);
		}
	}

	void Update() 
	{}	

	void setDifficulty(EnemyTankAI tankAI, int DifficultyLevel)
	{
		// The table is indexed by the tank's own level. A value outside 1 to 4 throws
		// KeyNotFoundException.
		int level = tankAI._Diff_Level;
		
		// For example, a tank at level 3 gets agent speed 4, bounds 30 and 60, and stops at 20.
		tankAI.GetComponent<NavMeshAgent>().speed = DifficultyData[level].Speed;		
		
		tankAI.TargetPosNearBound = DifficultyData[level].TargetPositionNear;
		tankAI.TargetPosFarBound = DifficultyData[level].TargetPositionFar;
		tankAI.StoppingDistance	= DifficultyData[level].StoppingDistance;
		tankAI.MaxAttackDistance = DifficultyData[level].MaxAttackDistance;
	}
}
