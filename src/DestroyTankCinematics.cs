/*
 * Turns a tank into a wreck for the cutscene. After destroyAfterTime seconds it removes the child
 * named "AIController" and the NavMeshAgent, and tints every material to deadColor. Gun and turret
 * get physics bodies and a random sideways impulse that throws them off, and a smoke effect is
 * spawned at the tank. Cinematics.Start calls destroyTank on each instance.
 */
using UnityEngine;
using System.Collections;

public class DestroyTankCinematics : MonoBehaviour 
{
    public Renderer[] toBlackenOnDeath;
    public Color deadColor;
    public GameObject gun;
    public GameObject turret;
    public Vector3 forceVectorGun;
    public Vector3 forceVectorTurret;
    public GameObject SmokeEffect;
    GameObject smoke;
    public float destroyAfterTime;
    
	// Use this for initialization
    void Start()
    {
        
	}
	
	// Update is called once per frame
    void Update() 
	{
	
	}

    public void destroyTank()
    {
        StartCoroutine("destroyTankCoroutine");
    }

    public IEnumerator destroyTankCoroutine()
    {
        yield return new WaitForSeconds(destroyAfterTime);
        // The child must exist, or FindChild returns null and the coroutine stops here with an
        // exception.
        Destroy(transform.FindChild("AIController").gameObject);
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        Destroy(agent);
        agent.speed = 0f;
        for (int i = 0; i < toBlackenOnDeath.Length; i++)
        {
            // Reading .materials gives this renderer its own material copies, so only this tank
            // turns dark and not others sharing the material.
            for (int j = 0; j < toBlackenOnDeath[i].materials.Length; j++)
            {
                toBlackenOnDeath[i].materials[j].color = deadColor;
            }
                                              
        }

        int MinX = -10;
        int MaxX = 10;
        int MinZ = -10;
        int MaxZ = 10;

        // The Rigidbody check keeps a second call from adding duplicate components or a second
        // throw.
        if (gun != null && gun.GetComponent<Rigidbody>() == null)
        {
            gun.AddComponent<Rigidbody>();
            gun.AddComponent<BoxCollider>();
            // Only X and Z are randomized, from -10 to 9 since the int overload excludes the
            // maximum. Y keeps the value set in the inspector, for example (-4, y, 7).
            forceVectorGun.Set(Random.Range(MinX, MaxX), forceVectorGun.y, Random.Range(MinZ, MaxZ));
            gun.rigidbody.AddForce(forceVectorGun, ForceMode.Impulse);
        }

        if (turret != null && turret.GetComponent<Rigidbody>() == null)
        {
            turret.AddComponent<Rigidbody>();
            turret.AddComponent<BoxCollider>();
            forceVectorTurret.Set(Random.Range(MinX, MaxX),  forceVectorTurret.y, Random.Range(MinZ, MaxZ));
            turret.rigidbody.AddForce(forceVectorTurret, ForceMode.Impulse);
        }

        smoke = (GameObject)Instantiate(SmokeEffect, transform.position, transform.rotation);
    }
}
