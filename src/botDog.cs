using UnityEngine;
using System.Collections.Generic;

//C'est le script qui gère les mobs, on déclare une liste de points par laquelle le mob va passer.

public class botDog : MonoBehaviour {

	/// <summary>
	/// Waypoints are copied once into parent-local space, so the path follows the moving parent
	/// afterwards.
	/// </summary>
	public Transform[]E;
	List<Vector3> points = new List<Vector3>();
	private int num;
	public float speed = 5f,limitX = 10f,limitY = 5f;
	

	

	void Start () 
	{
		float X = Random.Range(-limitX,limitX);  // On le fait apparaitre dans la limte de l'écran grâce aux variables donnée par "spawn"
		float Y = Random.Range(-limitY,limitY);
		transform.localPosition = new Vector3(X,Y,0);
		// An all-zero quaternion is not a valid rotation; Unity treats it like identity here.
		transform.localRotation = new Quaternion(0,0,0,0);
		num = 0;
		foreach(Transform pts in E) 
		{
			points.Add (transform.parent.InverseTransformPoint(pts.position));
		}
		
	}
	
	void Update () 
	{
		
		transform.localPosition = Vector3.MoveTowards(transform.localPosition,points[num],Time.deltaTime*speed);
		// Exact equality works because MoveTowards lands exactly on the target; the index wraps to
		// loop the path. An empty E throws here.
		if(transform.localPosition == points[num])
		{
			num ++;
			if (num == points.Count)
				num = 0;
		}
		
	}
}
