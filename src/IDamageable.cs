using UnityEngine;

//script interface permettant de gérer les dégats pour le laser et le projectile

public interface IDamageable {
	/// <summary>
	/// Damage is a float, so the laser's 2 and cannon's 1 share one method.
	/// </summary>
	void TakeDamage(float damage);
}
