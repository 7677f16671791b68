// Stand-in for the Unity engine, not Unity's code: sphere colliders, raycasts, the camera, layers
// and renderers (nothing is drawn: a renderer only says whether it shows, and in what colour).
using System;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
	// Une sphère autour de son objet
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// La sphère la plus proche sur le rayon, parmi les calques du masque
		public static bool Raycast(Ray r, out RaycastHit hit, float max, int mask)
		{
			hit = default;
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy && (mask >> o.layer & 1) == 1))
				foreach (Collider c in o.comps.OfType<Collider>())
				{
					N.Vector3 d = (c.transform.position - r.origin).V;
					float t = N.Vector3.Dot(d, r.direction.V), e = c.radius * c.radius - (d.LengthSquared() - t * t);
					if (e < 0 || t - MathF.Sqrt(e) < 0 || t - MathF.Sqrt(e) > max)
						continue;
					max = t - MathF.Sqrt(e);
					hit.transform = c.transform;
				}
			return hit.transform != null;
		}
	}

	public class Camera : Component
	{
		public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault();
		// Perspective simple : 60° de champ vertical, y de la souris vers le haut
		public Ray ScreenPointToRay(Vector3 s)
		{
			float t = MathF.Tan(MathF.PI / 6);
			var d = new N.Vector3((2 * s.x / Screen.width - 1) * t * Screen.width / Screen.height, (2 * s.y / Screen.height - 1) * t, 1);
			return new Ray { origin = transform.position, direction = transform.rotation * Vector3.F(N.Vector3.Normalize(d)) };
		}
	}

	public static class LayerMask
	{
		// Les noms des calques, tirés des réglages du jeu : l'hôte les pose
		public static string[] names = new string[32];
		public static int NameToLayer(string n) => Array.IndexOf(names, n);
	}

	public class Material
	{
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}

	public class LineRenderer : Renderer
	{
		Vector3[] pos = new Vector3[2];
		public void SetPosition(int i, Vector3 v) => pos[i] = v;
		public Vector3 GetPosition(int i) => pos[i];
	}
}
