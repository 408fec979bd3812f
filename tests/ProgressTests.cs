/*
 * Follows progress between scenes: the loading screen, the intro movies, the floor exits that
 * write the save, the save itself, and the ending with its clock and link buttons. Engine.scenes
 * maps a level name to a builder that runs when Level loads it, which is how the exit tests plant
 * a player, a gameManager and an exit on each floor. The jugador field is shared: Planta sets it,
 * and Sale moves it into the exit trigger at z = 5. Results come from the engine log, LoadSave
 * readings and the static fields of gameManager, LoadingScreen and timerHandler.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ProgressTests : Escena
{
	CharacterMovement jugador;

	void Planta()
	{
		jugador = Jugador();
		// The gameManager is linked to the planted player.
		Obj("gameManager", typeof(gameManager)).GetComponent<gameManager>().player = jugador.gameObject;
	}

	static GameObject Salida(System.Type script)
	{
		// The exit trigger is placed where Sale puts the player, and the script type decides which
		// floor's exit it is.
		GameObject t = Obj("exit", typeof(BoxCollider), typeof(AudioSource), script);
		t.collider.isTrigger = true;
		t.transform.position = new Vector3(0, 0, 5);
		return t;
	}

	/// <summary>
	/// The 0.1 s run lets the trigger enter happen.
	/// </summary>
	void Sale() { jugador.transform.position = new Vector3(0, 0, 5); Run(0.1f); }

	static demoEnding Final()
	{
		// The ending script sits on a camera named Main Camera. The two link buttons are 10 ahead,
		// one at x = 0 and one at x = 3.
		demoEnding d = Obj("Main Camera", typeof(Camera), typeof(AudioSource), typeof(demoEnding)).GetComponent<demoEnding>();
		d.pantalla = Obj("pantalla", typeof(Renderer));
		d.movTexture = new MovieTexture("ending_movie", 5);
		d.imagen = Tex("ending_imagen");
		d.pzl_indice = Tex("pzl_indice");
		d.pzl_none = Tex("pzl_none");
		d.lluvia = Clip("lluvia");
		Obj("btn_facebook", typeof(BoxCollider)).transform.position = new Vector3(0, 0, 10);
		Obj("btn_reddit", typeof(BoxCollider)).transform.position = new Vector3(3, 0, 10);
		// The link test shows this pointer position lies on the first button.
		Engine.mouse = new Vector3(960, 540, 0);
		return d;
	}

	[Fact]
	public void LoadingDrawsItsFramesThenLoadsItsLevelOnce()
	{
		LoadingScreen.a_cargar = "Piso_pb";
		LoadingScreen l = Obj("loading", typeof(LoadingScreen)).GetComponent<LoadingScreen>();
		// One frame per second over three frames. The draws come as carga_1, carga_2, carga_0, so
		// drawing starts at index 1 and wraps.
		l.fps = 1;
		l.lsTexturas.AddRange(new[] { Tex("carga_0"), Tex("carga_1"), Tex("carga_2") });
		Run(1);
		Assert.Equal(new[] { "draw carga_1", "draw carga_2", "draw carga_0" }, Engine.log.Distinct());
		// The level is not loaded by 29.5 s and is loaded exactly once by 31.5 s.
		Run(28.5f);
		Assert.False(Logged("load Piso_pb"));
		// Kept, so that a second start of the load would show.
		Object.DontDestroyOnLoad(l.gameObject);
		Run(2);
		Assert.Equal(1, Count("load Piso_pb"));
	}

	[Fact]
	public void IntroZeroesIqSavesLevel3AndEscapeLoadsTheLift()
	{
		// The save holds level 4 and IQ 2500 with no photos, while the live photo list holds 2.
		LoadSave.SaveData(4, 2500, new List<int>());
		gameManager.IQ = 2500;
		gameManager.lsFotos.Add(2);
		demoIntro d = Obj("intro", typeof(demoIntro)).GetComponent<demoIntro>();
		d.pantalla = Obj("pantalla", typeof(Renderer));
		d.movTexture = new MovieTexture("intro_movie", 126);
		Run(1);
		// The intro resets IQ and writes level 3 with IQ 0 and the live photos {2}.
		Assert.Equal(0, gameManager.IQ);
		Assert.Equal(3, LoadSave.LoadLevel());
		Assert.Equal(0, LoadSave.LoadIQ());
		Assert.Equal(new List<int> { 2 }, LoadSave.LoadPolaroids());
		Assert.True(d.movTexture.isPlaying);
		Assert.Same(d.movTexture, d.pantalla.renderer.material.mainTexture);
		Assert.False(Logged("load Loading"));
		// Escape skips ahead to the lift scene.
		Press(KeyCode.Escape);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Escena_QTE", LoadingScreen.a_cargar);
	}

	[Fact]
	public void LiftIntroDrawsItsMovieThenLoadsTheBasement()
	{
		ascensorIntro a = Obj("intro", typeof(ascensorIntro)).GetComponent<ascensorIntro>();
		a.movTexture = new MovieTexture("intro_ascensor", 10);
		// The countdown runs at 0.85: the movie is drawn for 10/0.85 s, the load comes 2/0.85 s later.
		Run(11.5f);
		// At 11.5 s, before 10/0.85 ≈ 11.76 s, the movie is still the last thing drawn. From 12 s
		// to 13.8 s no further draws come. The load, due near 11.76 + 2/0.85 ≈ 14.1 s, has
		// happened by 14.3 s.
		Assert.Equal("draw intro_ascensor", Engine.log.Last());
		Run(0.5f);
		int draws = Count("draw intro_ascensor");
		Run(1.8f);
		Assert.Equal(draws, Count("draw intro_ascensor"));
		Assert.False(Logged("load Loading"));
		Run(0.5f);
		Assert.Equal(1, Count("load Loading"));
		Assert.Equal("Piso_basement", LoadingScreen.a_cargar);
	}

	[Fact]
	public void IntrosEndOnTheirOwnOrOnEscape()
	{
		demoIntro d = Obj("intro", typeof(demoIntro)).GetComponent<demoIntro>();
		d.pantalla = Obj("pantalla", typeof(Renderer));
		d.movTexture = new MovieTexture("intro_movie", 126);
		// The 126 s intro has not loaded at 125.5 s and has loaded by 126.5 s.
		Run(125.5f);
		Assert.False(Logged("load Loading"));
		Run(1);
		Assert.Equal("Escena_QTE", LoadingScreen.a_cargar);
		Assert.Equal(1, Count("load Loading"));
		// A lift intro added afterwards ends as soon as Escape is pressed, 1 s in.
		Obj("intro", typeof(ascensorIntro)).GetComponent<ascensorIntro>().movTexture = new MovieTexture("intro_ascensor", 10);
		Run(1);
		Press(KeyCode.Escape);
		Assert.Equal(2, Count("load Loading"));
		Assert.Equal("Piso_basement", LoadingScreen.a_cargar);
	}

	[Fact]
	public void ExitsSaveTheProgressThatTheNextFloorStartsFrom()
	{
		// Each floor builds a player, a gameManager and its own exit when it loads.
		Engine.scenes["Piso_basement"] = () => { Planta(); Salida(typeof(exitHandler)); };
		Engine.scenes["Piso_pb"] = () => { Planta(); Salida(typeof(exitPB)); };
		Level("Piso_basement");
		Run(0.1f);
		// Leaving the basement needs the lantern, and the IQ and photos set here are what the exit
		// saves.
		gameManager.linterna = true;
		gameManager.IQ = 2800;
		gameManager.lsFotos.Add(1);
		Sale();
		// The basement exit saves level 5 and sends the Loading screen on to Piso_pb.
		Assert.Equal(5, LoadSave.LoadLevel());
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Piso_pb", LoadingScreen.a_cargar);
		// Live state is wiped so that the values seen after loading can only come from the save.
		gameManager.IQ = 0;
		gameManager.lsFotos.Clear();
		Level("Piso_pb");
		Run(0.1f);
		Assert.Equal(2800, gameManager.IQ);
		Assert.Equal(new List<int> { 1 }, gameManager.lsFotos);
		// The hand animation plays on the ground floor, unlike at the basement start.
		Assert.True(jugador.hand.animation.isPlaying);
		gameManager.lsFotos.Add(3);
		Sale();
		// The ground floor exit saves level 10 with the current photos and goes to Condensado.
		Assert.Equal(10, LoadSave.LoadLevel());
		Assert.Equal(new List<int> { 1, 3 }, LoadSave.LoadPolaroids());
		Assert.Equal(2, Count("load Loading"));
		Assert.Equal("Condensado", LoadingScreen.a_cargar);
	}

	[Fact]
	public void SaveComesBackWholeAndNoSaveReadsAsNothing()
	{
		// With nothing saved, every reading is 0 or empty.
		Assert.Equal(0, LoadSave.LoadLevel());
		Assert.Equal(0, LoadSave.LoadIQ());
		Assert.Empty(LoadSave.LoadPolaroids());
		Assert.True(LoadSave.SaveData(5, 2750, new List<int> { 1, 3 }));
		Assert.Equal(5, LoadSave.LoadLevel());
		Assert.Equal(2750, LoadSave.LoadIQ());
		Assert.Equal(new List<int> { 1, 3 }, LoadSave.LoadPolaroids());
		// A second save replaces the first, photos included.
		Assert.True(LoadSave.SaveData(10, 2600, new List<int>()));
		Assert.Equal(10, LoadSave.LoadLevel());
		Assert.Empty(LoadSave.LoadPolaroids());
	}

	[Fact]
	public void BasementStartsWithoutFlashlightOrSaveAndItsExitOnlyHints()
	{
		// Here the scene builds only the exit, and the player is planted after the level loads.
		Engine.scenes["Piso_basement"] = () => Salida(typeof(exitHandler)).GetComponent<exitHandler>().pickupFlashlight = Clip("pickup_flashlight");
		Level("Piso_basement");
		Planta();
		Run(0.1f);
		// The basement starts with IQ 3000, no photos and no lantern.
		Assert.Equal(3000, gameManager.IQ);
		Assert.Empty(gameManager.lsFotos);
		Assert.False(gameManager.linterna);
		Assert.False(jugador.hand.animation.isPlaying);
		Sale();
		// Without the lantern, the exit only plays its hint once and neither loads nor saves.
		Assert.Equal(1, Count("sound pickup_flashlight"));
		Assert.False(Logged("load Loading"));
		Assert.Equal(0, LoadSave.LoadLevel());
	}

	[Fact]
	public void EndingFadesInThenShowsTheMovieAndTheClockStopsThere()
	{
		demoEnding fin = null;
		Engine.scenes["Demo_Ending"] = () => fin = Final();
		// The timer object is made before any level, so it is expected to carry across them.
		Obj("timer", typeof(timerHandler));
		Level("Piso_basement");
		// The run spends 10.5 s in the basement and 20 s on the ground floor, 30.5 s in all, later
		// drawn as 00:00:30. No clock label is drawn on the floors.
		Run(10.5f);
		Level("Piso_pb");
		Run(20);
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("label"));
		Level("Demo_Ending");
		Run(1.5f);
		// 1.5 s into the fade-in, the GUI alpha is between 0.4 and 0.5.
		Assert.InRange(GUI.color.a, 0.4f, 0.5f);
		Assert.Contains("draw ending_imagen", Engine.log);
		Assert.Contains("draw pzl_indice", Engine.log);
		Assert.Contains("label 00:00:30", Engine.log);
		Run(3);
		// Escape 4.5 s in starts the fade-out. The rain sound comes between 7.5 s and 8 s, with
		// the movie on the screen, and the menu load between 12.5 s and 13.5 s.
		Press(KeyCode.Escape);
		Run(3);
		Assert.False(Logged("sound lluvia"));
		Run(0.5f);
		Assert.True(Logged("sound lluvia"));
		Assert.True(fin.movTexture.isPlaying);
		Assert.True(fin.pantalla.renderer.enabled);
		Run(4.5f);
		Assert.False(Logged("load Loading"));
		Run(1);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Menu", LoadingScreen.a_cargar);
		// The clock still reads the 30.5 s from the floors, so time in the ending is not counted.
		Assert.InRange(timerHandler.timer, 30.4f, 30.6f);
	}

	[Fact]
	public void ButtonsOpenTheirLinksAndEscapeFadesOutFromWhereTheFadeIs()
	{
		Final();
		Run(1);
		// The pointer at (960, 540) hits only the first link button. (1240, 540) reaches the
		// button at x = 3, and (200, 900) hits neither, leaving the idle pointer.
		Press(KeyCode.Mouse0);
		Assert.Equal(new[] { "url https://www.facebook.com/ExampleGame" }, Engine.log.Where(e => e.StartsWith("url")));
		Engine.mouse = new Vector3(1240, 540, 0);
		Press(KeyCode.Mouse0);
		Assert.True(Logged("url http://www.reddit.com/r/ExampleGame"));
		Engine.mouse = new Vector3(200, 900, 0);
		Press(KeyCode.Mouse0);
		Assert.Equal(2, Engine.log.Count(e => e.StartsWith("url")));
		Assert.Equal("draw pzl_none", Engine.log.Last());
		// Escape here comes 1 s into the fade-in, and the rain follows 1 to 1.5 s later. That is
		// sooner than the 3 to 3.5 s after a full fade-in, since the fade-out starts from the
		// current alpha.
		Press(KeyCode.Escape);
		Run(1);
		Assert.False(Logged("sound lluvia"));
		Run(0.5f);
		Assert.True(Logged("sound lluvia"));
	}

	[Fact]
	public void ClockPastADayKeepsCountingHours()
	{
		Level("Demo_Ending");
		Obj("timer", typeof(timerHandler));
		// 90000 s is 25 hours, shown as 25 rather than wrapping back to 01.
		timerHandler.timer = 90000;
		Engine.Step(dt);
		Assert.Equal("label 25:00:00", Engine.log.Last());
	}
}
