using UnityEngine;

// Script du chasseur, il est lancé en fonction de la tour. (Voir dans les conditions du shader pour les tours)

public class follow : MonoBehaviour {

		private Transform P;
	
	// On instancie une variable pour le vaisseau
	void Start () {
		// Expects the ship as a sibling of this object's parent, named ship.
		P = transform.parent.parent.FindChild("ship");
	}
	
	void Update ()		//ensuite il se déplace vers le vaisseau plus lentement que celui-ci.
	{
		// Chases at 2 units per second, slower than the ship's 21.
		transform.position = Vector3.MoveTowards(transform.position,P.position,Time.deltaTime*2);	

	}
}
