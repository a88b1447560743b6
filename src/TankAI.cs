/*
 * Makes a tank wander among random points from EnemyPath. It drives toward the current point and
 * picks a new one once close enough.
 */
using UnityEngine;

public class TankAI : MonoBehaviour {
	
	NavMeshAgent _Agent;
	EnemyMovePoint _Target;

	// Use this for initialization
	void Start ()
	{
		_Agent	= GetComponent<NavMeshAgent>();
		_Target		= EnemyPath.GetInstance().GetRandomPoint();
		// The stopping distance equals the agent speed. With speed 3 the agent halts 3 units
		// short, which is inside the 6-unit range that picks the next point.
		_Agent.stoppingDistance = _Agent.speed;	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Vector3.Distance(_Target.transform.position,transform.position) > _Agent.speed*2f)
		{
			_Agent.SetDestination(_Target.transform.position);
		}
		else
		{
			_Target	= EnemyPath.GetInstance().GetRandomPoint();
		}
	}
}
