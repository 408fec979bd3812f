/*
 * Drives the world interaction scripts in the simulated engine: doors, the exit, the chest, the
 * fuse-box puzzle, the letter puzzle and the return from the mini game. Builder methods (Puerta,
 * Salidas, Caja, Letras, PisoPB) assemble a scene and leave the player in cm and the fuse-box
 * handler in ph for the tests to inspect. Visto puts a renderer in front of the camera so
 * visibility checks pass. Click turns a world x at depth 10 into a mouse click. Assertions read
 * static state directly: the inventory, switch list and puzzle flags on gameManager and
 * puzzleHandler.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests : Escena
{
	CharacterMovement cm;
	puzzleHandler ph;
	/// <summary>
	/// The fuse-box camera is placed here. Switches are laid out relative to it, and a camera shake
	/// shows as x moving away from it.
	/// </summary>
	static readonly Vector3 caja = new Vector3(-7.46242f, 6.79006f, -34.94209f);

	// A renderer 5 ahead of the main camera, at the origin (or at x) facing +z.
	static GameObject Visto(string name, float x = 0)
	{
		GameObject g = Obj(name, typeof(Renderer));
		g.transform.position = new Vector3(x, 0, 5);
		return g;
	}

	static GameObject Trigger(string name, params System.Type[] scripts)
	{
		GameObject t = Obj(name, scripts);
		t.AddComponent<BoxCollider>().isTrigger = true;
		t.AddComponent<AudioSource>();
		return t;
	}

	/// <summary>
	/// Adds item n to the static inventory. Doors, the exit, the chest and the fuse box look items
	/// up by this number.
	/// </summary>
	static void Item(int n) { gameManager.lsInventario.Add(new ElementoInventario { NroElemento = n }); }
	/// <summary>
	/// Reports whether slot i's marker is shown in the letter puzzle.
	/// </summary>
	static bool Til(int i) { return GameObject.Find("til_" + i).renderer.enabled; }

	// Puzzle cameras face +z; a click on whatever sits at (x, 0, 10) from the camera.
	static void Click(float x)
	{
		// x = 0 hits the screen centre (960, 540), and x = 1 gives 1053.53.
		Engine.mouse = new Vector3(960 + x * 93.53f, 540, 0);
		Press(KeyCode.Mouse0);
		Engine.Step(dt);
	}

	puertas_externas Puerta(int item = 0)
	{
		cm = Jugador();
		GameObject door = Obj("puerta");
		Clips(door, 1, "abre");
		GameObject t = Trigger("d_trigger", typeof(puertas_externas));
		t.transform.parent = door.transform;
		puertas_externas pe = t.GetComponent<puertas_externas>();
		pe.mano_derecha = Obj("mano_derecha", typeof(manoDerechaHandler));
		Clips(pe.mano_derecha, 1, "abre");
		pe.player = cm.gameObject;
		pe.puerta_parte_renderer = Visto("puerta_parte");
		condensadoHandler ch = Obj("condensado", typeof(AudioSource), typeof(condensadoHandler)).GetComponent<condensadoHandler>();
		// All eight condensado triggers point at this one door trigger.
		ch.trigger_a = ch.trigger_b = ch.trigger_c = ch.trigger_d = ch.trigger_e = ch.trigger_f = ch.trigger_g = ch.trigger_h = t;
		pe.CondensadoHandler = ch.gameObject;
		pe.velocidad_normal_puerta = pe.velocidad_normal_mano = 1;
		pe.door_open = Clip("door_open");
		pe.error = Clip("error");
		pe.puerta_abre_graph = Tex("abre_puerta");
		pe.error_objeto = "LOCKED";
		// Any item number above 0 locks the door until that item is in the inventory.
		pe.requiere_objeto = item > 0;
		pe.objeto_requerido = item;
		// A short run lets the player register inside the trigger, which draws the open prompt.
		Run(0.1f);
		return pe;
	}

	[Fact]
	public void DoorOpensOnEAndFreesThePlayerLater()
	{
		puertas_externas pe = Puerta();
		Assert.True(Logged("draw abre_puerta"));
		Press(KeyCode.E);
		Assert.True(Logged("sound door_open") && pe.transform.parent.gameObject.animation.isPlaying && pe.mano_derecha.animation.isPlaying);
		// Opening disables the trigger, so the door cannot be used again straight away.
		Assert.False(pe.collider.enabled);
		MouseLook ml = cm.GetComponent<MouseLook>();
		Run(1.5f);
		// maximumX stays clamped to 1 while the door opens and goes back to 360 by 2 s.
		Assert.Equal(1, ml.maximumX);
		Run(0.5f);
		Assert.Equal(360, ml.maximumX);
	}

	[Fact]
	public void LockedDoorErrsUnlessItsItemIsHeldAndRewindCloses()
	{
		puertas_externas pe = Puerta(1);
		// Neither E with C held nor E with the door part behind the camera produces an error.
		Press(KeyCode.E, KeyCode.C);
		pe.puerta_parte_renderer.transform.position = new Vector3(0, 0, -5);
		Press(KeyCode.E);
		Assert.False(Logged("sound error"));
		pe.puerta_parte_renderer.transform.position = new Vector3(0, 0, 5);
		Engine.Step(dt);
		Press(KeyCode.E);
		Assert.True(Logged("sound error") && Logged("label LOCKED"));
		Run(3);
		Engine.log.Clear();
		Run(0.2f);
		// The LOCKED label is still shown between 3 s and 3.2 s and is gone by 3.5 s, when the
		// prompt returns.
		Assert.True(Logged("label LOCKED") && !Logged("draw abre_puerta"));
		Run(0.3f);
		Engine.log.Clear();
		Engine.Step(dt);
		Assert.True(!Logged("label LOCKED") && Logged("draw abre_puerta"));
		Item(1);
		Press(KeyCode.E);
		Assert.True(Logged("sound door_open") && !Logged("sound error"));
		Run(2);
		Animation door = pe.transform.parent.gameObject.animation;
		pe.SendMessage("RewindAnimacion");
		// RewindAnimacion plays the open clip backwards at speed -1.
		Assert.True(door.isPlaying && door["abre"].speed == -1);
		pe.collider.enabled = true;
		Run(1.1f);
		Press(KeyCode.E);
		// Once its collider is re-enabled, the door can be opened a second time at forward speed,
		// with the look limit applied again.
		Assert.True(Count("sound door_open") == 2 && door["abre"].speed == 1 && cm.GetComponent<MouseLook>().maximumX == 1);
	}

	salidasHandler Salidas()
	{
		cm = Jugador();
		salidasHandler s = Trigger("exit_trigger", typeof(salidasHandler)).GetComponent<salidasHandler>();
		// The exit needs item 3. The chest stands 30 units along x with its own visible renderer.
		s.elemento_need = 3;
		s.puerta_parte_renderer = Visto("exit_parte");
		s.puerta_salida = Obj("exit_door", typeof(BoxCollider));
		s.puerta_salida.transform.position = new Vector3(0, 0, 20);
		Clips(s.puerta_salida, 1, "abre");
		s.la_traba = Obj("traba");
		s.door_opening = Clip("door_opening");
		s.error_objeto = "LOCKED";
		s.puerta_abre_graph = Tex("abre_puerta");
		GameObject t = Trigger("t_trigger_chest", typeof(ElementoHandler), typeof(chestHandler));
		t.transform.position = new Vector3(30, 0, 0);
		ElementoHandler eh = t.GetComponent<ElementoHandler>();
		eh.player = cm.gameObject;
		eh.visibility_object = Visto("chest", 30);
		chestHandler ch = t.GetComponent<chestHandler>();
		ch.elemento_a_usar = eh.visibility_object;
		Clips(ch.elemento_a_usar, 1, "open");
		ch.error = s.error = Clip("error");
		ch.abriendo = Clip("abriendo");
		ch.error_objeto = "NO KEY";
		// The axe trigger starts disabled so the chest test can see it come on.
		Obj("t_trigger_axe", typeof(BoxCollider)).collider.enabled = false;
		Run(0.1f);
		return s;
	}

	void AlCofre()
	{
		cm.transform.position = new Vector3(30, 0, 0);
		Run(0.1f);
	}

	[Fact]
	public void ExitAndChestOpenWithTheirItems()
	{
		salidasHandler s = Salidas();
		Item(3);
		Item(4);
		Press(KeyCode.E);
		// Opening the exit destroys the latch, so Unity's == null check is true.
		Assert.True(Logged("sound door_opening") && s.puerta_salida.animation.isPlaying && s.la_traba == null);
		Run(3);
		Assert.True(s.puerta_salida.collider.enabled);
		Run(0.5f);
		// The exit door's collider turns off between 3 s and 3.5 s.
		Assert.False(s.puerta_salida.collider.enabled);
		AlCofre();
		Press(KeyCode.E);
		Assert.True(Logged("sound abriendo") && GameObject.Find("chest").animation.isPlaying && !GameObject.Find("t_trigger_chest").collider.enabled);
		Collider axe = GameObject.Find("t_trigger_axe").collider;
		Run(2.3f);
		Assert.False(axe.enabled);
		Run(0.4f);
		// The chest enables the axe trigger between 2.3 s and 2.7 s after opening.
		Assert.True(axe.enabled);
	}

	[Fact]
	public void ExitAndChestErrWithoutTheirItems()
	{
		salidasHandler s = Salidas();
		Engine.keys.Add(KeyCode.E);
		Run(0.5f);
		// Holding E for half a second gives only one error.
		Assert.Equal(1, Count("sound error"));
		Assert.True(Logged("label LOCKED") && s.la_traba);
		Engine.keys.Clear();
		Run(3.5f);
		Engine.log.Clear();
		Engine.Step(dt);
		Assert.True(Logged("draw abre_puerta") && !Logged("label LOCKED"));
		AlCofre();
		Engine.keys.Add(KeyCode.E);
		Run(1);
		Engine.keys.Clear();
		Run(2);
		Press(KeyCode.E);
		// Counted since the log was cleared: one error and the NO KEY label over the held second
		// and the later press.
		Assert.True(Count("sound error") == 1 && Logged("label NO KEY"));
		Run(0.5f);
		Press(KeyCode.E);
		// A fresh press after 0.5 s errs again, and the chest still does not open.
		Assert.Equal(2, Count("sound error"));
		Assert.False(GameObject.Find("chest").animation.isPlaying);
	}

	scaryHandler Caja()
	{
		// Before the player, so that Escape from the puzzle doesn't pause.
		gameManager gm = Obj("gameManager_sotano", typeof(gameManager)).GetComponent<gameManager>();
		cm = Jugador();
		gm.player = cm.gameObject;
		gm.lsHints.AddRange(new[] { Tex("hint_1"), Tex("hint_2"), Tex("hint_3"), Tex("hint_4") });
		gm.warning = Tex("warning");
		ElementoHandler eh = Trigger("p_trigger_base", typeof(ElementoHandler)).GetComponent<ElementoHandler>();
		eh.player = cm.gameObject;
		eh.visibility_object = Visto("fusebox");
		GameObject c = cm.camPuzzleBase.gameObject;
		c.transform.position = caja;
		c.AddComponent<AudioSource>();
		ph = c.AddComponent<puzzleHandler>();
		ph.player = cm.gameObject;
		ph.camDoor = Cam("camDoor", false);
		ph.light_camDoor = ph.camDoor.gameObject.AddComponent<Light>();
		ph.timer_end = 10;
		ph.electric = Clip("electric");
		ph.damn = Clip("damn");
		ph.electric_end = Clip("electric_end");
		// Sound index 1 is the missing-fuse clip and index 2 is the fitting-fuse clip.
		ph.lsSonidosPuzzle.AddRange(new[] { Clip("s0"), Clip("no_fuse"), Clip("fuse_fits") });
		for (int i = 1; i <= 11; i++)
		{
			// Ten switches sit at x = -5 to 4 (i - 6) at depth 10, and the lever at x = 5. Click(n
			// - 6) therefore hits switch n, and Click(5) hits the lever.
			GameObject s = Obj(i < 11 ? i + "_switch_raycast" : "puzzle_palanca", typeof(BoxCollider), typeof(AudioSource));
			s.tag = "switches_puzzle_basement";
			s.transform.position = caja + new Vector3(i - 6, 0, 10);
			s.transform.localScale = Vector3.one * 0.5f;
			if (i == 11) { ph.palanca_final = s; Clips(s, 1, "ba", "su"); break; }
			switchHandler h = s.AddComponent<switchHandler>();
			h.luz_roja = s.AddComponent<Light>();
			h.luz_verda = s.AddComponent<Light>();
			h.luz_verda.enabled = false;
			h.palanca = s;
			Clips(s, 1, "move", "move_2");
			h.onoff = Clip("switch");
			ph.raycast_obj.Add(s);
		}
		scaryHandler scary = Obj("t_trigger_scary", typeof(Light), typeof(scaryHandler)).GetComponent<scaryHandler>();
		scary.luz = scary.light;
		Engine.Step(dt);
		// E on the fusebox trigger starts the puzzle.
		Press(KeyCode.E);
		return scary;
	}

	[Fact]
	public void SwitchPatternAndLeverSolveTheFuseBox()
	{
		scaryHandler scary = Caja();
		Assert.True(cm.camPuzzleBase.enabled && gameManager.puzzle_iniciado);
		// Item 2 is the fuse.
		Item(2);
		foreach (int n in new[] { 2, 3, 5, 6, 9 }) Click(n - 6);
		// Switch n sets index n - 1. Clicking switches 2, 3, 5, 6 and 9 sets indexes 1, 2, 4, 5
		// and 8.
		Assert.Equal("0110110010", string.Concat(puzzleHandler.lsSwitches));
		Click(5);
		Assert.True(Logged("sound fuse_fits") && Logged("sound electric_end") && ph.camDoor.enabled && scary.is_enabled);
		// Solving destroys every switch object.
		Assert.All(ph.raycast_obj, s => Assert.True(s == null));
		Run(1.2f);
		Assert.False(cm.camPuzzleBase.enabled || gameManager.puzzle_iniciado || ph.camDoor.enabled);
		Assert.True(cm.camPlayerView.enabled && gameManager.puzzleBasementResuelto && !GameObject.Find("p_trigger_base"));
	}

	[Fact]
	public void FuseBoxNeedsTheFuseShakesOnAWrongPatternAndOpensHintsInOrder()
	{
		Caja();
		Click(-5);
		Click(-5);
		// Without the fuse, two clicks give a single no_fuse sound and the switch stays at 0.
		Assert.Equal(1, Count("sound no_fuse"));
		Assert.Equal(0, puzzleHandler.lsSwitches[0]);
		Item(2);
		Click(-5);
		Assert.Equal(1, puzzleHandler.lsSwitches[0]);
		Click(-5);
		// A second click turns the switch back off, and its first light is enabled again.
		Assert.True(puzzleHandler.lsSwitches[0] == 0 && ph.raycast_obj[0].light.enabled);
		Click(5);
		Assert.True(Logged("sound electric") && Logged("sound damn"));
		// A wrong pattern on the lever shakes the camera away from its start and shows the notes
		// prompt.
		Assert.NotEqual(caja.x, ph.transform.position.x);
		Assert.True(!ph.camDoor.enabled && Logged("label Press 'N' to open your notes"));
		Press(KeyCode.N);
		Assert.True(Logged("draw warning"));
		Press(KeyCode.Alpha3);
		Press(KeyCode.Alpha1);
		// Hints open only in order: 3 before 1 is ignored, and hint 3 is still unviewed.
		Assert.True(Logged("draw hint_1") && !gameManager.lsViewedHints[2]);
		Press(KeyCode.Alpha4, KeyCode.Alpha3, KeyCode.Alpha2);
		// Pressing 4, 3 and 2 in turn leaves hint 4 as the last hint drawn.
		Assert.Equal("draw hint_4", Engine.log.FindLast(e => e.StartsWith("draw h")));
		Press(KeyCode.Escape);
		Assert.False(cm.camPuzzleBase.enabled || gameManager.puzzle_iniciado || gameManager.paused);
		// Leaving without solving keeps the fusebox trigger.
		Assert.True(cm.camPlayerView.enabled && GameObject.Find("p_trigger_base"));
	}

	void Letras()
	{
		cm = Jugador();
		GameObject c = cm.camPuzzlePB.gameObject;
		c.transform.position = new Vector3(0, 50, 0);
		c.AddComponent<AudioSource>();
		puzzleHandler_PB pz = c.AddComponent<puzzleHandler_PB>();
		pz.player = cm.gameObject;
		pz.sonido = Clip("click");
		pz.lsMateriales = new List<Material>();
		// Materials are indexed 0 to 9 by these letters, so 0 = i, 1 = h, 2 = a, 3 = t, 4 = e and
		// 5 = r.
		foreach (char l in "ihaterxyzw") pz.lsMateriales.Add(new Material(l + "_mat"));
		for (int i = 0; i < 8; i++) { Obj("pos_" + i, typeof(Renderer)); Obj("til_" + i, typeof(Renderer)); }
		string[] b = { "click_izq", "click_chg", "click_der", "click_enter", "click_salir" };
		// Buttons sit at x = -2 to 2 at depth 10 in the order left, change, right, enter, exit,
		// matching Click(-2) to Click(2).
		for (int i = 0; i < 5; i++) Obj(b[i], typeof(BoxCollider)).transform.position = c.transform.position + new Vector3(i - 2, 0, 10);
		Engine.Step(dt);
		cm.IniciarPuzzle(2);
	}

	[Fact]
	public void IHATEHERSolvesTheLetterPuzzle()
	{
		Letras();
		// Wait for the letter's band, freeze it, move right.
		foreach (int k in new[] { 0, 1, 2, 3, 4, 1, 4, 5 }) { Run(k + 0.5f); Click(-1); Click(0); }
		Click(1);
		Assert.True(Logged("load FPS Sample") && gameManager.puzzlePBResuelto_1);
	}

	[Fact]
	public void LetterPuzzleFreezesKeepsSlotsInRangeIgnoresAWrongWordAndLeaves()
	{
		Letras();
		Renderer p0 = GameObject.Find("pos_0").renderer;
		Run(1.5f);
		// At 1.5 s slot 0 shows material 1.
		Assert.Equal("h_mat (Instance)", p0.material.name);
		Click(-1);
		Run(2);
		Assert.Equal("h_mat (Instance)", p0.material.name);
		Click(1);
		// Entering a wrong word loads nothing.
		Assert.False(Logged("load FPS Sample"));
		Click(-1);
		Run(0.3f);
		// Unfreezing lets the slot move on, to i, within 0.3 s.
		Assert.Equal("i_mat (Instance)", p0.material.name);
		Click(-2);
		Click(0);
		// Moving left at slot 0 stays at 0, so one move right lands on slot 1.
		Assert.True(Til(1) && !Til(0));
		for (int i = 0; i < 7; i++) Click(0);
		Click(-2);
		// Seven moves right from slot 1 stop at 7, and one move left gives 6.
		Assert.True(Til(6) && !Til(7));
		Click(2);
		Assert.True(!gameManager.puzzle_iniciado && !cm.camPuzzlePB.enabled && cm.camPlayerView.enabled);
	}

	void PisoPB()
	{
		// Both scene names run the same builder, so the test can tell which load triggers the
		// return.
		Engine.scenes["Piso_pb"] = Engine.scenes["Piso_basement"] = () =>
		{
			cm = Jugador();
			Obj("gameManager", typeof(gameManager)).GetComponent<gameManager>().player = cm.gameObject;
			Clips(Obj("door_garage", typeof(abrePuertaGarage)), 3, "abre");
			GameObject key = Visto("key_chest");
			// The key starts hidden and its trigger disabled. The return logic has to reveal them.
			key.renderer.enabled = false;
			// Ahead of the player once Vuelta has moved and turned it.
			key.transform.position = new Vector3(-13.7f, 0, 1.5f);
			GameObject t = Trigger("t_trigger_llave_chest_pb", typeof(ElementoHandler));
			t.transform.position = new Vector3(-8.7f, 0, 1.5f);
			t.collider.enabled = false;
			ElementoHandler eh = t.GetComponent<ElementoHandler>();
			eh.player = cm.gameObject;
			eh.visibility_object = key;
			foreach (string n in new[] { "t_trigger_llave", "_walkingTrigger", "p_trigger_pb", "f_trigger_pb_3", "f_trigger_pb_4" }) Obj(n);
		};
	}

	[Fact]
	public void BackFromTheMiniGameTheGarageOpensAndTheChestKeyCanBeTaken()
	{
		PisoPB();
		LoadSave.SaveData(5, 3000, new List<int> { 3 });
		gameManager.Vuelta(1);
		Level("Piso_pb");
		Engine.Step(dt);
		// The return places the player at the chest trigger, facing 270° about y.
		Assert.Equal(-8.7f, cm.transform.position.x, 2);
		Assert.Equal(1.5f, cm.transform.position.z, 2);
		Assert.Equal(270, cm.transform.rotation.eulerAngles.y, 1);
		// The return removes four triggers and keeps the fourth floor trigger.
		foreach (string n in new[] { "t_trigger_llave", "_walkingTrigger", "p_trigger_pb", "f_trigger_pb_3" }) Assert.Null(GameObject.Find(n));
		Assert.NotNull(GameObject.Find("f_trigger_pb_4"));
		Animation garage = GameObject.Find("door_garage").animation;
		Assert.True(garage.isPlaying);
		Run(1);
		// The key is shown once the 3 s garage clip is no longer playing at 1 s.
		Assert.True(!garage.isPlaying && GameObject.Find("key_chest").renderer.enabled);
		Press(KeyCode.E);
		// Taking the key adds item 4 and destroys the key object.
		Assert.Contains(gameManager.lsInventario, e => e.NroElemento == 4);
		Assert.Null(GameObject.Find("key_chest"));
	}

	[Fact]
	public void ReturnWaitsForPisoPbHappensOnceAndHidesTheKeyAfterALoss()
	{
		PisoPB();
		gameManager.Vuelta(0);
		Level("Piso_basement");
		Run(0.5f);
		// The basement load does not move the player.
		Assert.Equal(0, cm.transform.position.x);
		Level("Piso_pb");
		Run(0.5f);
		Assert.Equal(-8.7f, cm.transform.position.x, 2);
		// After a loss (Vuelta(0)) the key stays hidden and p_trigger_pb is kept.
		Assert.False(GameObject.Find("key_chest").renderer.enabled);
		Assert.NotNull(GameObject.Find("p_trigger_pb"));
		Level("Piso_pb");
		Run(0.5f);
		// A second load of Piso_pb leaves the player at the origin, so the return runs once.
		Assert.Equal(0, cm.transform.position.x);
	}
}
