using UnityEngine;

//Script du bonus, présent sur toutes les sortes de bonus

public class bonus : MonoBehaviour {

	GameObject P;
	
	void Start () {
		// Takes the first object tagged Player; throws if none exists.
		P=GameObject.FindGameObjectsWithTag("Player")[0];	//On cherche le vaisseau
		transform.parent = P.transform.parent;
	}
	
	void Update () {
		// Moves 15 units per second in world space, faster than creatures that chase at 2.
		transform.position = Vector3.MoveTowards(transform.position,P.transform.position,Time.deltaTime*15); // Le bonus se dirige vers le vaisseau
	}
}
