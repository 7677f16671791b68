// The host's part: builds the scenes that the scripts load by name (menu1, jeu, menu2) from the
// game's scripts, as the Unity scenes join them; the art is blank placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		LayerMask.names[8] = "damaga";		// réglages du jeu : le calque des cibles
		Engine.scenes["menu1"] = () => Go("menu1").AddComponent<menu1>().tuto = Go("tuto", null, 0, 0, 0, true);
		Engine.scenes["jeu"] = Jeu;
		Engine.scenes["menu2"] = () => Go("menu2").AddComponent<menu2>();
	}

	// Un objet placé sous son parent, avec un rendu vierge si demandé
	static GameObject Go(string n, Transform p = null, float x = 0, float y = 0, float z = 0, bool shown = false)
	{
		var o = new GameObject(n);
		o.transform.parent = p;
		o.transform.localPosition = new Vector3(x, y, z);
		if (shown)
			o.AddComponent<Renderer>();
		return o;
	}

	static GameObject Hit(string n, Transform p, float r, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
	{
		var o = Go(n, p, x, y, z, true);
		o.tag = tag;
		o.AddComponent<Collider>().radius = r;
		return o;
	}

	// Une tour avec sa tourelle, sur le calque damaga
	static GameObject Tower(string n, Transform p, GameObject missile, GameObject boom, float x = 0, float y = 0, float z = 0)
	{
		var o = Hit(n, p, 1.5f, "Monster", x, y, z);
		o.layer = 8;
		o.AddComponent<tower>().dead = boom;
		var l = o.AddComponent<laucher>();
		l.missile = missile;
		l.Point = Go("Point", o.transform);
		l.rate = 3;
		o.AddComponent<LineRenderer>();
		return o;
	}

	static void Jeu()
	{
		// Les prefabs, hors de la scène sous un objet éteint
		Transform pf = Go("prefabs").transform;
		pf.gameObject.SetActive(false);
		GameObject tir = Hit("tir", pf, 0.5f), missile = Hit("missile", pf, 0.5f), bonus = Hit("bonus", pf, 0.5f, "bonus");
		tir.AddComponent<projectile>().speed = 0.5f;
		missile.AddComponent<projectileE>().speed = 0.2f;
		bonus.AddComponent<bonus>();
		GameObject boom = Go("explosion", pf, 0, 0, 0, true), sang = Go("sang", pf, 0, 0, 0, true);
		GameObject cannon = Go("cannon", pf, 0, 0, 0, true), laser = Go("laser", pf, 0, 0, 0, true);
		var a = cannon.AddComponent<Arme>();
		a.projectile = tir;
		a.FireRate = 0.2f;
		a.Where = cannon.transform;
		var ob = Go("rayon", laser.transform, 0, 0, 0, true);
		Hit("bout", ob.transform, 3, "Untagged", 0, 0, 20).AddComponent<atk>();
		laser.AddComponent<Laser>().ob = ob;
		var dog = Tower("dog", pf, missile, boom);
		dog.AddComponent<botDog>().E = new[] { Go("w1", dog.transform, 2).transform, Go("w2", dog.transform).transform };

		// Le rig : flow, les pools et le vaisseau
		var rig = Go("rig");
		var f = rig.AddComponent<flow>();
		f.Weapon = new[] { cannon, laser };
		f.eBONUS = bonus;
		Go("pool1", rig.transform);
		var pool2 = Go("pool2", rig.transform, 0, 0, 20);
		var ship = Hit("ship", rig.transform, 1, "Player");
		var c = ship.AddComponent<control>();
		c.touche = sang;
		c.emplacement = Enumerable.Range(0, 7).Select(i => Go("slot" + i, ship.transform, (i - 3) * 0.5f)).ToArray();
		c.lifeBar = Enumerable.Range(0, 3).Select(i => Go("vie" + i, rig.transform, i - 14, 8, 0, true)).ToArray();
		Go("ship", ship.transform, 0, 0, 0, true).AddComponent<ShipAnimation>();
		((GameObject)Object.Instantiate(cannon, c.emplacement[0].transform.position, Quaternion.identity)).transform.parent = c.emplacement[0].transform;

		var cam = Go("camera", null, 0, 0, -20);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		Tower("tower1", null, missile, boom, -6, 3, 20);
		Tower("tower2", null, missile, boom, 6, -3, 20);
		Hit("spawn", null, 1, "Untagged", 8).AddComponent<spawn>().monsters = new[] { dog };
		Hit("mur", null, 1, "Untagged", -8, 5).AddComponent<decor>();
		Go("chasseur", pool2.transform, 0, 5, 0, true).AddComponent<follow>();
		Go("rocher", null, -12, -6, 30, true).AddComponent<randomRotation>();
		var lvl = Go("niveau", null, 0, -10, 40);
		Go("bloc1", lvl.transform).AddComponent<pb_Object>();
		Go("bloc2", lvl.transform).AddComponent<pb_Object>();
		lvl.AddComponent<RebuildMeshOnWake>();
	}
}
