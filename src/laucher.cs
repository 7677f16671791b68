using UnityEngine;

// Script pour la tourelle, lancé en prefab

public class laucher : MonoBehaviour {
	
	public  GameObject missile; // On instancie le missile qui sera tiré 
	
	public GameObject Point;	// ainsi que le point qui sera sa cible
	public Vector3 cible;
	public float rate;			// la cadence des tirs
	private LineRenderer RefLine;
	private float time; 
	
	void Start () {
		Vector3 P = new Vector3();			
		// Offsets the target by up to ±11 in x and ±6 in y around pool1, close to the ship's ±10.5
		// and ±6 movement limits.
		P.x = P.x + (Random.Range(0f,22f)-11f);				// Dans ces trois trois lignes on fait apparaitre la cible aléatoirement en fonction des limites de l'écran
		P.y = P.y + (Random.Range(0f,12f)-6f);
		Point.transform.position = flow.pool1.transform.TransformPoint(P);	// puis on transforme la position locale en position globale
		// Parented to pool1 so the target keeps its place relative to the ship; tower destroys it
		// separately on death.
		Point.transform.parent = flow.pool1.transform;			// on l'attache à la pool
		cible = P;

		// c'est la ligne qui vise le joueur après les acquisitions de tir.
		GetComponent<LineRenderer>().SetPosition(0, new Vector3(0f,0f,0f));
		
		
	}
	
	void Update () {
		time += Time.deltaTime;
		// Fires once every rate seconds; the timer resets after each shot.
		if(rate < time)
		{ // Sous la cadence on tire, on initialise à 0 chaque fois que l'on tire pour éviter de tirer en cadence infinie.
			GameObject tir = Instantiate(missile,transform.position,transform.rotation) as GameObject;
			tir.transform.LookAt(Point.transform.position);
			tir.transform.parent = flow.pool1.transform;
			time = 0;
		}
		
	
		GetComponent<LineRenderer>().SetPosition(0, transform.position);
		// The aim line is redrawn every frame from the turret to the target in world space.
		GetComponent<LineRenderer>().SetPosition(1, flow.pool1.transform.TransformPoint(cible));
		

	}
}
