using UnityEngine;

// Script de l'arme à projectile


public class Arme : MonoBehaviour
{
	// On initialise les variables utiles

	public GameObject projectile;
	/// <summary>
	/// Seconds of held left mouse button needed between two shots; the counter resets on release,
	/// so each fresh press waits a full FireRate.
	/// </summary>
	public float FireRate;
	public Transform Where;
	private float time;
	
	void Start()
	{
		time = 0f;
	}
	
	void Update()
	{

		if (Input.GetMouseButton(0))		 // Si on clic gauche sur l'écran
			{
				time += Time.deltaTime;
				if(time > FireRate)
				{	
					// Alors on fait apparaitre un projectile en direction du vaisseau, sur le parent de la pool
					GameObject A = Instantiate(projectile, Where.position, transform.rotation) as GameObject;
					// Aims at the point the control script last picked from the mouse ray, shared
					// by every cannon.
					A.transform.LookAt(control.cible);
					// Re-parented three levels up so the shot moves with the scene root, not with
					// the ship's cannon slot.
					A.transform.parent = transform.parent.parent.parent;
					time = 0f;
				}
			}
		else
			time = 0;
	}
}
