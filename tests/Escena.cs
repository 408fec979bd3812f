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

	/// <summary>An object with the given components, made as the scene builders make them.</summary>
	protected static GameObject Obj(string name, params Type[] components) { return Escenas.Obj(name, components); }

	protected static Animation Clips(GameObject go, float length, params string[] names) { return Escenas.Clips(go, length, names); }

	protected static Camera Cam(string name, bool enabled)
	{
		Camera c = Obj(name, typeof(Camera)).camera;
		c.enabled = enabled;
		return c;
	}

	/// <summary>
	/// The player as the levels have it: "prefab_player" at the origin facing +z, with its motor,
	/// mouse looks, "Main Camera", hand, lights, feet, speech and the puzzle, album and scare cameras;
	/// the cameras of the view and of the hand and the foot are its children.
	/// </summary>
	protected static CharacterMovement Jugador()
	{
		GameObject p = Obj("prefab_player", typeof(CharacterController), typeof(CharacterMotor), typeof(AudioSource), typeof(MouseLook), typeof(CharacterMovement));
		CharacterMovement cm = p.GetComponent<CharacterMovement>();
		cm.hand = Obj("hand");
		Clips(cm.hand, 1, "levanta", "baja", "lleva");
		cm.linterna = Obj("linterna", typeof(Light)).light;
		cm.linterna_2 = Obj("linterna_2", typeof(Light)).light;
		cm.linterna_2.enabled = false;
		cm.onoff = Clip("onoff", 0.2f);
		cm.apagon = Clip("apagon");
		cm.lsRespira.AddRange(new[] { Clip("respira"), Clip("jadea_fin"), Clip("jadea") });
		cm.camPlayerView = Cam("Main Camera", true);
		cm.camPlayerView.gameObject.tag = "MainCamera";
		cm.camPlayerView.gameObject.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseY;
		cm.camPlayerView.transform.parent = p.transform;
		cm.main_cam_mouse = cm.camPlayerView.gameObject;
		cm.player_mouse = p;
		cm.camPlayerBrazo = Cam("camPlayerBrazo", true);
		cm.camPlayerBrazo.transform.parent = p.transform;
		cm.camPuzzleBase = Cam("camPuzzleBasement", false);
		cm.camPuzzlePB = Cam("camPuzzlePB", false);
		cm.camAlbum = Cam("camAlbum", false);
		cm.camScareJosh = Cam("camScareJosh", false);
		Foot pie = Obj("pies", typeof(AudioSource), typeof(Foot)).GetComponent<Foot>();
		pie.transform.parent = p.transform;
		pie.jugador = p;
		pie.lsPasos.AddRange(new[] { Clip("paso_madera"), Clip("paso_cemento"), Clip("paso_cerebro") });
		cm.pies = pie.gameObject;
		CharacterSpeech voz = Obj("audio_speeches", typeof(AudioSource), typeof(CharacterSpeech)).GetComponent<CharacterSpeech>();
		for (int i = 1; i <= 5; i++) voz.lsSpeech.Add(Clip("speech_" + i));
		cm.audio_speeches = voz.gameObject;
		cm.album_gui_abajo_derecha = Tex("album_gui_abajo_derecha");
		cm.blackness_back = Tex("blackness_back");
		return cm;
	}

	protected static Texture2D Tex(string name) { return Escenas.Tex(name); }
	protected static AudioClip Clip(string name, float length = 1) { return Escenas.Clip(name, length); }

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
