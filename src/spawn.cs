using UnityEngine;

//Script basé sur le trigger qui permet de faire apparaitre des bots si quelqu'un entre dedans

public class spawn : MonoBehaviour {
	
	public GameObject[]monsters;	// on récupère les prefab mobs
	
	public float limitX =10;		// On récupère les valeurs propres au script pour borner l'apparition des mobs
	public float limitY =5;
	public int monsteMin = 1;		//on a la possibilité d'ajouter un nombre minimum de mobs qui apparaitront
	public int monsterMax = 3;      //un maximum
	
	void Start () {
	
	}
	
	void Update () {

	}
	void OnTriggerEnter (Collider D)
	{
		if(D.tag == "Player")  // si un joueur rentre dans notre trigger
		{
			// The range scales with difficulty; Random.Range on floats is inclusive, so the max
			// count is possible. Example: difficulty 2 with 1 and 3 gives 2 to 8 monsters.
			int nmb = (int)Random.Range(monsteMin*(float)flow.difficulty,(monsterMax+1f)*(float)flow.difficulty);	// on calcul un nombre aléatoire en fonctio de la difficulté
			print(nmb);
			for(int i = 0; i < nmb;i++)
			{
			int ID = Random.Range(0, monsters.Length);	// Puis on fait apparaitre un ou plusieurs ennemis dans l'espace;
			GameObject E = Instantiate(monsters[ID]) as GameObject;
			E.transform.parent = D.transform.parent.FindChild("pool2");	// c'est la pool 2 des monstres qu'on fait apparaitre
			// Placed at pool origin; botDog's Start then moves it within these limits.
			E.transform.localPosition  = new Vector3();
			// Every monster prefab must carry botDog.
			E.GetComponent<botDog>().limitX = limitX;	// on récupère les limites variable avec le script botDog
			E.GetComponent<botDog>().limitY = limitY;
			}
		}
	}
}
