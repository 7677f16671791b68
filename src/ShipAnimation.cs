using UnityEngine;

// Script de l'animation du vaisseau

public class ShipAnimation : MonoBehaviour {

	/// <summary>
	/// droite is never set in Start, so it stays at its default until the first right input.
	/// </summary>
	private Quaternion neutre,gauche,droite,haut,bas,target;
	// On déclare les 5 angles d'inclinaison du vaisseau

	
	void Start () 
	{
		//on initalise les 5 angles d'incinaison du vaisseau
		
		neutre = transform.localRotation; //Base
		transform.localRotation = neutre;
		// Each pose is built by rotating from neutre and reading back the result, then restoring
		// neutre, so Start leaves the ship untouched.
		transform.Rotate(new Vector3(-25,0,0));
		gauche = transform.localRotation; // Sur la gauche (virage à gauche)
		transform.localRotation = neutre;
		
		transform.Rotate(new Vector3(0,-25,0));
		haut = transform.localRotation; // Sur le haut (on monte)
		transform.localRotation = neutre;
		
		// Repeats the same -25 rotation as above, so haut is simply overwritten with the same
		// value.
		transform.Rotate(new Vector3(0,-25,0));
		haut = transform.localRotation; // Le maximum vers le haut
		transform.localRotation = neutre;
		
		
		transform.Rotate(new Vector3(0,25,0));
		bas = transform.localRotation; // Sur le bas (on descend)
		transform.localRotation = neutre;
		
		
		
	}
	
	void Update () 
	{
		// Poses are rebuilt from neutre each frame rather than read from the stored fields;
		// comparing with the stored pose avoids re-rotating once it is reached.
		if(Input.GetAxis("Horizontal") > 0 && transform.localRotation != gauche) // condition pour pencher à gauche
		{
				transform.localRotation = neutre;
				transform.Rotate(new Vector3(-25,0,0));
				gauche = transform.localRotation;
		}
		else if (Input.GetAxis("Horizontal") < 0 && transform.localRotation != droite) // condition pour pencher à droite
		{ 
			transform.localRotation = neutre;
			transform.Rotate(new Vector3(25,0,0)); 
			droite = transform.localRotation;
		}
		else if (Input.GetAxis("Horizontal") == 0 && Input.GetAxis("Vertical") != 0)
		{ 
			if ( Input.GetAxis("Vertical") > 0 && transform.localRotation != haut) // condition pour monter
		{
				transform.localRotation = neutre;
				transform.Rotate(new Vector3(0,-25,0));
				haut = transform.localRotation;
		}
		else if (Input.GetAxis("Vertical") < 0 && transform.localRotation != bas) // condition pour descendre
		{
			transform.localRotation = neutre;
			transform.Rotate(new Vector3(0,25,0));
			bas = transform.localRotation;
		}
		}

		else if (Input.GetAxis("Vertical") == 0 && Input.GetAxis("Horizontal") == 0)
		{
			transform.localRotation = neutre; // condition pour avoir l'inclinaison nulle
		}
		
		
	
	}
}
