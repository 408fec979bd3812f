using System.IO;
using UnityEngine;
using Xunit;
using static UnityEngine.KeyCode;

public class LiftTests : Escena
{
	/// <summary>
	/// Assigned inside the scene builder, so after a reload it refers to the newly built platform.
	/// </summary>
	movimiento m;

	// The lift scene that the example builds, loaded under the level name; the lift starts on its
	// own a second after load.
	void Lift(string level = "Escena_QTE")
	{
		// The lambda is only stored here; m is assigned when the level is built.
		Engine.scenes[level] = () => { Escenas.EscenaQTE(); m = GameObject.Find("plataforma").GetComponent<movimiento>(); };
		Level(level);
		Run(1);
	}

	// example/lift.txt's QTEs up to the bottom stop: E, the palm, the fist (4 s later: below y -150).
	static void Down(bool palm = true, float fist = 4)
	{
		Press(E);
		Run(2.5f);
		if (palm) Press(Mouse0);
		Run(fist);
		Press(E, Mouse0, A);
		// Running 13 - fist keeps the total fixed at 2.5 + 13 s of run time, whatever fist is.
		// With 4 it then waits 9 s, and with 9 only 4 s.
		Run(13 - fist);
	}

	/// <summary>
	/// The newest log entry, which the tests read as what is drawn on screen now.
	/// </summary>
	static string Last() { return Engine.log[^1]; }

