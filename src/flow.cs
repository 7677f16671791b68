using UnityEngine;

// C'est le script principal de la boucle de jeu

public class flow : MonoBehaviour {
	private float time;
	private Vector3 distance;
	public static int score;
	public GameObject[] Weapon;
	public static GameObject[] refWeapon;
	public static GameObject BONUS;
	public static GameObject pool1;
	public GameObject eBONUS;
	public static double difficulty = 1;
	

	
	void Start ()
	{
		pool1 = transform.FindChild("pool1").gameObject; // On récupère la première pool pour les tirs ennemis.
		time = 0;
		// Seeds from the clock ticks, truncated to int, so each run differs.
		Random.seed = (int)System.DateTime.Now.Ticks;	// On initialise une seed pour nos variables random qui sera au temps mis en ticks
		// Statics expose inspector values to other scripts; they stay valid only while this
		// scene's object set them.
		refWeapon = Weapon;	// On récupère les variables public pour les utiliser en static
		BONUS = eBONUS;
	}
	
	void Update () 
	{
		time+= Time.deltaTime;
		// Difficulty rises by one every 30 s and is not reset here; menu2 resets it to 1.
		if(time > 30) //On augmente la diffculté toutes les 30s
		{
			difficulty ++;
			time =0;
		}
	}
	
	void OnGUI()
	{
		GUI.Label(new Rect(Screen.width - 150,10,400,400), "<size=40>"+score+"</size>"); // on affiche notre score en haut à droite
	}
}
