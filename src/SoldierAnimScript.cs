using UnityEngine;

public class SoldierAnimScript : MonoBehaviour
{
	public const int A_RUN = 0;
	public const int A_IDLE = 1;
	public const int A_FIRE_POSE = 2;
	public const int A_FIRE = 3;
	public const int A_SITIDLE = 4;
	public const int A_DEATHSTANDING = 10;
	public const int A_DEATHSITTING = 11;

	protected Animator animator;
	protected int lastAnimState;

	void Start ()
	{
		animator = GetComponent<Animator> ();
		animator.SetInteger ("Anim", A_RUN);
	}

	public void setAnimState (int state)
	{
		// A soldier killed while running plays the standing death rather than the sitting one.
		if (state == A_DEATHSITTING && lastAnimState == A_RUN) {
			// choose variant
			state = A_DEATHSTANDING;
		}

		animator.SetInteger ("Anim", state);
		lastAnimState = state;
	}

	/**
	 * Called by Unity when enabled by reactivating game object
	 */
	void OnEnable ()
	{
		// A reactivated soldier counts as running again, so an early death picks the standing
		// variant.
		lastAnimState = A_RUN;
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
}
