/*
 * Shows an explosion object and applies one stored hit of damage after a delay. activateExplosion
 * arms it and schedules enableExplosion at one second, which shows the object and deals the
 * damage. It also schedules disableExplosion at four seconds, which hides the object and rearms
 * it.
 */
using UnityEngine;

public class AirCraftExplosion : MonoBehaviour
{
    public GameObject explosionPrefab;
    bool damaged = false;
    HealthController hc;
    float pendingDamage;
	// Use this for initialization
    void Start()
    {

    }
	
	// Update is called once per frame
    void Update()
    {
	
    }

    public void activateExplosion(HealthController hcEnemy, float damage)
    {
        // Calls made while armed or while the explosion is visible are ignored, so one trigger
        // deals damage only once.
        if (!explosionPrefab.activeInHierarchy && !damaged)
        {
            damaged = true;
            hc = hcEnemy;
            pendingDamage = damage;
            Invoke("enableExplosion", 1f);
            Invoke("disableExplosion",4f);
        }
    }

    public void enableExplosion()
    {
        explosionPrefab.SetActive(true);
        // Unity's bool check on the health controller is false if its object was destroyed during
        // the one-second delay, so no damage is applied then.
        if (hc)
        {
            hc.getHitWithDamage(pendingDamage);
        }
    }

    public void disableExplosion()
    {
        damaged = false;
        explosionPrefab.SetActive(false);
    }
}
