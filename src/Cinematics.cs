/*
 * Runs the opening cutscene. Start launches up to three jets at the nearest tanks and starts the
 * delayed destruction of every DestroyTankCinematics in the scene. It also plays a timed series of
 * mud bursts. At 18 seconds startGameplay turns on the tank camera and radar and hides the
 * cutscene object. The jets are created from the Resources prefab "Prefabs/Jet" and parented next
 * to this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class Cinematics : MonoBehaviour 
{
    
    void Start()
    {
        fireAircraft();
        dtc = FindObjectsOfType<DestroyTankCinematics>();
        foreach (var d in dtc)
        {
            d.destroyTank();
        }

        StartCoroutine(activateSpurt());
        // Gameplay starts at 18 seconds, well after the last mud burst at 7.9 seconds.
        Invoke("startGameplay", 18);
    }

    public GameObject instantiatePoint;
    DestroyTankCinematics[] dtc;
    public Camera cam;
    public GameObject CinematicsObject;
    public GameObject TankCamera;
    public GameObject Radar;
    public GameObject[] mudSpurt;
    public GameObject[] Tanks;
    
    // Update is called once per frame
    void Update()
    {
	
    }
    public void fireAircraft()
    {
		
        float AircraftY = 40;
        List<GameObject> sortedTank = new List<GameObject>(Tanks);
        // The copy is sorted in ascending order of distance from this object, so index 0 is the
        // nearest tank and each following jet targets the next nearest. The Tanks array itself is
        // left in its order.
        sortedTank.Sort(delegate(GameObject p1, GameObject p2)
        {
            return Vector3.Distance(p1.transform.position, transform.position).CompareTo(Vector3.Distance(p2.transform.position, transform.position));
        });
        
        if (sortedTank.Count > 0)
        {
            // The lead jet spawns 100 units behind instantiatePoint's forward direction and 40
            // units up. With one tank only this jet is made, and with none no jet is made.
            GameObject obj = Instantiate(Resources.Load("Prefabs/Jet"), transform.position + instantiatePoint.transform.forward * -100 + Vector3.up * AircraftY, transform.rotation) as GameObject;
            obj.GetComponent<AirStrikeJet>().targetShip = sortedTank[0];
            obj.GetComponent<AirStrikeJet>().Damage = 40f;
            obj.transform.parent = gameObject.transform.parent;
            obj.GetComponent<AirStrikeJet>().isCinematics = true;
            
        }

        if (sortedTank.Count > 1)
        {
            // The second jet is pushed further back and offset up and to the right by random whole
            // amounts. Random.Range(10, 20) on ints gives 10 to 19, so the jet spawns 50 to 59
            // units up.
            GameObject obj = Instantiate(Resources.Load("Prefabs/Jet"), transform.position + instantiatePoint.transform.forward * (-100 + Random.Range(-10, -20)) + Vector3.up * (AircraftY + Random.Range(10, 20)) + Vector3.right * Random.Range(10, 20), transform.rotation) as GameObject;
            obj.GetComponent<AirStrikeJet>().targetShip = sortedTank[1];
            obj.GetComponent<AirStrikeJet>().Damage = 40f;
            obj.transform.parent = gameObject.transform.parent;
            obj.GetComponent<AirStrikeJet>().isCinematics = true;
        }

        if (sortedTank.Count > 2)
        {
            // The third jet mirrors the second, with its height and sideways offsets negated.
            GameObject obj = Instantiate(Resources.Load("Prefabs/Jet"), transform.position + instantiatePoint.transform.forward * (-100 + Random.Range(-10, -20)) + Vector3.up * (AircraftY + Random.Range(-10, -20)) + Vector3.right * Random.Range(-10, -20), transform.rotation) as GameObject;
            obj.GetComponent<AirStrikeJet>().targetShip = sortedTank[2];
            obj.GetComponent<AirStrikeJet>().Damage = 40f;
            obj.transform.parent = gameObject.transform.parent;
            obj.GetComponent<AirStrikeJet>().isCinematics = true;
        }
    }

    /// <summary>
    /// The bursts appear at 7.3, 7.5, 7.6 and 7.9 seconds after Start. mudSpurt must hold at least
    /// four entries.
    /// </summary>
    IEnumerator activateSpurt()
    {
        yield return new WaitForSeconds(7.3f);
        mudSpurt[0].SetActive(true);
        yield return new WaitForSeconds(0.2f);
        mudSpurt[1].SetActive(true);
        yield return new WaitForSeconds(0.1f);
        mudSpurt[2].SetActive(true);
        yield return new WaitForSeconds(0.3f);
        mudSpurt[3].SetActive(true);
    }
    public void startGameplay()
    {
        TankCamera.GetComponent<Camera>().enabled = true;
        CinematicsObject.SetActive(false);
        Radar.GetComponent<Radar>().enabled = true;
    }
}
