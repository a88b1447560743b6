/*
 * Flies a jet in a level line toward targetShip and, once it is within range, triggers every
 * AirCraftExplosion under the target. The jet is then destroyed ten seconds later. Cinematics sets
 * targetShip, Damage and isCinematics before Start runs, and Start needs targetShip to be set.
 */
using UnityEngine;

public class AirStrikeJet : MonoBehaviour
{
    GameObject[] Ships;
    GameObject player;
    public GameObject targetShip;
    AirCraftExplosion[] StrikeEffect;
    public bool isCinematics = false;
    float speed = 70f;
    float distanceThreshold = 100f;
    float AircraftDamage = 40f;

    public float Damage
    {
        get { return AircraftDamage; }
        set { AircraftDamage = value; }
    }
	// Use this for initialization
	void Start () 
	{

       player = GameObject.FindGameObjectWithTag("PlayerTank");
       if (!isCinematics)
           this.GetComponent<AudioSource>().Play();
       else
       {
           // In cinematics the engine sound starts six seconds late instead of at once.
           Invoke("PlayJetSound", 6);
       }
       if (!PreferenceManager.getSoundStatus())
       {
           this.GetComponent<AudioSource>().enabled = false;

       }
       StrikeEffect = targetShip.GetComponentsInChildren<AirCraftExplosion>();
	    // The target's own height is replaced with the jet's, so the jet turns only around its
	    // vertical axis and keeps its altitude.
	    this.transform.LookAt(new Vector3(targetShip.transform.position.x,this.transform.position.y,targetShip.transform.position.z));
	}

    void PlayJetSound()
    {
        this.GetComponent<AudioSource>().Play();    
    }
	
	// Update is called once per frame
	void Update () 
	{
	    if (targetShip)
	    {
	        this.transform.Translate(Vector3.forward*speed*Time.deltaTime, Space.Self);

	        float distance = Vector3.Distance(transform.position, targetShip.transform.position);
	        // At 70 units per second, a jet that starts 170 units away reaches the 100-unit range
	        // after about one second.
	        if (distance <= distanceThreshold)
	        {
                foreach (var effect in StrikeEffect)
	            {
	                // Each explosion child passes the same health controller, so a target with two
	                // children takes 40 twice, 80 in total.
	                effect.activateExplosion(targetShip.GetComponent<HealthController>(),Damage);
	                Invoke("disableAircraft", 10);
	            }
	        }
	    }
	}

    public void disableAircraft()
    {
        Destroy(this.gameObject);
    }
}
