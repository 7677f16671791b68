using UnityEngine;

//Script pour la rotation des ressources 3D

public class randomRotation : MonoBehaviour {

	private Quaternion A;
	
	void Start () {
		A = Random.rotationUniform; // On génére une rotation aléatoire qui sera aussi la nouvelle variable quand on aura accompli la première
	}
	
	void FixedUpdate () {
		// Turns at most 3 degrees per physics step toward the target.
		transform.rotation = Quaternion.RotateTowards(transform.rotation,A,3);
		// Quaternion equality is approximate, so it triggers once close enough, then picks a new
		// target.
		if(A == transform.rotation)		// Si on a compli la première rotation, alors on instancie une nouvelle variable pour la suivante
		{
			A = Random.rotationUniform;
		}
		
	}
}
