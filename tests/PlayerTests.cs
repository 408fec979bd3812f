/*
 * Exercises the first-person player: movement speeds, stamina, mouse look, footsteps, the lantern,
 * item and photo pickup through E triggers, the photo album, and pausing. Jugador creates the
 * player. Trigger wires an ElementoHandler to that player and to a model it must see, Manager adds
 * a gameManager linked to the player, and Album fills an albumHandler with five pages. Speed
 * measures movement over one step, so it also advances the scene by that step. Results come from
 * the engine log, static gameManager flags and lists, and the player's components.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PlayerTests : Escena
{
	/// <summary>
	/// The notice shown when the key is picked up, matched word for word.
	/// </summary>
	const string Llave = "label YOU'VE PICKED UP AN OLD RUSTY KEY";

	static float Speed(CharacterMovement cm)
	{
		// Distance moved along z in one step, divided by dt, so a move of 200 × dt reads as 200.
		float z = cm.transform.position.z;
		Engine.Step(dt);
		return (cm.transform.position.z - z) / dt;
	}

	// An E trigger on the player, for a model in front of the main camera (or behind it with z < 0).
	static ElementoHandler Trigger(string name, CharacterMovement cm, string model, float z = 5)
	{
		// The model is what the handler checks for visibility: at z = 5 it is ahead of the camera,
		// and at z = -5 it is behind it.
		GameObject m = Obj(model, typeof(Renderer));
		m.transform.position = new Vector3(0, 1, z);
		// Only the name and model differ between the tests' triggers. Names starting t_, u_ and f_
		// lead to take, use and photo behaviour in the tests below.
		ElementoHandler h = Obj(name, typeof(BoxCollider), typeof(ElementoHandler)).GetComponent<ElementoHandler>();
		h.collider.isTrigger = true;
		h.player = cm.gameObject;
		h.visibility_object = m;
		h.tomar_elemento_graph = Tex("tomar");
		h.usar_elemento_graph = Tex("usar");
		// The icon name follows the model, so picking up "key" logs "draw icono_key".
		h.t_elemento_icono = Tex("icono_" + model);
		return h;
	}

	static gameManager Manager(string level, out CharacterMovement cm)
	{
		Level(level);
		cm = Jugador();
		gameManager gm = Obj("gameManager", typeof(gameManager)).GetComponent<gameManager>();
		gm.player = cm.gameObject;
		gm.pause_text = Tex("pause_text");
		// One step so that the gameManager's start-up runs before the test acts.
		Engine.Step(dt);
		return gm;
	}

	static albumHandler Album()
	{
		albumHandler al = Obj("album", typeof(AudioSource), typeof(albumHandler)).GetComponent<albumHandler>();
		// Five photos and captions, so that page n draws foto_n.
		for (int i = 1; i <= 5; i++) { al.lsTexturaFotos.Add(Tex("foto_" + i)); al.lsTextosFotos.Add(Tex("texto_" + i)); }
		al.right_arrow = Tex("der");
		al.left_arrow = Tex("izq");
		al.turnpage = Clip("turnpage");
		al.pzl_indice = Tex("pzl_indice");
		return al;
	}

	[Fact]
	public void WalksRunsCrouchesAndZooms()
	{
		CharacterMovement cm = Jugador();
		// Held keys stay in Engine.keys until removed, and the half-second run lets the speed
		// settle before it is measured.
		Engine.keys.Add(KeyCode.W);
		Run(0.5f);
		// Expected speeds are 200 for walking, 400 for running with Shift, and 100 for crouching
		// with C.
		Assert.Equal(200, Speed(cm), 1);
		Engine.keys.Add(KeyCode.LeftShift);
		Run(0.5f);
		Assert.Equal(400, Speed(cm), 1);
		Assert.True(cm.is_running);
		Engine.keys.Remove(KeyCode.LeftShift);
		// C crouches and Mouse2 zooms. After 2 s the height scale is 0.4 and the field of view is
		// near 30; 1 s after release they are back to 0.65 and about 61.
		Engine.keys.UnionWith(new[] { KeyCode.C, KeyCode.Mouse2 });
		Run(2);
		Assert.Equal(100, Speed(cm), 1);
		Assert.Equal(0.4f, cm.transform.localScale.y, 2);
		Assert.InRange(cm.camPlayerView.fieldOfView, 28, 31);
		Engine.keys.Clear();
		Run(1);
		Assert.Equal(0.65f, cm.transform.localScale.y, 2);
		Assert.InRange(cm.camPlayerView.fieldOfView, 60, 62);
		// With the motor not controllable, holding W gives no movement.
		cm.GetComponent<CharacterMotor>().SetControllable(false);
		Engine.keys.Add(KeyCode.W);
		Assert.Equal(0, Speed(cm));
	}

	[Fact]
	public void RunLastsUntilStaminaEndsThenRecoversPantingBeforeRunningAgain()
	{
		CharacterMovement cm = Jugador();
		Engine.keys.UnionWith(new[] { KeyCode.W, KeyCode.LeftShift });
		// Running lasts at least 6.4 s, with the panting sound already started, and ends before 7
		// s.
		Run(6.4f);
		Assert.True(cm.is_running);
		Assert.True(Logged("sound jadea"));
		Assert.False(Logged("sound jadea_fin"));
		Run(0.6f);
		// While recovering, Shift is ignored and the speed is the walking 200. Within 5 more
		// seconds the end-of-panting sound plays and running comes back.
		Assert.True(cm.is_recovering);
		Assert.Equal(200, Speed(cm), 1);
		Run(5);
		Assert.True(Logged("sound jadea_fin"));
		Assert.False(cm.is_recovering);
		Assert.Equal(400, Speed(cm), 1);
	}

	[Fact]
	public void MouseTurnsAndTiltsWithinRangesUntilFrozen()
	{
		CharacterMovement cm = Jugador();
		Transform p = cm.transform, cam = cm.camPlayerView.transform;
		Run(1);
		// The expected angles fit two degrees of yaw per unit of pointer x, so 10 units give 20
		// degrees. A y of 100 tilts the camera up to 300, which is -60 degrees.
		Engine.mouse = new Vector3(10, 100, 0);
		Engine.Step(dt);
		Assert.Equal(20, p.rotation.eulerAngles.y, 1);
		Assert.Equal(20, cam.rotation.eulerAngles.y, 1);
		Assert.Equal(300, cam.rotation.eulerAngles.x, 1);
		// While frozen, pointer moves do not turn the player, and the camera pitch returns to 0.
		cm.FreezeJugador();
		Engine.mouse = new Vector3(30, 0, 0);
		Engine.Step(dt);
		Assert.Equal(20, p.rotation.eulerAngles.y, 1);
		Assert.Equal(0, cam.rotation.eulerAngles.x, 1);
		cm.UnFreezeJugador();
		// After unfreezing, x goes from 30 to 10, a change of -20, so the yaw drops by 40 to 340.
		// A y of -100 tilts the camera down to 45 degrees.
		Engine.mouse = new Vector3(10, -100, 0);
		Engine.Step(dt);
		Assert.Equal(340, p.rotation.eulerAngles.y, 1);
		Assert.Equal(45, cam.rotation.eulerAngles.x, 1);
		// Tilted down, W still walks on the ground.
		float y = p.position.y;
		Engine.keys.Add(KeyCode.W);
		// At 200 per second, 0.3 s is about 60 units, mostly along z at a heading of 340 degrees,
		// which is why z passes 30 below.
		Run(0.3f);
		Assert.Equal(y, p.position.y, 1);
		// The camera and the foot go along.
		Assert.True(p.position.z > 30 && cam.position.z > 30 && cm.pies.transform.position.z > 30);
	}

	[Fact]
	public void FootStepsOnFloorTriggersWithTheirSoundUntilFrozen()
	{
		CharacterMovement cm = Jugador();
		Transform pie = cm.pies.transform;
		// The foot needs a collider and a rigidbody for the floor trigger to register it.
		cm.pies.AddComponent<BoxCollider>();
		cm.pies.AddComponent<Rigidbody>();
		// The floor trigger is named piso_cemento, and the step sound played on it is
		// paso_cemento, once in the first half second.
		GameObject piso = Obj("piso_cemento", typeof(BoxCollider));
		piso.collider.isTrigger = true;
		piso.transform.position = new Vector3(0, -1.2f, 0);
		piso.transform.localScale = new Vector3(10, 1, 1000);
		Engine.keys.Add(KeyCode.W);
		Run(0.5f);
		Assert.Equal(1, Count("sound paso_cemento"));
		float y = pie.position.y;
		Run(0.3f);
		// The foot bobs while walking, rising over the next 0.3 s, and stays still once the player
		// is frozen.
		Assert.True(pie.position.y > y);
		cm.FreezeJugador();
		y = pie.position.y;
		Run(0.3f);
		Assert.Equal(y, pie.position.y);
		// FootMazeFix is expected to move a height of 20 to 23 and a height of 30 to 27, in one
		// step each.
		Transform maze = Obj("pie_maze", typeof(FootMazeFix)).transform;
		maze.position = new Vector3(0, 20, 0);
		Engine.Step(dt);
		Assert.Equal(23, maze.position.y, 3);
		maze.position = new Vector3(0, 30, 0);
		Engine.Step(dt);
		Assert.Equal(27, maze.position.y, 3);
	}

	[Fact]
	public void LanternPickupUnlocksFWhichRaisesAndLowersIt()
	{
		Level("Piso_basement");
		CharacterMovement cm = Jugador();
		// The pickup also removes the object handed to disableGameObject, here the lantern's
		// light.
		Trigger("t_trigger_lantern", cm, "lantern_2").gameObject.AddComponent<disableGameObject>().to_disable = Obj("lantern_luz");
		Engine.Step(dt);
		// F does nothing before the lantern is held.
		Press(KeyCode.F);
		Assert.False(Logged("sound onoff"));
		Press(KeyCode.E);
		// The lantern sets a flag instead of entering the inventory.
		Assert.True(gameManager.linterna);
		Assert.True(Logged("sound speech_3"));
		Assert.Null(GameObject.Find("lantern_2"));
		Assert.Null(GameObject.Find("lantern_luz"));
		Assert.Empty(gameManager.lsInventario);
		Press(KeyCode.F);
		Assert.Equal(1, Count("sound onoff"));
		// Raising takes time: right after F the light is still off, and 1 s later it is on.
		Assert.False(cm.linterna.enabled);
		Run(1);
		Assert.True(cm.linterna.enabled);
		Press(KeyCode.F);
		// Lowering turns the light off within a step, with a second onoff sound.
		Engine.Step(dt);
		Assert.Equal(2, Count("sound onoff"));
		Assert.False(cm.linterna.enabled);
	}

	[Fact]
	public void OutsideBasementLightStartsRaisedSilentlyAndCrouchingLowersIt()
	{
		Manager("Piso_pb", out CharacterMovement cm);
		// On the ground floor the lantern starts raised, with no onoff sound.
		Run(1.2f);
		Assert.True(cm.linterna.enabled);
		Assert.False(Logged("sound onoff"));
		Engine.keys.Add(KeyCode.C);
		Run(0.1f);
		// Crouching lowers the light. F while crouched makes the sound but leaves the light off,
		// and after standing up F raises it again.
		Assert.False(cm.linterna.enabled);
		Press(KeyCode.F);
		Run(1.2f);
		Assert.Equal(1, Count("sound onoff"));
		Assert.False(cm.linterna.enabled);
		Engine.keys.Clear();
		Press(KeyCode.F);
		Run(1.2f);
		Assert.Equal(2, Count("sound onoff"));
		Assert.True(cm.linterna.enabled);
	}

	[Fact]
	public void EPicksUpAVisibleKeyWithNoticeIconAndSpeech()
	{
		CharacterMovement cm = Jugador();
		Trigger("t_trigger_llave", cm, "key");
		// A short run puts the player inside the trigger, and the take prompt shows because the
		// key is in view.
		Run(0.1f);
		Assert.True(Logged("draw tomar"));
		Press(KeyCode.E);
		// A second E with nothing left to take must log no error and add nothing.
		Press(KeyCode.E);
		Assert.Equal("Llave vieja", Assert.Single(gameManager.lsInventario).Descripcion);
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("error"));
		Assert.Null(GameObject.Find("key"));
		Assert.Null(GameObject.Find("t_trigger_llave"));
		Assert.True(Logged(Llave));
		Assert.True(Logged("draw icono_key"));
		Assert.True(Logged("sound speech_4"));
		// Cleared so the checks below see only new draws. The notice is still drawn at 2.9 s while
		// the take prompt is gone, and it is no longer drawn after 3.4 s.
		Engine.log.Clear();
		Run(2.9f);
		Assert.True(Logged(Llave));
		Assert.False(Logged("draw tomar"));
		Run(0.5f);
		Engine.log.Clear();
		Engine.Step(dt);
		Assert.False(Logged(Llave));
	}

	[Fact]
	public void NothingIsTakenOutOfViewOrAfterLeavingAndUseTriggersShowTheUsePrompt()
	{
		CharacterMovement cm = Jugador();
		// The fuse model is behind the camera, so its take trigger stays silent.
		ElementoHandler fuse = Trigger("t_trigger_fuse", cm, "fuse", -5);
		// A still floor under the trigger sets nothing off.
		Obj("piso_madera", typeof(BoxCollider));
		// A use trigger 3 units behind the start, covering the spot the player steps back to.
		Trigger("u_trigger_llave", cm, "puerta").transform.position = new Vector3(0, 0, -3);
		Press(KeyCode.E);
		Assert.False(Logged("draw tomar"));
		fuse.visibility_object.transform.position = new Vector3(0, 1, 5);
		Run(0.1f);
		Assert.True(Logged("draw tomar"));
		// A step back: the fuse is still in view.
		cm.transform.position = new Vector3(0, 0, -3);
		Engine.Step(dt);
		Engine.log.Clear();
		// Stepping back leaves the take zone, so E takes nothing and only the use prompt is drawn.
		Press(KeyCode.E);
		Assert.Empty(gameManager.lsInventario);
		Assert.NotNull(GameObject.Find("fuse"));
		Assert.False(Logged("draw tomar"));
		Assert.True(Logged("draw usar"));
	}

	// Fails until CharacterMovement passes a line number with the lobotomy item's Speech message.
	[Fact]
	public void LobotomyItemPlaysASpeechLine()
	{
		CharacterMovement cm = Jugador();
		Trigger("t_trigger_lobotomy_1", cm, "lobotomy_1");
		Engine.Step(dt);
		Press(KeyCode.E);
		// The lobotomy_1 model enters the inventory as item 3.
		Assert.Equal(3, Assert.Single(gameManager.lsInventario).NroElemento);
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("error"));
		Assert.Contains(Engine.log, e => e.StartsWith("sound speech_"));
	}

	[Fact]
	public void PhotoGoesToTheAlbumWhichShowsCollectedPagesAndTurnsWithArrows()
	{
		CharacterMovement cm = Jugador();
		Trigger("f_trigger_base_1", cm, "foto_base_1");
		Album();
		Engine.Step(dt);
		// Taking the photo records number 1 and shows its icon, the album hint and speech_1.
		Press(KeyCode.E);
		Assert.Equal(new List<int> { 1 }, gameManager.lsFotos);
		Assert.True(Logged("draw icono_foto_base_1"));
		Assert.True(Logged("draw album_gui_abajo_derecha"));
		Assert.True(Logged("sound speech_1"));
		// H opens the album: the album camera is on, the cursor is unlocked, and the player cannot
		// move.
		Press(KeyCode.H);
		Assert.True(gameManager.album_iniciado);
		Assert.True(cm.camAlbum.enabled);
		Assert.False(Screen.lockCursor);
		Engine.log.Clear();
		Engine.keys.Add(KeyCode.W);
		Assert.Equal(0, Speed(cm));
		Assert.True(Logged("draw foto_1"));
		// A click on the right arrow turns the page with a sound. Page 2 shows its label but not
		// foto_2, since only photo 1 was collected.
		Engine.mouse = new Vector3(1420, 96, 0);
		Press(KeyCode.Mouse0);
		Assert.True(Logged("sound turnpage"));
		Engine.log.Clear();
		Engine.Step(dt);
		Assert.True(Logged("label 2"));
		Assert.False(Logged("draw foto_2"));
		// A click on the left arrow goes back to page 1.
		Engine.mouse = new Vector3(500, 163, 0);
		Press(KeyCode.Mouse0);
		Engine.Step(dt);
		Assert.True(Logged("draw foto_1"));
		// H again closes the album and gives movement back.
		Press(KeyCode.H);
		Assert.False(gameManager.album_iniciado);
		Assert.False(cm.camAlbum.enabled);
		Assert.True(Speed(cm) > 0);
	}

	[Fact]
	public void AlbumKeyIsIgnoredInCondensadoAndDuringAPuzzle()
	{
		Level("Condensado");
		Jugador();
		// In Condensado H never opens the album; on Piso_pb it is blocked only while a puzzle
		// runs.
		Press(KeyCode.H);
		Assert.False(gameManager.album_iniciado);
		Level("Piso_pb");
		Jugador();
		gameManager.puzzle_iniciado = true;
		Press(KeyCode.H);
		Assert.False(gameManager.album_iniciado);
		gameManager.puzzle_iniciado = false;
		Press(KeyCode.H);
		Assert.True(gameManager.album_iniciado);
	}

	[Fact]
	public void EscapePausesAndResumesAndF4WhilePausedLeavesForTheMenu()
	{
		Manager("Piso_pb", out CharacterMovement cm);
		Engine.keys.Add(KeyCode.W);
		// Escape pauses: the pause text is drawn, and holding W gives no movement.
		Press(KeyCode.Escape);
		Assert.True(gameManager.paused);
		Assert.True(Logged("draw pause_text"));
		Assert.Equal(0, Speed(cm));
		Press(KeyCode.Escape);
		Assert.False(gameManager.paused);
		Assert.True(Speed(cm) > 0);
		// F4 without a pause does nothing. While paused it loads the menu through the Loading
		// level and clears the pause.
		Press(KeyCode.F4);
		Assert.False(Logged("load Loading"));
		Press(KeyCode.Escape);
		Press(KeyCode.F4);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("Menu", LoadingScreen.a_cargar);
		Assert.False(gameManager.paused);
	}

	[Fact]
	public void NoPauseInMenuOrEndingOrDuringAPuzzleOrTheAlbum()
	{
		// Escape is ignored in these levels, during a puzzle and with the album open, so the pause
		// text is never drawn.
		foreach (string level in new[] { "Menu", "Demo_Ending" })
		{
			Manager(level, out _);
			Press(KeyCode.Escape);
			Assert.False(gameManager.paused);
		}
		Manager("Piso_pb", out _);
		gameManager.puzzle_iniciado = true;
		Press(KeyCode.Escape);
		Assert.False(gameManager.paused);
		gameManager.puzzle_iniciado = false;
		Press(KeyCode.H);
		Press(KeyCode.Escape);
		Assert.False(gameManager.paused);
		Assert.False(Logged("draw pause_text"));
	}
}
