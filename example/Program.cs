// Plays the host's part on the engine stand-in: builds the opening scenes, starts at Splash, runs
// frames at a fixed step and presses the keys read from standard input, a line at a time:
//   key names (as in KeyCode)  press those keys together for one frame, release them the next
//   mouse X Y                  moves the pointer
//   wait S                     runs S seconds with no key
// After each line it prints the levels loaded, the sounds started, what the GUI draws whenever that
// changes, and Quit. Textures, clips and movies are blank placeholders named after their fields.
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
		Engine.scenes["Splash"] = Splash;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Loading"] = Loading;
		Engine.scenes["Demo_Intro"] = DemoIntro;
		Engine.scenes["Escena_QTE"] = EscenaQTE;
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

	static GameObject Obj(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type c in components) go.AddComponent(c.Name);
		return go;
	}

	static Texture2D Tex(string name) { return new Texture2D(name); }
	static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	static void Clips(GameObject go, float length, params string[] names)
	{
		Animation a = go.AddComponent<Animation>();
		foreach (string n in names) a.AddClip(new AnimationClip(length), n);
	}

	static void Splash()
	{
		splashInitPlay s = Obj("splash", typeof(splashInitPlay)).GetComponent<splashInitPlay>();
		s.logo_dalverex = Tex("logo_dalverex");
		s.logo_pert = Tex("logo_pert");
		s.musica = Clip("musica");
	}

	static void Menu()
	{
		menuManager m = Obj("menu", typeof(menuManager), typeof(AudioSource)).GetComponent<menuManager>();
		m.pantalla = Obj("pantalla", typeof(Renderer));
		m.movTexture = new MovieTexture("movTexture", 10);
		m.fondo = Tex("fondo");
		m.new_game = Tex("new_game");
		m.continue_game = Tex("continue_game");
		m.quit_game = Tex("quit_game");
		m.polaroid_shot = Clip("polaroid_shot");
		m.change = Clip("change", 0.2f);
	}

	static void Loading()
	{
		LoadingScreen l = Obj("loading", typeof(LoadingScreen)).GetComponent<LoadingScreen>();
		l.lsTexturas.Add(Tex("lsTexturas"));
		l.fps = 1;
	}

	static void DemoIntro()
	{
		demoIntro d = Obj("intro", typeof(demoIntro)).GetComponent<demoIntro>();
		d.pantalla = Obj("pantalla", typeof(Renderer));
		d.movTexture = new MovieTexture("movTexture", 126);
	}

	static void EscenaQTE()
	{
		GameObject cam = Obj("Camera", typeof(Camera), typeof(ascensor_qte), typeof(CamShake), typeof(MouseLook));
		cam.transform.rotation = Quaternion.Euler(0, 30, 0);
		movimiento m = Obj("plataforma", typeof(movimiento), typeof(AudioSource)).GetComponent<movimiento>();
		m.transform.position = new Vector3(0, -170, 0);
		m.velocidadSube = 10;
		m.velocidadBaja = 5;
		m.shake_intensity_up = m.shake_intensity_down = m.shake_intensity_final = 1;
		m.shake_decay_up = m.shake_decay_down = m.shake_decay_final = 0.05f;
		m.camJugador = cam.camera;
		m.camera_pos = cam.transform;
		m.camDummy_pos = Obj("camDummy_pos").transform;
		m.lighting = Obj("lighting");
		m.luz_piso_pb = Obj("luz_piso_pb", typeof(Light), typeof(luces_piso));
		m.luz_piso_1 = Obj("luz_piso_1", typeof(Light), typeof(luces_piso));
		m.luz_piso_2 = Obj("luz_piso_2", typeof(Light), typeof(luces_piso));
		m.luz_piso_3 = Obj("luz_piso_3", typeof(Light), typeof(luces_piso));
		m.luz_piso_4 = Obj("luz_piso_4", typeof(Light), typeof(luces_piso));
		m.lsTexturasE.Add(Tex("lsTexturasE"));
		m.lsTexturasM.Add(Tex("lsTexturasM"));
		m.lsTexturasEMA.Add(Tex("lsTexturasEMA"));
		m.lsTexturasW.Add(Tex("lsTexturasW"));
		m.lsTexturasWS.Add(Tex("lsTexturasWS"));
		m.textDie = Tex("textDie");
		m.fps = 1;
		m.press_btn = Clip("press_btn");
		m.palma = Clip("palma");
		m.golpe = Clip("golpe");
		m.up = Clip("up");
		m.salir = Clip("salir");
		m.mano_press_btn = Obj("mano_press_btn");
		m.mano_palm_btn = Obj("mano_palm_btn");
		m.mano_fist_btn = Obj("mano_fist_btn");
		foreach (GameObject mano in new[] { m.mano_press_btn, m.mano_palm_btn, m.mano_fist_btn }) Clips(mano, 1, "presiona");
		animaAscensor a = Obj("as", typeof(animaAscensor), typeof(AudioSource)).GetComponent<animaAscensor>();
		Clips(a.gameObject, 2, "p_abre", "t_cae", "piso_cae");
		a.door_open = Clip("door_open");
		a.panel_cae = Clip("panel_cae");
		a.piso_cae = Clip("piso_cae");
		a.mover = Clip("mover", 3);
		luz_blink l = Obj("luz_ascensor", typeof(Light), typeof(AudioSource), typeof(luz_blink)).GetComponent<luz_blink>();
		l.audio.clip = Clip("clip");
		l.electric_panel = Clip("electric_panel");
		foreach (string n in new[] { "humo", "sparks1", "sparks2", "sparks3", "sparks4", "sparks1_d", "sparks2_d", "sparks3_d", "sparks4_d" })
			Obj(n, typeof(ParticleEmitter), typeof(particle_emit));
	}
}
