using UnityEngine;

// Script contenant les déplacements du vaisseau, ainsi que les tirs; il est lié au prefab "ship"

public class control : MonoBehaviour {
	
	/// <summary>
	/// Shared aim point read by Arme and Laser; starts at ten times the ship position so aiming has
	/// a finite target before any click.
	/// </summary>
	public static Vector3 cible;		// On déclare ditérentes variables qui nous serviront
	public GameObject[] emplacement;
	public GameObject[] lifeBar;
	public GameObject touche;
	private float Xlimit = 10.5f;
	private float Ylimit = 6.0f;
	private float speed = 21.0f;
	private float time;
	private float Rate = 0.05f;
	private int life= 3;
	private float timeInvisible;
	private bool HasDamage;
	private bool hasLaser;
	private int nbArm;
	/// <summary>
	/// Static copy of the weapon count, read by tower to lower bonus drops.
	/// </summary>
	public static int Iarm;
	public GameObject A;
	
	void Start () {
			cible = transform.position*10; 		//on initialise la cible vers le centre du vaisseau pour ne pas avoir d'infinity
			Iarm = nbArm;
	
	}
	
	void FixedUpdate () {

	}
	void Update () {
		Iarm = nbArm;
		//On récupère les valeurs données par le joystick sur le plateforme de développement (axe X et Y uniquement)
		Vector3 direction = new Vector3();
		direction.x = Input.GetAxis("Horizontal")*Time.deltaTime * speed;
		direction.y = Input.GetAxis("Vertical")*Time.deltaTime * speed;
		
		//On rajoute les conditions pour ne pas pouvoir sortir de la caméra(=jeu) avec le vaisseu
		if(transform.localPosition.x > Xlimit && direction.x > 0 || transform.localPosition.x < -Xlimit && direction.x <0)
			direction.x = 0;
		if(transform.localPosition.y > Ylimit && direction.y > 0 || transform.localPosition.y < -Ylimit && direction.y <0)
			direction.y = 0;
		
		transform.Translate(direction);									// Puis on translate notre vaisseau dans les bonnes directions

													
		//Méthode récupérée en ligne pour le cliqué sur la souris contrairement au joystic sur le dev kit pandora
		
		if(Input.GetMouseButton(0))
		 
			{
				// Refreshes the aim point at most every 0.05 s while the button is held.
				if(time > Rate)											// si notre cadence de tir est suffisante
				{
					Ray R = Camera.main.ScreenPointToRay(Input.mousePosition);    // On récupère un rayon
					RaycastHit Hit;
					// Only colliders on the layer named damaga count; misses aim at a point 500
					// units along the ray.
					if (Physics.Raycast (R, out Hit,1500.0f,1<<LayerMask.NameToLayer("damaga")))
  						cible = Hit.transform.position;			      // Que l'on met vers l'objet touché par le laser
					else
						cible = (R.origin+R.direction*500);			  // ou à défaut vers la direction que l'on indique avec le laser.
					time = 0;
				}
				time += Time.deltaTime;
			}
		else
			time =0;
		
		if(HasDamage)
			{				// Si le vaisseau a subi des dégats
			timeInvisible += Time.deltaTime;		
			// Two seconds after a hit the ship becomes opaque and can be hurt again.
			if (timeInvisible > 2)							 // alors le vaisseau devient invulnérable pendant un court instant
			{
				HasDamage = false;
				timeInvisible = 0;
			Color colo = transform.FindChild("ship").renderer.material.color;
				Color opaque = new Color(colo.r,colo.g,colo.b,1);
				transform.FindChild("ship").renderer.material.color = opaque;
			}
		}

		
	}
	
	void OnGUI()
	{

	}
	
	void OnTriggerEnter(Collider e)
	{
		if(e.tag == "bonus")	// Si on touche un bonus on déclenche l'algo
		{
			// Fills only the first empty slot; with every slot full no weapon is added.
			foreach( GameObject  _slot in emplacement) 	//Pour tout les emplacement des canons (Fonctionne pour 5 canons max, peut aller jusqu'à 7 avec le PC actuel mais devient laggé)
			{
				if(_slot.transform.childCount == 0){	// Alors si il y a un emplacement vide
					int ID = Random.Range(0, flow.refWeapon.Length);	// on met une nouvelle arme sur un prefab;
					// The laser may be granted once; a second laser roll falls back to weapon 0.
					if(flow.refWeapon[ID].name == "laser" && hasLaser)	// Une seule fois le laser, donc si le laser tombe on met autre chose
					{
						ID = 0;
					}
					else if(flow.refWeapon[ID].name == "laser")
						hasLaser = true;
					
					GameObject arme =  Instantiate (flow.refWeapon[ID]) as GameObject;
					arme.transform.parent = _slot.transform;
					arme.transform.localPosition = new Vector3();
					arme.transform.localRotation = new Quaternion();						
					break;
					
				}	
			}
			Destroy(e.gameObject);	// On détruit le bonus.
			// Weapon count is capped at 7; beyond that a bonus restores a life up to 3, showing
			// the bar at the old index first. Example: life 2 turns on lifeBar[2], then life
			// becomes 3.
			if (nbArm < 7) // On incrémente le nombre d'arme sur le cube de control pour la difficultée.
			{
			nbArm += 1;
			}
			else if(life <3)		//Ou si on a déjà 7 canons on rajoute une vie au vaisseau.
			{
			lifeBar[life].renderer.enabled = true;			
			life +=1;
			}
			
		}
	}
	
	public void TakeDamage()
	{
		// Hits during the two-second window are ignored.
		if(HasDamage) return;		//Si le vaisseau a déjà prit des dégats il ne prend rien, il a deux secondes d'immunité
		HasDamage = true;			// Sinon il prend des dégats et perd une vie.
		life--;				
		// Life is decremented before hiding its bar, so bars 0..2 match lives left; at 0 the level
		// changes to menu2.
		if(life>-1)				
			{
			lifeBar[life].renderer.enabled = false;
			}
		Color col = transform.FindChild("ship").renderer.material.color;	//puis il devient transparent un court instant
		Color transparent = new Color(col.r,col.g,col.b,0.6f);				//on récupère la couleur actuelle, puis on instancie une nouvelle couleur
		transform.FindChild("ship").renderer.material.color = transparent;		//puis on lui changer sa couleur pour ses dégats
		GameObject A = Instantiate(touche,transform.position,Quaternion.identity) as GameObject;	//on lance un sprite de sang en fonction du vaisseau
		A.transform.parent = transform.parent;
		if(life==0)
		{
			Application.LoadLevel("menu2");		// si il n'a plus de vie alors on le renvoi au menu final.
		}
	}
}
