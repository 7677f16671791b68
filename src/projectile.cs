using UnityEngine;

//Script du projectile utilisé par le vaisseau

public class projectile : MonoBehaviour {
	public float dommage = 1; //On peut ajuster quelques valeur (dommage, vitesse, durée)
	public float speed = 10;
	public float timeDestoy = 5;
	
	
	void Awake()
	{
		// Auto-destroys after timeDestoy seconds so missed shots do not pile up.
		Destroy(gameObject,timeDestoy);
	}
	
	void FixedUpdate () {
		// Moves speed units every physics step, so speed depends on the fixed timestep, not per
		// second.
		transform.Translate(Vector3.forward * speed);
	
	}
	void Update () {
	
	}
	
	void OnTriggerEnter (Collider A)
	{
		if(A.tag == "Monster")
		{
		IDamageable refMonster = A.transform.GetComponent(typeof(IDamageable)) as IDamageable;
		refMonster.TakeDamage(dommage);
		// Destroyed on first monster hit; other colliders are passed through.
		Destroy(gameObject);
		}
	}
}
