using UnityEngine;

/// <summary>
/// Hit points of a flight; FlightOnHit applies crash damage.
/// </summary>
public class DamageManager : MonoBehaviour {
	public int HP = 100;
	
	public void ApplyDamage(int damage, GameObject attacker)
	{
		HP -= damage;
		if (HP <= 0)
			Destroy(gameObject);
	}
}
