/*
 * Checks the smaller scene scripts: a walker and a crawler, eyes and running boys, props with
 * short animations or movies, look-at and video screens, the doors and reset loop, lights,
 * decorative motion, and sound and trigger helpers. Pon makes an object named after the script
 * with the given components, and Zona adds a trigger box at an x position. Ir moves the player
 * there and steps once, so the trigger events fire. Most tests then read the engine log, renderer
 * and collider flags, or whether objects were destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PropsTests : Escena
{
	/// <summary>
	/// The object takes the script's type name, so GameObject.Find can reach it by that name.
	/// </summary>
	static T Pon<T>(params Type[] t) where T : Component, new() => Obj(typeof(T).Name, t).AddComponent<T>();

	static T Zona<T>(float x, params Type[] t) where T : Component, new()
	{
		T c = Pon<T>(t);
		c.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		c.transform.position = new Vector3(x, 0, 0);
		return c;
	}

	static void Ir(GameObject p, float x)
	{
		p.transform.position = new Vector3(x, 0, 0);
		Engine.Step(dt);
	}

	static GameObject Piel()
	{
		// A hidden skinned mesh that the scripts are expected to show or destroy.
		GameObject s = Obj("skin", typeof(SkinnedMeshRenderer));
		s.renderer.enabled = false;
		return s;
	}

	static GameObject Visita() => Obj("prefab_player", typeof(CharacterController));

	/// <summary>
	/// True once any error entry has been logged.
	/// </summary>
	static bool Errores() => Engine.log.Exists(e => e.StartsWith("error"));

	[Fact]
	public void WalkerShowsOnlyWithTheFuseAndGoesWhenThePlayerLeaves()
	{
		GameObject p = Visita();
		GameObject josh = Obj("_scaryWalker", typeof(AudioSource), typeof(MovingForward));
		Clips(josh, 9, "camina");
		josh.audio.clip = Clip("pasos");
		GameObject skin = Piel();
		josh.GetComponent<MovingForward>().josh_skin = skin;
		BaseTriggerWalker w = Zona<BaseTriggerWalker>(5);
		w.josh = josh;
		w.josh_skin = skin;
		// Entering and leaving without item 2 in the inventory neither shows nor sounds the
		// walker, and the walker stays in the scene.
		Ir(p, 5);
		Ir(p, 0);
		Assert.False(skin.renderer.enabled || Logged("sound pasos"));
		Assert.NotNull(GameObject.Find("_scaryWalker"));
		// With item 2 held, the same entry shows the walker, plays its walk animation and steps,
		// and moves it toward -x.
		gameManager.lsInventario.Add(new ElementoInventario { NroElemento = 2 });
		Ir(p, 5);
		Run(1);
		Assert.True(skin.renderer.enabled && josh.animation.isPlaying && Logged("sound pasos") && josh.transform.position.x < -0.5f);
		Run(4);
		// Unity's bool conversion is false for a destroyed object: the skin is gone 4 s later, and
		// leaving the zone removes the walker.
		Assert.False(skin);
		Ir(p, 0);
		Assert.Null(GameObject.Find("_scaryWalker"));
	}

	[Fact]
	public void CrawlerCrawlsAboutFiveSecondsAndIsRemoved()
	{
		GameObject p = Visita();
		GameObject c = Obj("a_straight@zombie_crawl_1", typeof(CrawlForward));
		Clips(c, 1, "repta");
		GameObject skin = Piel();
		c.GetComponent<CrawlForward>().josh_skin = skin;
		destroyCrawler d = Zona<destroyCrawler>(10);
		d.crawler = c;
		d.triggerCrawler = Zona<activateCrawling>(5).gameObject;
		// Entering the activation zone at x = 5 starts the crawl. Between 5 and 6 s the crawler
		// has stopped and holds its place.
		Ir(p, 5);
		Run(3);
		Assert.True(skin.renderer.enabled && c.animation.isPlaying && c.transform.position.z > 0.3f);
		Run(2);
		float z = c.transform.position.z;
		Run(1);
		Assert.False(c.animation.isPlaying);
		Assert.Equal(z, c.transform.position.z);
		Ir(p, 10);
		// Reaching the zone at x = 10 destroys both the crawler and the activation trigger.
		Assert.False(c || d.triggerCrawler);
	}

	[Fact]
	public void EyesFollowThePlayerBoysRunOnceByCameraAndOnEachEntry()
	{
		GameObject p = Obj("prefab_player_v6", typeof(CharacterController));
		Transform ojo = Pon<EyeHandler>().transform;
		Camera cam = Cam("cam", true);
		cam.transform.position = new Vector3(-20, 0, 0);
		Animation a = Clips(Pon<boyAnim>().gameObject, 1, "corre");
		triggerBoys tb = Zona<triggerBoys>(15);
		tb.who = a.gameObject;
		tb.cam = cam;
		// The eye at the origin turns toward the player at x = 8, a yaw of 90.
		Ir(p, 8);
		Assert.Equal(90, ojo.rotation.eulerAngles.y, 1f);
		Assert.False(a.isPlaying);
		// The boys wait for the camera: with the camera at x = -20 nothing plays, and at -13 the
		// run starts and ends within 1.1 s.
		cam.transform.position = new Vector3(-13, 0, 0);
		Engine.Step(dt);
		Assert.True(a.isPlaying);
		Run(1.1f);
		Assert.False(a.isPlaying);
		// Entering the zone plays the run again.
		Ir(p, 15);
		Assert.True(a.isPlaying);
	}

	static ShortAnimation Prop(CharacterMovement p)
	{
		// The trigger cube is the prop's own object, and the animated object is 5 ahead so that it
		// is in view.
		ShortAnimation s = Zona<ShortAnimation>(0, typeof(AudioSource));
		s.player = p.gameObject;
		s.cuboTrigger = s.gameObject;
		s.objetoTrigger = s.objetoAnimado = Obj("cajon", typeof(Renderer));
		s.objetoTrigger.transform.position = new Vector3(0, 0, 5);
		Clips(s.objetoAnimado, 2, "quieto", "abre");
		s.nombreAnimacion = "abre";
		s.ver_elemento_icono = Tex("ver");
		s.movTextAudio = Clip("crujido");
		s.triggerSiguiente = Obj("siguiente");
		s.triggerSiguienteChild = Obj("hijo");
		// The next triggers start inactive, and another_trigger asks for them to be switched on
		// when the prop ends.
		s.triggerSiguiente.active = s.triggerSiguienteChild.active = false;
		s.another_trigger = true;
		return s;
	}

	[Fact]
	public void PropAnimatesWithThePlayerFrozenThenArmsTheNextTrigger()
	{
		CharacterMovement p = Jugador();
		ShortAnimation s = Prop(p);
		MouseLook ml = p.GetComponent<MouseLook>();
		Engine.Step(dt);
		Assert.True(Logged("draw ver"));
		Press(KeyCode.E);
		Assert.True(s.objetoAnimado.animation.isPlaying && Logged("sound crujido"));
		// During the animation, MouseLook's maximumX is held at 1. It is 360 again once the next
		// trigger is active, between 1.5 and 2.1 s, by which time the trigger cube has been
		// destroyed.
		Assert.Equal(1, ml.maximumX);
		Run(1.5f);
		Assert.False(s.triggerSiguiente.active);
		Run(0.6f);
		Assert.True(s.triggerSiguiente.active && s.triggerSiguienteChild.active);
		Assert.False(s.cuboTrigger);
		Assert.Equal(360, ml.maximumX);
	}

	// Fails until ShortAnimation frees the player also when there is no next trigger.
	[Fact]
	public void PropWithoutANextTriggerFreesThePlayerWhenItEnds()
	{
		CharacterMovement p = Jugador();
		// With another_trigger off, the player is expected to be freed all the same after 2.1 s.
		Prop(p).another_trigger = false;
		Engine.Step(dt);
		Press(KeyCode.E);
		Run(2.1f);
		Assert.Equal(360, p.GetComponent<MouseLook>().maximumX);
	}

	[Fact]
	public void MoviePropFillsTheScreenThenShowsTheFinalPicture()
	{
		CharacterMovement p = Jugador();
		ShortAnimation s = Prop(p);
		s.es_movieTexture = s.inicial_final = true;
		s.movTexture = new MovieTexture("peli", 10);
		s.cuadroFinal = Piel();
		Engine.Step(dt);
		Press(KeyCode.E);
		// A movie prop draws the movie with the player camera off. The final picture appears
		// between 12.5 and 13 s, with the next trigger active, the camera back on and the movie
		// stopped.
		Assert.True(Logged("draw peli") && s.movTexture.isPlaying);
		Assert.False(p.camPlayerView.enabled);
		Run(12.5f);
		Assert.False(s.cuadroFinal.renderer.enabled);
		Run(0.5f);
		Assert.True(s.cuadroFinal.renderer.enabled && s.triggerSiguiente.active && p.camPlayerView.enabled);
		Assert.False(s.movTexture.isPlaying);
	}

	[Fact]
	public void LookAtPromptShowsAndVideoScreenPlaysOnEInView()
	{
		GameObject p = Visita();
		Cam("cam", true);
		GameObject tv = Obj("tv", typeof(Renderer), typeof(AudioSource));
		tv.transform.position = new Vector3(0, 0, 5);
		tv.audio.clip = Clip("tv_audio");
		ObservarHandler o = Zona<ObservarHandler>(5);
		o.pantalla = tv;
		o.ver_elemento_icono = Tex("ver");
		o.movTexture = new MovieTexture("noticias", 2);
		// A still screen shows the look prompt on entry.
		Ir(p, 5);
		Assert.True(Logged("draw ver"));
		Ir(p, 0);
		// As a video, the prompt is held back on entry and appears within 2 s.
		o.es_video = true;
		Engine.log.Clear();
		Ir(p, 5);
		Assert.False(Logged("draw ver"));
		Run(2);
		Assert.True(Logged("draw ver"));
		// With the screen behind the camera, E plays nothing and the prompt disappears. Back in
		// front, E plays both the sound and the movie.
		tv.transform.position = new Vector3(0, 0, -5);
		Engine.log.Clear();
		Press(KeyCode.E);
		Assert.False(Logged("sound tv_audio") || Logged("draw ver"));
		tv.transform.position = new Vector3(0, 0, 5);
		Press(KeyCode.E);
		Assert.True(Logged("sound tv_audio") && o.movTexture.isPlaying);
	}

	[Fact]
	public void SolvedTranslateTriggerLoadsTheLoop()
	{
		GameObject p = Visita();
		trigger_translate tt = Zona<trigger_translate>(100);
		// Marked as solved through the message, so entering loads Escena_QTE_Loop once and loads
		// no other level.
		tt.SendMessage("EstaResuelto");
		Ir(p, 100);
		Assert.Equal(new[] { "load Escena_QTE_Loop" }, Engine.log.FindAll(e => e.StartsWith("load ")));
	}

	[Fact]
	public void OpenDoorLocksAllTillTheResetZoneExitLoadsTheLoop()
	{
		GameObject p = Jugador().gameObject;
		condensadoHandler h = Pon<condensadoHandler>(typeof(AudioSource));
		h.audio.clip = Clip("reset");
		reset r = Zona<reset>(-20);
		r.condensado_hnd = h.gameObject;
		r.texturas = new List<Texture2D>();
		// 18 textures for the reset to put on the door materials.
		for (int i = 0; i < 18; i++) r.texturas.Add(Tex("t" + i));
		GameObject mano = Clips(Obj("mano"), 1, "abre").gameObject;
		GameObject vista = Obj("vista", typeof(Renderer));
		vista.transform.position = new Vector3(0, 0, 5);
		// The door part renderer, wide enough to be in view from every door position.
		vista.transform.localScale = new Vector3(40, 1, 1);
		GameObject[] t = new GameObject[8];
		Material[] m = new Material[7];
		// Eight door triggers at x = 0, 10, …, 70, each parented to its own door with an abre
		// animation.
		for (int i = 0; i < 8; i++)
		{
			puertas_externas pe = Zona<puertas_externas>(10 * i, typeof(AudioSource));
			t[i] = pe.gameObject;
			t[i].transform.parent = Clips(Obj("puerta"), 1, "abre").transform;
			pe.velocidad_normal_puerta = pe.velocidad_normal_mano = 1;
			pe.mano_derecha = mano;
			pe.player = p;
			pe.puerta_parte_renderer = vista;
			pe.CondensadoHandler = h.gameObject;
			pe.door_open = Clip("door_open");
			// The letters a to h pick the fields trigger_a to trigger_h on both handlers; only a
			// to g get a door material.
			string c = "" + (char)('a' + i);
			typeof(condensadoHandler).GetField("trigger_" + c).SetValue(h, t[i]);
			typeof(reset).GetField("trigger_" + c).SetValue(r, t[i]);
			if (i < 7) typeof(reset).GetField("puerta_" + c).SetValue(r, m[i] = new Material("m"));
		}
		trigger_translate tt = Zona<trigger_translate>(100);
		tt.desde = Obj("desde").transform;
		tt.hasta = Obj("hasta").transform;
		tt.hasta.position = new Vector3(1, 2, 3);
		Zona<salida>(-30);
		Engine.Step(dt);
		Press(KeyCode.E);
		// Opening the first door plays its animation and sound and disables every door trigger.
		Assert.True(t[0].transform.parent.animation.isPlaying && Logged("sound door_open"));
		Assert.All(t, g => Assert.False(g.collider.enabled));
		Ir(p, 10);
		// At x = 10 the second door cannot be opened, so there is still one door sound.
		Press(KeyCode.E);
		Assert.Equal(1, Count("sound door_open"));
		// The reset zone re-enables all triggers and reverses each door animation to speed -1. It
		// also sets textures on all seven materials and plays the reset clip, after which a door
		// opens again.
		Ir(p, -20);
		Assert.All(t, g => Assert.True(g.collider.enabled && g.transform.parent.animation["abre"].speed == -1));
		Assert.All(m, x => Assert.NotNull(x.mainTexture));
		Assert.True(Logged("sound reset"));
		Ir(p, 10);
		Press(KeyCode.E);
		Assert.Equal(2, Count("sound door_open"));
		// Entering the translate zone moves desde to hasta's position, and the salida zone at -30
		// loads the loop.
		Ir(p, 100);
		Assert.Equal(tt.hasta.position, tt.desde.position);
		Ir(p, -30);
		Assert.True(Logged("load Escena_QTE_Loop"));
	}

	[Fact]
	public void LightsPulseFlickerAndSwitchOff()
	{
		GameObject p = Visita();
		Light pulso = Pon<LightHandler>(typeof(Light)).light;
		pulso.GetComponent<LightHandler>().speed = 1;
		lightController lc = Pon<lightController>(typeof(Light));
		lc.light.enabled = false;
		lc.tiempo = 2;
		lc.speed = 0.25f;
		Light capa = Pon<lightExclude>(typeof(Light)).light;
		Light foco = Obj("foco", typeof(Light)).light;
		Zona<LightDisabler>(5).to_disable = foco;
		Pon<LightningManager>(typeof(LightningSettings));
		string s = "";
		// The light state is sampled after each of 8 steps. The expected pattern is off for four
		// steps, then on, off, on, off.
		for (int i = 0; i < 8; i++, s += lc.light.enabled ? 1 : 0) Engine.Step(dt);
		Assert.Equal("00001010", s);
		// lightExclude is expected to have set the culling mask to 4096.
		Assert.Equal(4096, capa.cullingMask);
		Run(0.75f);
		// The pulse reads about 0 at this point and about 1 one second later.
		Assert.InRange(pulso.intensity, -0.1f, 0.1f);
		Run(1);
		Assert.InRange(pulso.intensity, 0.9f, 1.1f);
		// Entering the disabler zone turns the spot off, and the lightning script, given only its
		// settings, logs no error.
		Ir(p, 5);
		Assert.False(foco.enabled || Errores());
	}

	[Fact]
	public void PropsScrollSpinTurnWalkFadeAndLoop()
	{
		AnimatedUVs agua = Pon<AnimatedUVs>(typeof(Renderer));
		Transform aspa = Pon<Spin>().transform;
		Transform giro = Pon<CameraRotation>().transform;
		walkHelper nino = Pon<walkHelper>();
		Clips(nino.gameObject, 1, "camina").wrapMode = WrapMode.Loop;
		nino.animation.Play();
		nino.transform.position = new Vector3(0, 0, -4);
		devanished fantasma = Pon<devanished>(typeof(Renderer));
		ratController rata = Pon<ratController>(typeof(AudioSource));
		rata.audio.clip = Clip("chillido");
		Animation[] loops = { Clips(Pon<loopanimation>().gameObject, 1, "x"), Clips(Pon<auxiliarMano>().gameObject, 1, "x"), Clips(rata.gameObject, 1, "x") };
		Run(1);
		// After 1 s: a UV offset of about 1, a spin of 20 degrees on x, a turn of 10 degrees on y,
		// and a fully transparent ghost.
		Assert.Equal(1, agua.renderer.material.mainTextureOffset.x, 0.05f);
		Assert.Equal(20, aspa.rotation.eulerAngles.x, 1f);
		Assert.Equal(10, giro.rotation.eulerAngles.y, 1f);
		Assert.Equal(0, fantasma.renderer.material.color.a);
		Assert.All(loops, a => Assert.Equal(WrapMode.Loop, a.wrapMode));
		// The rat squeaks, and the walker, started at z = -4, moves forward. By 2.5 s it has
		// stopped at z = -3.4 or beyond.
		Assert.True(Logged("sound chillido") && nino.animation.isPlaying && nino.transform.position.z > -3.8f);
		Run(1.5f);
		Assert.False(nino.animation.isPlaying || nino.transform.position.z < -3.4f);
	}

	[Fact]
	public void SoundAndTriggerHelpers()
	{
		GameObject p = Jugador().gameObject;
		Zona<chanHelper>(5, typeof(AudioSource)).audio.clip = Clip("chan");
		Zona<sonidos>(10, typeof(AudioSource)).audio.clip = Clip("viento");
		activateTrigger uno = Zona<activateTrigger>(15);
		triggerActivate dos = Zona<triggerActivate>(20);
		Trigger tres = Zona<Trigger>(25);
		dos.collider.enabled = tres.collider.enabled = false;
		uno.to_activate = dos.gameObject;
		dos.trigger = tres.gameObject;
		tres.player = p;
		playCoinsToss mo = Pon<playCoinsToss>(typeof(AudioSource));
		mo.sonido = Clip("monedas");
		puertaAbiertaCerrada pac = Pon<puertaAbiertaCerrada>();
		pruebaOffset po = Pon<pruebaOffset>();
		po.fps = 3;
		po.lsTexturas.AddRange(new[] { Tex("f0"), Tex("f1"), Tex("f2") });
		// Along this path, chan plays on both entries at x = 5 and viento only on the first entry
		// at x = 10. Entering x = 15 activates the trigger at 20, which in turn enables the one at
		// 25 and ends up disabled itself.
		foreach (int x in new[] { 5, 0, 5, 10, 0, 10, 15, 20, 25, 0 }) Ir(p, x);
		Assert.Equal(2, Count("sound chan"));
		Assert.Equal(1, Count("sound viento"));
		Assert.True(tres.collider.enabled && !dos.collider.enabled);
		// Two CoinSound messages give a single coin sound.
		mo.SendMessage("CoinSound");
		mo.SendMessage("CoinSound");
		Assert.Equal(1, Count("sound monedas"));
		pac.SendMessage("Abre");
		Assert.True(pac.abierta);
		// pruebaOffset has drawn each of its three frames during the walk.
		Assert.True(Logged("draw f1") && Logged("draw f2") && Logged("draw f0"));
		// With button Accion_2 and keys A and E down, OK! is printed, and Escape quits.
		Engine.buttons.Add("Accion_2");
		Press(KeyCode.A, KeyCode.E);
		Press(KeyCode.Escape);
		Assert.True(Logged("print OK!") && Logged("quit"));
		Assert.False(Errores());
	}
}
