using UnityEngine;

// Script pour les dégats du laser

public class atk : MonoBehaviour {
	void OnTriggerEnter (Collider A)
	{
		if(A.tag == "Monster")		//Si l'objet en contact avec le laser est un mob
		{
			print ("laser");
			// Assumes every object tagged Monster carries an IDamageable; otherwise refMonster is
			// null and the call throws.
			IDamageable refMonster = A.transform.GetComponent(typeof(IDamageable)) as IDamageable;	//alors on fait infliger au mob 2 points de dégats
			refMonster.TakeDamage(2);
		}
	}
	
	
	
}