	[Fact]
	public void LiftPlaysToItsEndAndLoadsTheBasement()
	{
		Lift();
		Press(E);
		Assert.True(Logged("draw lsTexturasE"));
		Assert.True(Logged("sound press_btn"));
		Run(2.5f);
		Assert.Equal(59, Mathf.Round(m.camJugador.transform.rotation.eulerAngles.y));
		Assert.False(GameObject.Find("mano_press_btn"));
		Assert.True(Logged("sound mover"));
		Assert.Equal("draw lsTexturasM", Last());
		Press(Mouse0);
		Run(4);
		Assert.True(Logged("sound palma"));
		Assert.False(GameObject.Find("mano_palm_btn"));
		Assert.Equal("draw lsTexturasEMA", Last());
		Press(E, Mouse0, A);
		Assert.True(Logged("sound golpe"));
		Run(9);
		Assert.True(GameObject.Find("sparks4_d").particleEmitter.emit);
		Assert.True(GameObject.Find("humo").particleEmitter.emit);
		Assert.True(GameObject.Find("Camera").GetComponent<CamShake>().fin);
		Assert.True(Logged("sound panel_cae"));
		Assert.Equal("draw lsTexturasW", Last());
		Press(W);
		Assert.True(GameObject.Find("as").animation.isPlaying);
		Assert.True(Logged("sound door_open"));
		Run(1);
		Assert.Equal("draw lsTexturasWS", Last());
		Press(W, KeyCode.Space);
		Assert.True(Logged("sound salir"));
		Run(19);
		Assert.True(m.camJugador.transform.position.y < -50);
		Assert.False(Logged("load Loading"));
		Run(2);
		Assert.Equal("Piso_basement", LoadingScreen.a_cargar);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("error"));
	}

	[Fact]
	public void TopStopFlickersTheLightsThenTurnsItRed()
	{
		Lift();
		m.tiempo = 1.2f; // the default 1.0 starts below the first window, which turns off the floor lights
		Light luz = GameObject.Find("luz_ascensor").light;
		string estados = "1";
		// 180 frames of 1/30 s cover 6 s. estados gains a character only when the light changes,
		// so "1010101" means on, then three off-on flickers, ending on.
		for (int i = 0; i < 180; i++)
		{
			Engine.Step(dt);
			if (estados[^1] != (luz.enabled ? '1' : '0')) estados += luz.enabled ? '1' : '0';
		}
		Assert.Equal("1010101", estados);
		Assert.False(GameObject.Find("luz_piso_pb").light.enabled);
		Assert.Equal(new Color(0.5f, 0, 0), luz.color);
		Assert.True(Logged("sound clip"));
		Assert.False(luz.audio.isPlaying);
	}

	[Fact]
	public void FinalShakeSettlesTheCameraTurnedToItsEulerAngles()
	{
		GameObject cam = Obj("Camera", typeof(CamShake));
		cam.SendMessage("ShakeFinal", 1f);
		cam.SendMessage("DesactivarShakeFinal", Vector3.zero);
		Engine.Step(0.1f); // a frame of 0.1 s or more settles at once
		// Compares where each rotation sends the up vector, which is the same for q and -q, so the
		// quaternion's sign does not matter.
		Vector3 d = cam.transform.rotation * Vector3.up - Quaternion.Euler(-45, 10, 75) * Vector3.up;
		Assert.True(d.magnitude < 0.01f);
	}

	[Theory]
	[InlineData(false, 4)]
	[InlineData(true, 9)] // the fist comes back above y -150: too late
	public void MissingPalmOrFistDiesAtTheBottomAndAnyKeyReloads(bool palm, float fist)
	{
		Lift();
		Down(palm, fist);
		Assert.Equal("draw textDie", Last());
		Assert.False(Logged("draw lsTexturasW"));
		Press(KeyCode.Space);
		// One load comes from Lift and the second from the key press.
		Assert.Equal(2, Count("load Escena_QTE"));
		Assert.Equal("draw lsTexturasE", Last());
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void NoWOrNoSpaceWithWDiesAfter20Seconds(bool w)
	{
		Lift();
		Down();
		if (w) Press(W);
		Press(KeyCode.Space);
		Run(19);
		Assert.False(Logged("sound salir"));
		Assert.False(Logged("draw textDie"));
		// 19 s is still short of the 20 s limit and 20.5 s is past it, so the death lands in this
		// run.
		Run(1.5f);
		Assert.Equal("draw textDie", Last());
		Press(Mouse0);
		Assert.Equal(2, Count("load Escena_QTE"));
	}

	[Theory]
	[InlineData("Escena_QTE", "Menu")]
	[InlineData("Escena_QTE_Loop", "Demo_Ending")]
	public void EscapeLeavesThroughLoading(string level, string destino)
	{
		Lift(level);
		Press(Escape);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal(destino, LoadingScreen.a_cargar);
	}

	[Fact]
	public void LoopSceneDrawsOnlyThePromptEAndEndsAtDemoEnding()
	{
		Lift("Escena_QTE_Loop");
		Down();
		Press(W);
		Run(1);
		Press(W, KeyCode.Space);
		Run(21);
		Assert.Equal("Demo_Ending", LoadingScreen.a_cargar);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Contains("draw lsTexturasE", Engine.log);
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("draw ") && e != "draw lsTexturasE");
	}

	[Fact]
	public void LiftDoorTriggerPlaysTheLiftOnEachEntry()
	{
		GameObject t = Obj("trigger", typeof(BoxCollider), typeof(abreAscensor));
		t.collider.isTrigger = true;
		Animation a = Clips(t.GetComponent<abreAscensor>().ascensor = Obj("ascensor"), 1, "abre");
		Transform p = Obj("prefab_player", typeof(CharacterController)).transform;
		p.position = new Vector3(5, 0, 0);
		Run(0.5f);
		Assert.False(a.isPlaying);
		p.position = Vector3.zero;
		Engine.Step(dt);
		Assert.True(a.isPlaying);
		Run(1.5f);
		Assert.False(a.isPlaying);
		p.position = new Vector3(5, 0, 0);
		Engine.Step(dt);
		p.position = Vector3.zero;
		Engine.Step(dt);
		Assert.True(a.isPlaying);
	}

	[Fact]
	public void GrabarAppendsEachIntervalsMeanFrameRateOnlyWhenSet()
	{
		Grabar g = Obj("fps", typeof(Grabar)).GetComponent<Grabar>();
		Directory.CreateDirectory(Application.dataPath);
		// The file goes in the parent of the per-test dataPath, which Escena makes unique, so no
		// earlier run can leave one behind.
		string f = Application.dataPath + "/../fps.txt";
		Engine.Run(1, 0.125f);
		Assert.False(File.Exists(f));
		g.grabar = true;
		Engine.Step(0.25f); // 4, 8 and 8 fps: the mean of the rates, not 3 frames / 0.5 s
		Engine.Step(0.125f);
		Engine.Step(0.125f);
		// Eight frames of 0.0625 s make the second 0.5 s interval, all at 16 fps, which gives the
		// second line.
		Engine.Run(0.5f, 0.0625f);
		Assert.Equal("6.67 | \n16.00 | \n", File.ReadAllText(f));
	}
}
