/*
 * Tests share the engine's static state, so the assembly turns off parallel runs. The base
 * constructor also resets flow's static score and difficulty. The helpers step whole 0.02 s frames
 * or find active objects by name.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Chaque test part des scènes que play/ construit, avec des préférences neuves et sans entrée
public abstract class Game
{
	protected Game()
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "dognship-tests.prefs");
		File.Delete(PlayerPrefs.path);
		Scenes.Register();
		Input.axes.Clear();
		Input.held = Input.released = false;
		Input.keyUp = null;
		Engine.quit = false;
		flow.score = 0;
		flow.difficulty = 1;
	}

	protected static void Run(float s)
	{
		// The time is rounded to whole frames, so Run(0.1f) runs 5 frames.
		for (int i = 0; i < Math.Round(s / Time.deltaTime); i++)
			Engine.Frame();
	}

	protected static void Click(float x, float y)
	{
		Input.mousePosition = new Vector3(x, y, 0);
		Input.released = true;
		Engine.Frame();
	}

	protected static GameObject Find(string n) => Engine.objects.First(o => o.name == n && o.activeInHierarchy);
	protected static int Count(string n) => Engine.objects.Count(o => o.name == n && o.activeInHierarchy);
}
