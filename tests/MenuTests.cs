/*
 * Drives three menu behaviours and the continue component through keyboard and pointer input.
 * Results are read from the engine log, with entries such as "draw new_game", "sound change" and
 * "load Loading", and from static state such as LoadingScreen.a_cargar and gameManager.lsFotos.
 * Menu<T> builds each menu. Btn and Apunta place buttons and aim the pointer at them, and Opcion
 * and Ultimo read back what was drawn last. The log is not reset inside a test, so tests that
 * build several menus check totals across all of them. The continue paths read whatever
 * LoadSave.SaveData wrote earlier in the same test.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Escena
{
	// The menu with a camera at the origin looking +z; each texture and clip is named after its field.
	static T Menu<T>() where T : MonoBehaviour
	{
		// The audio source and camera sit on the menu's own object beside T. Every public
		// Texture2D or AudioClip field of T then gets an asset named after the field, so drawing a
		// field's texture logs that field's name.
		T m = Obj("menu", typeof(AudioSource), typeof(Camera), typeof(T)).GetComponent<T>();
		foreach (FieldInfo f in typeof(T).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(m, Tex(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(m, Clip(f.Name));
		// Type.GetField returns null for a missing field, so T must declare public pantalla and
		// movTexture fields or this throws a NullReferenceException.
		typeof(T).GetField("pantalla").SetValue(m, Obj("pantalla", typeof(Renderer)));
		typeof(T).GetField("movTexture").SetValue(m, new MovieTexture("movTexture", 10));
		return m;
	}

	// A button 10 ahead of the camera at height y, and the pointer on it.
	static void Btn(string name, float y) { Obj(name, typeof(BoxCollider)).transform.position = new Vector3(0, y, 10); }
	/// <summary>
	/// Maps a height on the button plane to a pointer position with x fixed at 960. For example, y
	/// = 2 gives 540 × (1 + 2 / 5.7735) ≈ 727, y = 0 gives 540, and y = -4 gives about 166.
	/// </summary>
	static void Apunta(float y) { Engine.mouse = new Vector3(960, 540 * (1 + y / 5.7735f), 0); }
	/// <summary>
	/// Returns the last logged menu option, meaning the entry ending in "_game", which is the
	/// highlighted one. It returns null when no option has been drawn.
	/// </summary>
	static string Opcion() { return Engine.log.FindLast(e => e.EndsWith("_game")); }
	/// <summary>
	/// Throws if the log is empty.
	/// </summary>
	static string Ultimo() { return Engine.log[Engine.log.Count - 1]; }

	/// <summary>
	/// Builds a fresh keyboard menu, moves abajo entries down and confirms. Elige(1) picks
	/// continue_game, the entry one below new_game.
	/// </summary>
	static void Elige(int abajo)
	{
		Menu<menuManager>();
		for (int i = 0; i < abajo; i++) Press(KeyCode.DownArrow);
		Press(KeyCode.Return);
	}

	// The flash sound, then Loading once for Demo_Intro about 2.5 s later.
	static void NuevoTrasElFlash()
	{
		Assert.True(Logged("sound polaroid_shot"));
		Run(2.2f);
		Assert.False(Logged("load Loading"));
		Run(0.4f);
		Assert.Equal(1, Count("load Loading"));
		Assert.Equal("Demo_Intro", LoadingScreen.a_cargar);
	}

	[Fact]
	public void KeyboardMenuStartsANewGameAfterTheFlash()
	{
		Menu<menuManager>();
		Press(KeyCode.DownArrow);
		Assert.Equal("draw continue_game", Opcion());
		// One change sound per move.
		Assert.Equal(1, Count("sound change"));
		Press(KeyCode.UpArrow);
		Assert.Equal("draw new_game", Opcion());
		Press(KeyCode.Return);
		NuevoTrasElFlash();
	}

	[Fact]
	public void KeyboardMenuStopsAtItsEndsAndQuits()
	{
		Menu<menuManager>();
		Press(KeyCode.UpArrow);
		Assert.Equal("draw new_game", Opcion());
		for (int i = 0; i < 3; i++) Press(KeyCode.DownArrow);
		Assert.Equal("draw quit_game", Opcion());
		// There are four change sounds for four presses, because the Up press at the top still
		// sounds even though the selection stays on new_game.
		Assert.Equal(4, Count("sound change"));
		Press(KeyCode.Return);
		// 2.6 s covers the same delay the new-game path needs before acting. Quitting loads
		// nothing.
		Run(2.6f);
		Assert.True(Logged("quit"));
		Assert.False(Logged("load Loading"));
	}

	[Fact]
	public void KeyboardContinueLoadsTheSavedFloorAndPhotos()
	{
		Elige(1);
		// With no save, continue acts like a new game and leaves no photos.
		Run(2.6f);
		Assert.Equal("Demo_Intro", LoadingScreen.a_cargar);
		Assert.Empty(gameManager.lsFotos);
		// A saved level 4 continues in the basement and level 5 on the ground floor. The saved
		// photo list {2, nivel} comes back unchanged.
		foreach (var (nivel, piso) in new[] { (4, "Piso_basement"), (5, "Piso_pb") })
		{
			LoadSave.SaveData(nivel, 100, new List<int> { 2, nivel });
			Elige(1);
			Run(2.6f);
			Assert.Equal(piso, LoadingScreen.a_cargar);
			Assert.Equal(new List<int> { 2, nivel }, gameManager.lsFotos);
		}
		// The log runs on across the three menus, so this counts one load per choice.
		Assert.Equal(3, Count("load Loading"));
	}

	[Fact]
	public void MouseMenuHoverSelectsAndAClickStartsANewGame()
	{
		Menu<menuManagerDemo>();
		Btn("btn_new", 0);
		Btn("btn_exit", 2);
		// Hovering alone, with one step and no click, moves the highlight to the exit button's
		// option.
		Apunta(2);
		Engine.Step(dt);
		Assert.Equal("draw quit_game", Opcion());
		Apunta(0);
		Press(KeyCode.Mouse0);
		Assert.Equal("draw new_game", Opcion());
		NuevoTrasElFlash();
	}

	[Fact]
	public void MousePointerLinksAndExit()
	{
		Menu<menuManagerDemo>();
		Btn("btn_facebook", -2);
		Btn("btn_reddit", 2);
		Btn("btn_exit", 0);
		// pared is a collider but not a button, so pointing at it keeps the idle pointer.
		Btn("pared", -4);
		Engine.Step(dt);
		Assert.Equal("draw pzl_none", Ultimo());
		Apunta(-4);
		Engine.Step(dt);
		Assert.Equal("draw pzl_none", Ultimo());
		Apunta(-2);
		Press(KeyCode.Mouse0);
		// The pointer over a link button switches to pzl_indice.
		Assert.Equal("draw pzl_indice", Ultimo());
		Apunta(2);
		Press(KeyCode.Mouse0);
		Assert.True(Logged("url https://www.facebook.com/ExampleGamePage"));
		Assert.True(Logged("url http://www.reddit.com/r/ExampleGamePage"));
		// Link clicks open their URLs without changing the highlighted option, and 3 s later
		// nothing has quit.
		Assert.Equal("draw new_game", Opcion());
		Run(3);
		Assert.False(Logged("quit"));
		Apunta(0);
		Press(KeyCode.Mouse0);
		Run(2.6f);
		Assert.True(Logged("quit"));
		Assert.False(Logged("load Loading"));
		// No pointer once the choice is made.
		Assert.Equal("draw quit_game", Ultimo());
	}

	[Fact]
	public void StartButtonShowsControlsThenAKeyStartsTheLift()
	{
		// Leftover progress that starting the lift must clear.
		gameManager.puzzleBasementResuelto = true;
		puzzleHandler.lsSwitches.Add(1);
		gameManager.lsInventario.Add(new ElementoInventario());
		Menu<lookandfeelmenu>();
		Btn("btn_start", 0);
		Apunta(0);
		Engine.Step(dt);
		Assert.True(Logged("draw start_over"));
		// The click shows the controls screen but does not load yet; loading waits for the Return
		// below.
		Press(KeyCode.Mouse0);
		Assert.True(Logged("sound polaroid_shot"));
		Assert.True(Logged("draw controles"));
		Assert.False(Logged("load Loading"));
		Press(KeyCode.Return);
		Assert.Equal(1, Count("load Loading"));
		Assert.Equal("Escena_QTE", LoadingScreen.a_cargar);
		Assert.False(gameManager.puzzleBasementResuelto);
		Assert.Empty(puzzleHandler.lsSwitches);
		Assert.Empty(gameManager.lsInventario);
	}

	[Fact]
	public void StartMenuIgnoresClicksOffTheButtonAndEscapeQuits()
	{
		Menu<lookandfeelmenu>();
		Btn("btn_start", 0);
		// Apunta is not called, so this click is expected to miss btn_start. The Return then does
		// nothing, because the controls screen never opened.
		Press(KeyCode.Mouse0);
		Press(KeyCode.Return);
		Assert.False(Logged("draw start_over"));
		Assert.False(Logged("draw controles"));
		Assert.False(Logged("load Loading"));
		Assert.False(Logged("quit"));
		Press(KeyCode.Escape);
		Assert.Equal(1, Count("quit"));
	}

	static void Continuar()
	{
		// SendMessage calls the component's Continuar method at once, and the step that follows is
		// expected to have switched to the Loading level.
		Obj("continuar", typeof(NewContinueGame)).SendMessage("Continuar");
		Engine.Step(dt);
		Assert.Equal("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void ContinueLoadsThePhotosAndTheGroundFloor()
	{
		LoadSave.SaveData(1, 100, new List<int> { 1, 4 });
		Continuar();
		Assert.Equal(new List<int> { 1, 4 }, gameManager.lsFotos);
		Assert.Equal("Piso_pb", LoadingScreen.a_cargar);
	}

	[Fact]
	public void ContinueGoesToTheBasementForLevelZeroUnknownOrNoSave()
	{
		// A stale photo shows that every path here clears the photo list.
		gameManager.lsFotos.Add(3);
		// -1: no save at all.
		foreach (int nivel in new[] { -1, 0, 7 })
		{
			// -1 writes nothing, so the first pass reads with no save; 0 and 7 are saved levels
			// that have no floor of their own.
			if (nivel >= 0) LoadSave.SaveData(nivel, 0, new List<int>());
			// Cleared so that each pass checks the value its own Continuar set.
			LoadingScreen.a_cargar = null;
			Continuar();
			Assert.Empty(gameManager.lsFotos);
			Assert.Equal("Piso_basement", LoadingScreen.a_cargar);
		}
	}
}
