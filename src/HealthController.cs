/*
 * Keeps a tank's health, starting at 100 and lowered by each hit's damage.
 */
using UnityEngine;

public class HealthController : MonoBehaviour
{
	public float health = 100f;

	public void getHitWithDamage(float damage)
	{
		health -= damage;
	}
}
