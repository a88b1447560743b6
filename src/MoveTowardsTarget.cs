/*
 * Sends a NavMeshAgent once toward Target's position, faces it, and starts the tank sound one
 * second later.
 */
using UnityEngine;

public class MoveTowardsTarget : MonoBehaviour
{
    public GameObject Target;
    float speed;
    NavMeshAgent nma;
    public AudioSource audios;
	
	// Use this for initialization
    void Start()
    {
        nma = this.GetComponent<NavMeshAgent>();
        // The destination is set only here, so a Target that moves afterward is not followed.
        nma.SetDestination(Target.transform.position);
        transform.LookAt(Target.transform);
        Invoke("PlayTankSound", 1);
        
    }
	
	// Update is called once per frame
    void Update()
    {
        
	
    }

    public void PlayTankSound()
    {
        audios.Play();
    }
}
