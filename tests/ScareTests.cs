/*
 * Runs each scare script in a simulated scene and checks what it does over time. Each test builds
 * a player, a trigger zone at the origin and the objects the script drives. It then advances time
 * with Run or single Engine.Step calls and checks cameras, renderers, lights and the ordered
 * "sound"/"draw" entries in Engine.log. Va moves prefab_player along z, so z = ±50 steps out of
 * the zone and z = 0 steps back in. Parpado reads the private dist_upper field of blinking by
 * reflection, so renaming that field breaks the blink test.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ScareTests : Escena
{
	// A trigger at the origin, where the player stands.
	static GameObject Zona(params System.Type[] t)
	{
		GameObject z = Obj("zona", t);
		// As a trigger, the collider raises enter and exit events instead of blocking the player.
		z.AddComponent<BoxCollider>().isTrigger = true;
		return z;
	}

	static GameObject Boy(float x, float z)
	{
		GameObject b = Obj("boy", typeof(SkinnedMeshRenderer));
		// The boy starts hidden, so a later enabled renderer shows that the scare revealed it.
		b.renderer.enabled = false;
		b.transform.position = new Vector3(x, 0, z);
		return b;
	}

	static void Va(float z) { GameObject.Find("prefab_player").transform.position = new Vector3(0, 0, z); }
	static float Alfa(GameObject go) { return go.renderer.material.color.a; }
	/// <summary>
	/// Rotates the +z axis by the camera's rotation to get its forward vector. A camera facing the
	/// boy at (10, 0, 0) gives x near 1.
	/// </summary>
	static Vector3 Mira(Camera c) { return c.transform.rotation * new Vector3(0, 0, 1); }
	/// <summary>
	/// Keeps only "sound " entries in log order, so tests can compare the exact sequence of clips
	/// played.
	/// </summary>
	static string[] Sounds() { return Engine.log.FindAll(e => e.StartsWith("sound ")).ToArray(); }
	static float Parpado(blinking b) { return (float)typeof(blinking).GetField("dist_upper", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(b); }

	[Fact]
	public void ScareCameraTurnsToTheBoyThenBackFreesThePlayerAndTheBoyFades()
	{
		CharacterMovement cm = Jugador();
		GameObject boy = Boy(10, 0), josh = Obj("josh");
		Clips(josh, 5, "scare");
		blackness_test b = Zona(typeof(blackness_test)).GetComponent<blackness_test>();
		// With time_to_scare = 3, the checks at 1.9 s fall inside the scare and the checks at 4.2
		// s fall after it.
		b.boy = boy; b.josh_animado = josh; b.time_to_scare = 3;
		Run(1.9f);
		Assert.True(cm.camScareJosh.enabled && !cm.camPlayerView.enabled);
		Assert.True(Mira(cm.camScareJosh).x > 0.99f);
		Assert.True(boy.renderer.enabled && josh.animation.isPlaying);
		Assert.Equal(new[] { "sound apagon" }, Sounds());
		Run(2.3f);
		Assert.True(!cm.camScareJosh.enabled && cm.camPlayerView.enabled);
		// The scare camera is back to facing +z, not left turned toward the boy.
		Assert.True(Mira(cm.camScareJosh).z > 0.99f);
		Press(KeyCode.W);
		// Movement after the scare shows that player control was given back.
		Assert.True(cm.transform.position.z > 1);
		Run(2);
		// The boy's shader is switched to a transparent one, which lets its alpha fade below half
		// within 2 s.
		Assert.Equal("Transparent/VertexLit", boy.renderer.material.shader.name);
		Assert.True(Alfa(boy) < 0.5f);
		// A blackout sent to the player draws the black screen for its time, then stops.
		cm.SendMessage("GoBlackness", 1f);
		Engine.Step(dt);
		Assert.True(Logged("draw blackness_back"));
		Run(1);
		// The draw count is stored so the next step can show that no new black frame was drawn.
		int negros = Count("draw blackness_back");
		Engine.Step(dt);
		Assert.Equal(negros, Count("draw blackness_back"));
	}

	[Fact]
	public void JumpScareFlickersAttacksFallsFadesAndGoesOnlyAfterTheFade()
	{
		CharacterMovement cm = Jugador();
		Clips(cm.gameObject, 10, "cae");
		GameObject boy = Boy(0, 10), josh = Obj("josh");
		Clips(josh, 2, "mutant_jump_attack_3");
		GameObject z = Zona(typeof(AudioSource), typeof(scaryJump));
		scaryJump s = z.GetComponent<scaryJump>();
		// time_to_scare = 3 and time_to_fade = 1, so everything checked at 6.2 s has finished.
		s.boy = boy; s.josh_animado = josh; s.time_to_scare = 3; s.time_to_fade = 1;
		s.camJosh = cm.camScareJosh;
		// The Rigidbody lets the test check that the scare makes this camera kinematic with
		// gravity off.
		Rigidbody rb = cm.camScareJosh.gameObject.AddComponent<Rigidbody>();
		Light luz = s.linterna_camJosh = Obj("luz", typeof(Light)).light;
		s.chan_sound = Clip("chan"); s.hit_a_scream = Clip("hit");
		Run(0.2f);
		Assert.False(luz.enabled);
		Assert.True(josh.animation.isPlaying);
		Assert.Equal(0.8f, josh.animation["mutant_jump_attack_3"].speed);
		// Leaving the zone before the fade must not remove the component.
		Va(-50); Engine.Step(dt);
		Assert.NotNull(z.GetComponent<scaryJump>());
		Run(6);
		Assert.True(luz.enabled && rb.isKinematic && !rb.useGravity && cm.animation.isPlaying);
		Assert.Equal(new[] { "sound apagon", "sound chan", "sound hit" }, Sounds());
		Assert.Equal(0, Alfa(boy));
		// Only an exit after the fade has finished removes scaryJump.
		Va(0); Engine.Step(dt);
		Va(-50); Engine.Step(dt);
		Assert.Null(z.GetComponent<scaryJump>());
	}

	[Fact]
	public void WalkingBoyFadesInThroughITweenWalksThenFadesOut()
	{
		Jugador();
		GameObject boy = Boy(0, 10), josh = Obj("josh");
		Clips(josh, 2, "walk");
		walkingJoshHelp w = Zona(typeof(AudioSource), typeof(walkingJoshHelp)).GetComponent<walkingJoshHelp>();
		w.boy = w.punto_de_enfoque = boy; w.josh_animado = josh; w.time_to_scare = 3; w.chan_sound = Clip("chan");
		// A single step after entering already shows the boy, fully transparent.
		Engine.Step(dt);
		Assert.True(boy.renderer.enabled);
		Assert.Equal(0, Alfa(boy));
		Run(1);
		// The fade-in takes about 2 s: partway at 1 s and complete by 2.1 s. The boy is still
		// standing until past time_to_scare.
		Assert.InRange(Alfa(boy), 0.01f, 0.99f);
		Run(1.1f);
		Assert.Equal(1, Alfa(boy));
		Assert.False(josh.animation.isPlaying);
		Run(2);
		Assert.True(josh.animation.isPlaying);
		// Once walking, the boy is back on the opaque Diffuse shader.
		Assert.Equal("Diffuse", boy.renderer.material.shader.name);
		// Leaving the zone fades the boy out over about the same 2 s.
		Va(50); Run(1);
		Assert.InRange(Alfa(boy), 0.01f, 0.99f);
		Run(1.1f);
		Assert.Equal(0, Alfa(boy));
		Va(0); Run(0.1f);
		Assert.Equal(new[] { "sound chan", "sound apagon" }, Sounds());
	}

	[Fact]
	public void ArmedFuseBoxScareSwapsCamerasPulsesTheLightThenRestoresAndGoes()
	{
		CharacterMovement cm = Jugador();
		AudioSource gm = Obj("gameManager_sotano", typeof(AudioSource)).audio;
		GameObject z = Zona(typeof(AudioSource), typeof(scaryHandler));
		scaryHandler s = z.GetComponent<scaryHandler>();
		s.luz = Obj("luz", typeof(Light)).light;
		s.player = cm.gameObject;
		s.camScary = Cam("camScary", false); s.camBrazo = cm.camPlayerBrazo; s.camPlayer = cm.camPlayerView;
		s.cry = Clip("cry"); s.heart = Clip("heart"); s.chan = Clip("chan"); s.ohgod = Clip("ohgod");
		// A second inside the zone does nothing while the scare is not armed.
		Run(1);
		Assert.False(s.camScary.enabled);
		Assert.Equal(1, s.luz.intensity);
		Va(50); Engine.Step(dt);
		// The scare is armed while the player is outside, then the player walks back in.
		z.SendMessage("EnableScary");
		Va(0); Run(1);
		Assert.True(s.camScary.enabled && !cm.camPlayerView.enabled && !cm.camPlayerBrazo.enabled && !gm.enabled);
		// The light intensity rises above 1 and falls back again, so both windows are checked.
		Assert.InRange(s.luz.intensity, 1.5f, 1.8f);
		Run(1);
		Assert.InRange(s.luz.intensity, 0.9f, 1.2f);
		Run(3.2f);
		Assert.True(!s.camScary.enabled && cm.camPlayerView.enabled && cm.camPlayerBrazo.enabled && gm.enabled);
		// Five clips in this exact order, after which the handler removes itself from the zone.
		Assert.Equal(new[] { "sound chan", "sound heart", "sound cry", "sound chan", "sound ohgod" }, Sounds());
		Assert.Null(z.GetComponent<scaryHandler>());
		Press(KeyCode.W);
		Assert.True(cm.transform.position.z > 1);
	}

	[Fact]
	public void FaceScareScreamsWithMusicAndPlayerPausedThenRestoresOnce()
	{
		CharacterMovement cm = Jugador();
		AudioSource mus = Obj("musica", typeof(AudioSource)).audio;
		// The music clip lasts 100 s, so it only stops if the scare stops it.
		mus.clip = Clip("musica", 100);
		mus.Play();
		GameObject z = Zona(typeof(AudioSource), typeof(scaryBoyHandler));
		scaryBoyHandler s = z.GetComponent<scaryBoyHandler>();
		s.scream = Clip("scream"); s.cara = Tex("cara"); s.timer_cara = 3; s.player = cm.gameObject; s.musica = mus;
		Run(0.5f);
		Assert.True(Logged("draw cara") && Logged("sound scream"));
		// While the face shows, the music is paused and the arm camera is off.
		Assert.False(mus.isPlaying || cm.camPlayerBrazo.enabled);
		Run(0.6f);
		int caras = Count("draw cara");
		Assert.True(mus.isPlaying && cm.camPlayerBrazo.enabled);
		Va(50); Run(1);
		// Leaving the zone deactivates the whole zone object. After that no faces are drawn, the
		// scream has sounded once, and the music has been logged twice in total.
		Assert.False(z.active);
		Assert.Equal(caras, Count("draw cara"));
		Assert.Equal(1, Count("sound scream"));
		Assert.Equal(2, Count("sound musica"));
	}

	[Fact]
	public void BlinkScareClosesTheEyesShowsTheBoyWithLaughterThenGoes()
	{
		GameObject p = Obj("prefab_player", typeof(CharacterController), typeof(blinking));
		blinking b = p.GetComponent<blinking>();
		b.eyelid_up = Tex("lid_up"); b.eyelid_down = Tex("lid_down");
		GameObject boy = Boy(0, 10);
		boy.renderer.material.color = new Color(1, 1, 1, 0);
		GameObject z = Zona(typeof(AudioSource), typeof(triggerBlinkBoy));
		triggerBlinkBoy t = z.GetComponent<triggerBlinkBoy>();
		t.player = p; t.boy = boy; t.ohGod = Clip("oh_god"); t.laughter = Clip("laughter");
		Obj("rata", typeof(BoxCollider));
		Va(50); Run(1.5f);
		// Outside the zone neither the boy nor the blink starts.
		Assert.False(boy.renderer.enabled || b.blink);
		Va(0); Engine.Step(dt);
		// Entering reveals the boy at once and starts blinking at speed 4, drawing both eyelids.
		Assert.True(boy.renderer.enabled && b.blink && b.speed == 4);
		Assert.True(Logged("draw lid_up") && Logged("draw lid_down"));
		Run(1.6f);
		Assert.Equal(0.8f, b.speed);
		Assert.True(Alfa(boy) > 0.1f);
		// Laughter comes before "oh god".
		Assert.Equal(new[] { "sound laughter", "sound oh_god" }, Sounds());
		// The fade-in, asked for again each frame, ends in its 3 s.
		Run(2.6f);
		Assert.Equal(1, Alfa(boy));
		Run(0.4f);
		// Once the fade-in is done, blinking runs at speed 2 and the trigger component is gone.
		Assert.Equal(2, b.speed);
		Assert.Null(z.GetComponent<triggerBlinkBoy>());
		// The last blink closes the eyes and opens them again.
		float cerrado = 0;
		for (int i = 0; i < 96; i++) { Engine.Step(dt); cerrado = System.Math.Max(cerrado, Parpado(b)); }
		// The eyelid distance peaks at 3.5 or more, then ends at 0 or below, and the boy is hidden
		// again.
		Assert.True(cerrado >= 3.5f && Parpado(b) <= 0);
		Assert.Equal(0, Alfa(boy));
	}

	[Fact]
	public void BlackoutCutsLightsAndMusicWithTwirlPlaysExtrasOnceThenRestores()
	{
		GameObject p = Obj("prefab_player", typeof(CharacterController));
		// The player is parented under prefab_player_v6, and Main Camera with a disabled
		// TwirlEffect is its child.
		p.transform.parent = Obj("prefab_player_v6").transform;
		GameObject cam = Obj("Main Camera", typeof(TwirlEffect));
		cam.transform.parent = p.transform;
		TwirlEffect tw = cam.GetComponent<TwirlEffect>();
		tw.enabled = false;
		AudioSource mus = Obj("mazeHandler", typeof(AudioSource), typeof(MazeHanlder)).audio;
		mus.clip = Clip("musica", 100);
		mus.Play();
		ApagonHandler a = Zona(typeof(AudioSource), typeof(ApagonHandler)).GetComponent<ApagonHandler>();
		Light sol = a.luz_direccional = Obj("sol", typeof(Light)).light;
		a.lsLuces = new List<Light> { Obj("foco", typeof(Light)).light };
		a.lsAudiosToPlay = new List<GameObject>();
		foreach (string n in new[] { "grito", "risa" })
		{
			GameObject g = Obj(n, typeof(AudioSource), typeof(AudiosToPlay));
			g.GetComponent<AudiosToPlay>().audio_play = Clip(n);
			a.lsAudiosToPlay.Add(g);
		}
		// tiempo = 3 is the blackout length and tiempo_light_audio = 1 delays the extra sounds, so
		// the checks fall at 0.9 s, 1.9 s and 3.1 s.
		a.speed = 1; a.tiempo = 3; a.tiempo_light_audio = 1;
		a.enciendo = Clip("enciendo"); a.apago = Clip("apago");
		Run(0.9f);
		Assert.True(tw.enabled && !mus.isPlaying && !sol.enabled && !a.lsLuces[0].enabled);
		// The first "musica" entry comes from the Play call during setup. "apago" is the blackout
		// sound.
		Assert.Equal(new[] { "sound musica", "sound apago" }, Sounds());
		Run(1);
		// Each extra clip plays once, in list order.
		Assert.Equal(new[] { "sound musica", "sound apago", "sound grito", "sound risa" }, Sounds());
		Run(1.2f);
		Assert.True(!tw.enabled && mus.isPlaying && sol.enabled && a.lsLuces[0].enabled);
		string[] todo = { "sound musica", "sound apago", "sound grito", "sound risa", "sound musica", "sound enciendo" };
		Assert.Equal(todo, Sounds());
		// Entering again turns the lights off for the whole countdown again, with no sound and no twirl.
		Va(50); Engine.Step(dt);
		Va(0); Run(2.9f);
		Assert.True(!sol.enabled && !tw.enabled && mus.isPlaying);
		Run(0.2f);
		Assert.True(sol.enabled);
		// The second entry adds no sound at all, so the sequence matches the first run exactly.
		Assert.Equal(todo, Sounds());
	}
}
