// Plays the host's part on the engine stand-in: builds the opening scenes, starts at Splash, runs
// frames at a fixed step and presses the keys read from standard input, a line at a time:
//   key names (as in KeyCode)  press those keys together for one frame, release them the next
//   mouse X Y                  moves the pointer
//   wait S                     runs S seconds with no key
// After each line it prints the levels loaded, the sounds started, what the GUI draws whenever that
// changes, and Quit. The scenes are built in Escenas.cs.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	const float paso = 1 / 30f;
	static int leido;
	static string dibujado = "";

	static void Main()
	{
		Engine.scenes["Splash"] = Escenas.Splash;
		Engine.scenes["Menu"] = Escenas.Menu;
		Engine.scenes["Loading"] = Escenas.Loading;
		Engine.scenes["Demo_Intro"] = Escenas.DemoIntro;
		Engine.scenes["Escena_QTE"] = Escenas.EscenaQTE;
		Application.LoadLevel("Splash");
		if (!Frame()) return;
		for (string linea; (linea = Console.ReadLine()) != null;)
		{
			string[] partes = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (partes.Length == 0) continue;
			Console.WriteLine("> " + linea);
			bool sigue = true;
			if (partes[0] == "wait")
				for (float t = 0; t < float.Parse(partes[1]) && sigue; t += paso) sigue = Frame();
			else if (partes[0] == "mouse")
			{
				Engine.mouse = new Vector3(float.Parse(partes[1]), float.Parse(partes[2]), 0);
				sigue = Frame();
			}
			else
			{
				foreach (string k in partes) Engine.keys.Add(Enum.Parse<KeyCode>(k));
				sigue = Frame();
				Engine.keys.Clear();
				sigue = sigue && Frame();
			}
			if (!sigue) return;
		}
	}

	// One frame, then what it did; false once a level with no builder has loaded.
	static bool Frame()
	{
		Engine.Step(paso);
		List<string> gui = new List<string>();
		for (; leido < Engine.log.Count; leido++)
		{
			string e = Engine.log[leido];
			if (e.StartsWith("draw ") || e.StartsWith("label ")) gui.Add(e.Substring(e.IndexOf(' ') + 1));
			else if (e.StartsWith("load ") || e.StartsWith("sound ") || e == "quit") Console.WriteLine("  " + e);
			if (e.StartsWith("load ") && !Engine.scenes.ContainsKey(Application.loadedLevelName))
			{
				Console.WriteLine("  no scene is built here for " + Application.loadedLevelName + ": the run ends");
				return false;
			}
		}
		string ahora = string.Join(", ", gui);
		if (ahora != dibujado && gui.Count > 0) Console.WriteLine("  gui: " + ahora);
		dibujado = ahora;
		return true;
	}
}
