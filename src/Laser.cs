using UnityEngine;

// Script du laser utilisé par le vaisseau

public class Laser : MonoBehaviour {
	public GameObject ob;
	private float time;
	public float ON = 0.25f;
	public float OFF = 0.2f;
	
	void Start () {
		ob.SetActive(false);

	}
	
	void Update () {
		// The timer runs whether or not the button is held.
		time += Time.deltaTime;

		if (Input.GetMouseButton(0))		 // Si on clic gauche sur l'écran
			{
				ob.SetActive(true);
				// Re-aims only every half second, so the beam lags behind a moving target; ON and
				// OFF are not read here.
				if(time > 0.5f)
				{
					// Alors on oriente le laser dans la direction du vaisseau
				ob.transform.LookAt(control.cible);
				time = 0;
				}

			}
				else
			ob.SetActive(false);
	}
}
