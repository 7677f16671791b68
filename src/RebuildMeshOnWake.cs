using UnityEngine;

// Script récupéré d'une ressource en ligne
[ExecuteInEditMode]
public class RebuildMeshOnWake : MonoBehaviour
{
	void Awake()
	{
		// Runs in edit mode too, so meshes are rebuilt both in the editor and at play start.
		ReconstructMeshRecursive(transform);
	}

	/**
	 *	When a probuilder prefab is saved, the mesh data isn't serializing... not sure why exactly. 
	 *	Project instantiation grabs the mesh backup from disk, restoring geometry to an unverified state
	 *	(read: no triangles, and likely to break when you fire up your app).  As a workaround, you can 
	 *	call pb_Object.Verify() to rebuild the mesh data on wake.
	 */	 
	 private void ReconstructMeshRecursive(Transform t) 
	 {
		// Recurses through every child, so one instance on the root repairs a whole prefab
		// hierarchy.
		if( t.GetComponent<pb_Object>() )
			t.GetComponent<pb_Object>().Verify();

		foreach(Transform child in t) 
			ReconstructMeshRecursive(child);
	 }		
}
