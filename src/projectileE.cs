using UnityEngine;

// Script pour les projectiles d'un ennemi.

public class projectileE : MonoBehaviour {
	/// <summary>
	/// Damage is one life per hit, as decided by the ship's TakeDamage.
	/// </summary>
	public float speed = 10;	// on instancie ces variables (pas de dégat, car les ennemis font des dégats définits dans le script gérant le mob)
	public float timeDestoy = 10;
	
	
	void Awake()
	{
		Destroy(gameObject,timeDestoy);
	}
	
	void FixedUpdate () {
		transform.Translate(Vector3.forward * speed);
	
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider A)
	{
		if(A.tag == "Player")
		{
			// Assumes the Player-tagged collider holds control.
			A.GetComponent<control>().TakeDamage();
		Destroy(gameObject);
		}
	}
}
