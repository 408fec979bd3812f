// The builders of the game's opening scenes, as the engine would load them from the levels: each
// creates the objects that the scripts find by name or read through their public fields. Textures,
// clips and movies are blank placeholders named after their fields. Used by the example and the tests.
using System;
using UnityEngine;

public static class Escenas
{
	/// <summary>
	/// Components are added by each type's short name, in the order given.
	/// </summary>
	public static GameObject Obj(string name, params Type[] components)
	{
		GameObject go = new GameObject(name);
		foreach (Type c in components) go.AddComponent(c.Name);
		return go;
	}

	public static Texture2D Tex(string name) { return new Texture2D(name); }
	public static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	/// <summary>
	/// Every clip gets the same length, and the first name given becomes the default that
	/// Animation.Play() with no name plays.
	/// </summary>
	public static Animation Clips(GameObject go, float length, params string[] names)
	{
		Animation a = go.AddComponent<Animation>();
		foreach (string n in names) a.AddClip(new AnimationClip(length), n);
		return a;
	}

	public static void Splash()
	{
		splashInitPlay s = Obj("splash", typeof(splashInitPlay)).GetComponent<splashInitPlay>();
		s.logo_dalverex = Tex("logo_dalverex");
		s.logo_pert = Tex("logo_pert");
		s.musica = Clip("musica");
	}

	public static void Menu()
	{
		menuManager m = Obj("menu", typeof(menuManager), typeof(AudioSource)).GetComponent<menuManager>();
		m.pantalla = Obj("pantalla", typeof(Renderer));
		m.movTexture = new MovieTexture("movTexture", 10);
		m.fondo = Tex("fondo");
		m.new_game = Tex("new_game");
		m.continue_game = Tex("continue_game");
		m.quit_game = Tex("quit_game");
		m.polaroid_shot = Clip("polaroid_shot");
		// Shorter than the one-second default, so this sound's isPlaying ends after 0.2 seconds.
		m.change = Clip("change", 0.2f);
	}

	public static void Loading()
	{
		LoadingScreen l = Obj("loading", typeof(LoadingScreen)).GetComponent<LoadingScreen>();
		l.lsTexturas.Add(Tex("lsTexturas"));
		l.fps = 1;
	}

	public static void DemoIntro()
	{
		demoIntro d = Obj("intro", typeof(demoIntro)).GetComponent<demoIntro>();
		d.pantalla = Obj("pantalla", typeof(Renderer));
		// 126 seconds, so the intro's isPlaying stays true that long unless it is stopped or set
		// to loop.
		d.movTexture = new MovieTexture("movTexture", 126);
	}

	public static void EscenaQTE()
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
		// Each hand gets one one-second clip named presiona, which is then its default clip.
		foreach (GameObject mano in new[] { m.mano_press_btn, m.mano_palm_btn, m.mano_fist_btn }) Clips(mano, 1, "presiona");
		animaAscensor a = Obj("as", typeof(animaAscensor), typeof(AudioSource)).GetComponent<animaAscensor>();
		// Each of these clips lasts 2 seconds; playing a name not added here only logs an error.
		Clips(a.gameObject, 2, "p_abre", "t_cae", "piso_cae");
		a.door_open = Clip("door_open");
		a.panel_cae = Clip("panel_cae");
		a.piso_cae = Clip("piso_cae");
		a.mover = Clip("mover", 3);
		luz_blink l = Obj("luz_ascensor", typeof(Light), typeof(AudioSource), typeof(luz_blink)).GetComponent<luz_blink>();
		l.audio.clip = Clip("clip");
		l.electric_panel = Clip("electric_panel");
		// These are created only so the scripts can find them by name; nothing here keeps a
		// reference to them.
		foreach (string n in new[] { "humo", "sparks1", "sparks2", "sparks3", "sparks4", "sparks1_d", "sparks2_d", "sparks3_d", "sparks4_d" })
			Obj(n, typeof(ParticleEmitter), typeof(particle_emit));
	}
}
