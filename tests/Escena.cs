using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, a save folder of its own and the game's statics as at launch.
/// </summary>
public abstract class Escena
{
	protected const float dt = 1 / 30f;

	protected Escena()
	{
		Engine.Reset();
		Application.dataPath = Path.Combine(Path.GetTempPath(), "juego-tests", Guid.NewGuid().ToString("N"), "Data");
		foreach (Type t in typeof(gameManager).Assembly.GetTypes())
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly)
				{
					if (f.GetValue(null) is IList list) list.Clear();
					else f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
				}
	}

	/// <summary>An object with the given components, made as the scene builder would.</summary>
	protected static GameObject Obj(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type c in components) go.AddComponent(c.Name);
		return go;
	}

	protected static Texture2D Tex(string name) { return new Texture2D(name); }
	protected static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	protected static void Level(string name)
	{
		Application.LoadLevel(name);
		Engine.Step(0);
	}

	/// <summary>Holds the keys for one frame and releases them the next.</summary>
	protected static void Press(params KeyCode[] keys)
	{
		foreach (KeyCode k in keys) Engine.keys.Add(k);
		Engine.Step(dt);
		foreach (KeyCode k in keys) Engine.keys.Remove(k);
		Engine.Step(dt);
	}

	protected static void Run(float seconds) { Engine.Run(seconds, dt); }
	protected static int Count(string entry) { return Engine.log.FindAll(e => e == entry).Count; }
	protected static bool Logged(string entry) { return Engine.log.Contains(entry); }
}
