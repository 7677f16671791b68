// Stand-in for the Unity engine, not Unity's code: the frame loop and scenes (the host's side,
// driven by play/ and the tests), time, screen, input, GUI, application and saved preferences.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Engine
	{
		// Les scènes par nom : l'hôte les enregistre, LoadLevel les construit
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static string level;
		public static bool quit;
		internal static string next;
		internal static float time;
		internal static List<(GameObject o, float t)> doom = new List<(GameObject, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		// Les objets de la scène partent, la scène nommée est construite; les statiques restent
		public static void Load(string name)
		{
			foreach (GameObject o in objects.ToList())
				Kill(o);
			doom.Clear();
			touching.Clear();
			level = name;
			next = null;
			scenes[name]();
		}

		// Une image de 0,02 s, avec un pas fixe
		public static void Frame()
		{
			time += Time.deltaTime;
			Wake();
			foreach (MonoBehaviour b in Live().Where(b => !b.started))
			{
				b.started = true;
				Call(b, "Start");
			}
			Send("FixedUpdate");
			Triggers();
			Send("Update");
			GUI.drawn.Clear();
			Send("OnGUI");
			foreach (var d in doom.Where(d => d.t <= time).ToList())
			{
				doom.Remove(d);
				Kill(d.o);
			}
			if (next != null)
				Load(next);
			Input.released = false;
			Input.keyUp = null;
		}

		static void Send(string m)
		{
			foreach (MonoBehaviour b in Live().Where(b => b.started))
				Call(b, m);
		}

		static List<MonoBehaviour> Live() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.comps.OfType<MonoBehaviour>()).ToList();

		internal static void Wake()
		{
			foreach (MonoBehaviour b in Live().Where(b => !b.awoke))
			{
				b.awoke = true;
				Call(b, "Awake");
			}
		}

		// Les messages, même privés, par réflexion; une exception va au journal, comme dans Unity
		static void Call(MonoBehaviour b, string m, params object[] a)
		{
			try
			{
				b.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, a);
			}
			catch (TargetInvocationException e)
			{
				MonoBehaviour.print(e.InnerException);
			}
		}

		// Deux sphères qui se mettent à se toucher : OnTriggerEnter aux scripts des deux objets
		static void Triggers()
		{
			var cs = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.comps.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					if ((a.transform.position - b.transform.position).V.Length() >= a.radius + b.radius)
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					Enter(a, b);
					Enter(b, a);
				}
			touching = now;
		}
		static void Enter(Collider c, Collider other)
		{
			foreach (MonoBehaviour m in c.gameObject.comps.OfType<MonoBehaviour>().ToList())
				Call(m, "OnTriggerEnter", other);
		}

		static void Kill(GameObject o)
		{
			o.transform.parent?.kids.Remove(o.transform);
			foreach (Transform k in o.transform)
				Kill(k.gameObject);
			o.dead = true;
			o.comps.ForEach(c => c.dead = true);
			objects.Remove(o);
		}
	}

	public static class Time
	{
		public static float deltaTime => 0.02f;
	}

	public static class Screen
	{
		public static int width => 1920;
		public static int height => 1080;
	}

	public enum KeyCode { Escape }

	// L'état de l'entrée, posé par l'hôte; released et keyUp ne valent que pour l'image suivante
	public static class Input
	{
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static bool held, released;
		public static KeyCode? keyUp;
		public static float GetAxis(string n) => axes.GetValueOrDefault(n);
		public static bool GetMouseButton(int b) => b == 0 && held;
		public static bool GetMouseButtonUp(int b) => b == 0 && released;
		public static bool GetKeyUp(KeyCode k) => keyUp == k;
	}

	// Ce que le GUI a dessiné à cette image, sans les balises de texte riche; un bouton entre crochets
	public static class GUI
	{
		public static List<string> drawn = new List<string>();
		public static void Label(Rect r, string s) => drawn.Add(Plain(s));
		// Vrai à l'image où le bouton gauche est relâché dans le rectangle (y vers le bas)
		public static bool Button(Rect r, string s)
		{
			drawn.Add("[" + Plain(s) + "]");
			float x = Input.mousePosition.x, y = Screen.height - Input.mousePosition.y;
			return Input.released && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height;
		}
		static string Plain(string s) => Regex.Replace(s, "<[^>]*>", "").Trim();
	}

	public static class Application
	{
		public static void LoadLevel(string n) => Engine.next = n;
		public static void Quit()
		{
			PlayerPrefs.Save();
			Engine.quit = true;
		}
	}

	// Gardées dans un petit fichier pour durer d'une partie à l'autre
	public static class PlayerPrefs
	{
		static string p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DogNShip", "prefs.txt");
		static Dictionary<string, int> d;
		public static string path
		{
			get => p;
			set { p = value; d = null; }
		}
		static Dictionary<string, int> D => d ??= File.Exists(p) ? File.ReadAllLines(p).Select(l => l.Split('=')).ToDictionary(l => l[0], l => int.Parse(l[1])) : new Dictionary<string, int>();
		public static int GetInt(string k) => D.GetValueOrDefault(k);
		public static void SetInt(string k, int v) => D[k] = v;
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(p));
			File.WriteAllLines(p, D.Select(e => e.Key + "=" + e.Value));
		}
	}
}
