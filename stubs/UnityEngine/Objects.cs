// Stand-in for the Unity engine, not Unity's code: objects, components and the transform tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool dead;
		public static implicit operator bool(Object o) => o != null && !o.dead;

		public static Object Instantiate(GameObject o) => Instantiate(o, o.transform.position, o.transform.rotation);
		// Copie toute la hiérarchie; les références vers l'intérieur de la copie pointent sur les copies
		public static Object Instantiate(GameObject o, Vector3 pos, Quaternion rot)
		{
			var map = new Dictionary<object, object>();
			GameObject c = Copy(o, map);
			foreach (var (a, b) in map)
				if (a is Component)
					foreach (FieldInfo f in a.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						f.SetValue(b, Remap(f.GetValue(a), map));
			c.transform.position = pos;
			c.transform.rotation = rot;
			Engine.Wake();
			return c;
		}
		static GameObject Copy(GameObject o, Dictionary<object, object> map)
		{
			// The copy keeps the source's name, whereas Unity appends "(Clone)" to the top
			// object's name. Tests that count objects by name depend on this.
			var c = new GameObject(o.name) { tag = o.tag, layer = o.layer, active = o.active };
			map[o] = c;
			map[o.transform] = c.transform;
			foreach (Component k in o.comps.Skip(1))
				map[k] = c.Add((Component)Activator.CreateInstance(k.GetType()));
			foreach (Transform k in o.transform)
				Copy(k.gameObject, map).transform.parent = c.transform;
			return c;
		}
		static object Remap(object v, Dictionary<object, object> map)
		{
			if (v is Array a)
			{
				a = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++)
					a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			return v != null && map.TryGetValue(v, out object n) ? n : v;
		}

		// Détruit à la fin de l'image, ou après t secondes
		public static void Destroy(GameObject o, float t = 0) => Engine.doom.Add((o, Engine.time + t));
	}

	public sealed class GameObject : Object
	{
		public string name, tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal List<Component> comps = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			Engine.objects.Add(this);
		}
		internal Component Add(Component c)
		{
			c.go = this;
			comps.Add(c);
			return c;
		}
		public Transform transform => (Transform)comps[0];
		public Renderer renderer => GetComponent<Renderer>();
		public bool activeInHierarchy => active && !dead && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool v) => active = v;
		public T AddComponent<T>() where T : Component, new()
		{
			var c = (T)Add(new T());
			Engine.Wake();
			return c;
		}
		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public Component GetComponent(Type t) => comps.Find(t.IsInstanceOfType);
		/// <summary>
		/// A tag that no object carries gives an empty array in this stub, while Unity throws for a
		/// tag that is not defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string t) => Engine.objects.Where(o => o.tag == t && o.activeInHierarchy).ToArray();
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject => go;
		public Transform transform => go.transform;
		public string tag => go.tag;
		public Renderer renderer => go.renderer;
		public T GetComponent<T>() => go.GetComponent<T>();
		public Component GetComponent(Type t) => go.GetComponent(t);
	}

	public class MonoBehaviour : Component
	{
		internal bool awoke, started;
		// Le journal du joueur
		public static void print(object m) => Console.Error.WriteLine(m);
	}

	public class ExecuteInEditMode : Attribute { }

	// Sans échelle : position et rotation locales, relatives au parent
	public class Transform : Component, IEnumerable
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Transform p;
		internal List<Transform> kids = new List<Transform>();

		// Changer de parent garde la pose dans le monde
		public Transform parent
		{
			get => p;
			set
			{
				Vector3 pos = position;
				Quaternion rot = rotation;
				p?.kids.Remove(this);
				p = value;
				p?.kids.Add(this);
				position = pos;
				rotation = rot;
			}
		}
		public Vector3 position
		{
			get => p == null ? localPosition : p.TransformPoint(localPosition);
			set => localPosition = p == null ? value : p.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public int childCount => kids.Count;
		public Transform FindChild(string n) => kids.Find(k => k.gameObject.name == n);
		public IEnumerator GetEnumerator() => kids.ToList().GetEnumerator();
		public Vector3 TransformPoint(Vector3 v) => position + rotation * v;
		public Vector3 InverseTransformPoint(Vector3 v) => Quaternion.Inverse(rotation) * (v - position);
		public void Translate(Vector3 v) => localPosition += localRotation * v;
		public void Rotate(Vector3 e) => localRotation = localRotation * Quaternion.Euler(e);
		public void LookAt(Vector3 t)
		{
			var f = (t - position).V;
			if (f != default)
				rotation = Quaternion.Look(f);
		}
	}
}
