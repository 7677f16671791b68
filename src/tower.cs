using UnityEngine;
// Script propore à la tour

public class tower : MonoBehaviour,IDamageable {

	public GameObject dead; 	// On instancie une variable contenant la prefab de l'explosion
	public float life = 20; 	// On instancie une variable de vie pour la tour;
	
	
	void Start () {
	}
	
	void Update () {
		// Death needs life below zero, so a tower at exactly 0 survives.
		if(life < 0)
		{
			float tirage = Random.Range(0,100);  
			// A 20% bonus chance while under 7 weapons, else 5%.
			if(tirage >80 && control.Iarm < 7)  // On vérifi la varièble contenant le nombre d'arme portée par le vaisseau; pour réduire le nombres de bonus quand ce dernier doit arriver.
			{
			Instantiate(flow.BONUS,transform.position,transform.rotation);
			}
			else if (tirage > 95)
			{
			Instantiate(flow.BONUS,transform.position,transform.rotation);
			}
			flow.score +=100;							// puis la tour équipé d'une tourelle détruit la tourelle.
			// Requires laucher on the same object; its target point lives under pool1 and is
			// removed separately.
			Destroy(GetComponent<laucher>().Point);
			GameObject explosion = Instantiate(dead,transform.position,transform.rotation) as GameObject;
			explosion.transform.parent = transform.parent;
			Destroy(gameObject);
			
		}
	}
	
	public void TakeDamage(float damage)
	{
		life -= damage; 	// Prendre des dégats.
	}
	
}
