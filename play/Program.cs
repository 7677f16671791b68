// The start: opens menu1 and plays the game from typed commands, one a line (see README.md).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

Scenes.Register();
Engine.Load("menu1");
string gui = "", lvl = null, line;
Show();
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	switch (w.FirstOrDefault())
	{
		case "axis": Input.axes[w[1]] = F(w[2]); break;
		case "mouse": Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0); break;
		case "down": Input.held = true; break;
		case "up": Input.held = false; Input.released = true; break;
		case "key": Input.keyUp = Enum.Parse<KeyCode>(w[1]); break;
		case "wait":
			for (int i = 0; i < Math.Round(F(w[1]) / Time.deltaTime) && !Engine.quit; i++)
			{
				Engine.Frame();
				Show();
			}
			break;
		case "look":
			foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
			{
				Renderer r = o.renderer;
				Console.WriteLine($"  {o.name} {o.transform.position}" + (r == null ? "" : r.enabled ? $" shown a={r.material.color.a}" : " hidden"));
			}
			break;
	}
}
Application.Quit();		// fermer le jeu sauve les préférences

// Ce que le GUI a dessiné, puis le niveau, quand ils changent
void Show()
{
	string g = string.Join(" | ", GUI.drawn);
	if (g != gui)
		Console.WriteLine("gui: " + (gui = g));
	if (Engine.level != lvl)
		Console.WriteLine("level: " + (lvl = Engine.level));
}

static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
