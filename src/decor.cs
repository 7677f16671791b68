using UnityEngine;

// Script qui définit un mur comme étant un dégat pour le vaisseau( fait perdre une vie et reporte au menu final)

public class decor : MonoBehaviour {
	void OnTriggerEnter (Collider E)
	{
		// Any Player-tagged collider must carry control or the call throws.
		if (E.tag == "Player")
		{
			print("Mur");
			E.GetComponent<control>().TakeDamage();
		}
	}
}
