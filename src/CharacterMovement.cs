/*
 * Drives a first-person player every frame. It picks walk, sprint, recovery or crouch speed from
 * the keys and passes it to the CharacterMotor, runs stamina and breathing timers that choose
 * which breath clip plays, toggles the flashlight with hand animations, and zooms the view camera.
 * Pickup, photo and puzzle triggers first call the Activar* methods to store a numeric code.
 * Pressing E turns that code into an inventory entry, an album photo or a puzzle camera, and
 * DesactivarElementoInventario clears it. The Freeze/UnFreeze variants lock or release the motor,
 * the feet object and two MouseLook components, and a frozen player skips the whole input block. A
 * scripted scare switches to a separate camera that turns toward a named target and then eases
 * back, and OnGUI draws pickup notices or a timed black screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterMovement : MonoBehaviour {

	enum estado {idle,fingerPress}
	private estado plyStatus;
	
	/// <summary>
	/// Stamina state. The switch in Update reads the value left by the previous frame's Shift
	/// check, so a change takes effect one frame later. walk is the default because it is the first
	/// member, and the quiet case does nothing.
	/// </summary>
	enum modo_move {walk,run,recover,quiet}
	private modo_move estado_movilidad;
	
	/// <summary>
	/// These speeds are scaled by 0.2 before they reach the motor, so the defaults give a
	/// maxForwardSpeed of 200 when walking, 400 when running and 100 when crouching.
	/// </summary>
	public float walkSpeed = 1000;
	public float crchSpeed = 500;
	public float runSpeed = 2000;
	
	/// <summary>
	/// Rate factor for every countdown in Update. A timer drops by 0.3 per second, so a
	/// running_time of 2 lasts about 6.7 s of sprinting and an intervalo_respira of 7.5 lasts 25 s.
	/// </summary>
	private float speed_timer = 0.3f;
	
	private CharacterMotor chMotor;
	private Transform tr;
	private float dist;
	public GameObject hand;
	private bool flashlight;
	private bool isCrouching;
	public Light linterna;
	public Light linterna_2;
	public AudioClip onoff;
	
	/// <summary>
	/// Codes of the pickup, photo or puzzle currently in range, where 0 means none. elem_activo
	/// uses -1 for the flashlight, so a pickup is marked by any nonzero value, not only a positive
	/// one.
	/// </summary>
	private int elem_activo;
	private int foto_activa;
	private int puzzle_activo;
	/// <summary>
	/// Countdown for the pickup notice. Update lowers it by 0.48 per second (0.02 * 0.3 * 80), so
	/// the 1.5 set for items shows for about 3.1 s and the 1.7 set for photos for about 3.5 s.
	/// </summary>
	private float timer_gui;
	private bool showGUI;
	private bool blackness;
	private string mensajeGUI;
	private GUIStyle guifontsize = new GUIStyle();
	private Rect medio;
	private Rect icono_GUI_rect;
	
	private Rect medio_foto;
	private Rect foto_GUI_rect;
	private Rect album_GUI_rect;
	public GUISkin gskin;
	/// <summary>
	/// One icon is shared by items and photos. Whichever Activar* call came last decides what OnGUI
	/// draws and what icon a new inventory entry gets.
	/// </summary>
	private Texture2D icono_elemento_GUI;
	public Texture2D album_gui_abajo_derecha;
	public Texture2D blackness_back;
	
	public AudioClip apagon;
	private bool apagon_sonido_entra = false;
	private bool asign_pos_camara;
	private bool apagon_sonido_sale = false;
	
	public bool is_running = false;
	public bool is_recovering = false;
	public float running_time = 2f;
	public float recovery_time = 1.5f;
	/// <summary>
	/// Set by NoDejarCorrer. While it is true, Shift is ignored and the state falls back to walk.
	/// </summary>
	private bool no_correr = false;
	public GameObject audio_speeches;
	private bool es_foto;
	private PosicionesXY posXY;
	/// <summary>
	/// Update reads lsRespira at index 0 while walking, 1 while recovering and 2 while running or
	/// while walking during recovery, so the list needs at least three clips.
	/// </summary>
	public List<AudioClip> lsRespira = new List<AudioClip>();
	public List<AudioClip> lsSpeech = new List<AudioClip>();
	/// <summary>
	/// When one of these reaches zero, the matching clip starts if nothing is playing, and the next
	/// frame resets the timer. That gives one chance every 25 s for 7.5 and about every 0.83 s for
	/// 0.25.
	/// </summary>
	public float intervalo_respira = 7.5f;
	public float intervalo_jadea = 0.25f;
	
	/// <summary>
	/// While true, Update skips movement, timers, pickups, zoom and crouch. Album toggling with H
	/// still runs.
	/// </summary>
	private bool freezedPlayer = false;
	public GameObject pies;
	
	private bool album_enabled;
	public Camera camPlayerBrazo;
	public Camera camPlayerView;
	public Camera camPuzzleBase;
	public Camera camPuzzlePB;
	public Camera camAlbum;
	public Camera camScareJosh;
	
	/// <summary>
	/// During the moving phase the scare camera turns toward target_scare until tiempo_en_scare
	/// runs out. The return phase then eases it back until tiempo_en_retorno runs out. Both
	/// countdowns fall by 1.5 per second.
	/// </summary>
	private bool moving_scare_camera = false;
	private bool return_scare_camera = false;
	private float tiempo_en_retorno = 3f;
	private float tiempo_en_negro = 0f;
	private float tiempo_en_scare;
	public GameObject main_cam_mouse;
	public GameObject player_mouse;
	public GameObject target_scare;
	
	/// <summary>
	/// Builds the GUI rectangles once from the screen size, with integer division truncating. For
	/// example, a 1920x1080 screen gives font size 40, an icon square of 320 at about (1600, 822.9)
	/// and a photo square of 640 at (640, 220).
	/// </summary>
	void Start() {
		if(Application.loadedLevelName != "Piso_basement"){
			linterna.enabled = true;
		}
		guifontsize.fontSize = Screen.width/48;
		guifontsize.normal.textColor = Color.white;
		medio = new Rect(Screen.width/2-Screen.width/9,(Screen.height/2-Screen.height/10),Screen.width/3,60);
		icono_GUI_rect = new Rect((Screen.width-Screen.width/6),(Screen.height-Screen.height/4.2f),Screen.width/6,Screen.width/6);
		medio_foto = new Rect((Screen.width/2-180),(Screen.height/2-350),600,60);
		foto_GUI_rect = new Rect((Screen.width/2-Screen.width/6),(Screen.height/2-Screen.width/6),Screen.width/3,(Screen.width/3));
		album_GUI_rect = new Rect(0,0,Screen.width,Screen.height);
		
		plyStatus = estado.idle;
		chMotor = GetComponent<CharacterMotor>();
		tr = transform;
		
		CharacterController ch = GetComponent<CharacterController>();
		// Needs a CharacterController on the same object. Half its height is later used to shift
		// the body while crouching.
		dist = ch.height/2;
		lastPos = transform.position;
	}
	
	void Update() {
		// Each frame Lerp covers a share of the remaining angle set by deltaTime, so the camera
		// approaches the target without a fixed arrival time. The arm camera is given the same
		// rotation.
		if(moving_scare_camera){
			tiempo_en_scare -= Time.deltaTime*1.5f;
			Vector3 lookPos = target_scare.transform.position - camScareJosh.transform.position;
			Quaternion rotation = Quaternion.LookRotation(lookPos);
			camScareJosh.transform.rotation = Quaternion.Lerp(camScareJosh.transform.rotation,rotation,Time.deltaTime*3);
			// When asign_pos_camara is set, only the height is eased toward the player view's
			// height; x and z are kept.
			if(asign_pos_camara){
				camScareJosh.transform.position = Vector3.Lerp(camScareJosh.transform.position, new Vector3(camScareJosh.transform.position.x,camPlayerView.transform.position.y,camScareJosh.transform.position.z),Time.deltaTime*10);
			}
			camPlayerBrazo.transform.rotation = Quaternion.Lerp(camPlayerBrazo.transform.rotation,rotation,Time.deltaTime*3);
			// The return phase starts at a fixed 3, which lasts 2 s at 1.5 per second.
			if(tiempo_en_scare <= 0){
				moving_scare_camera = false;
				return_scare_camera = true;
				tiempo_en_retorno = 3f;
			}
		}
		
		// CamScareOff runs when the countdown ends, even if the easing back has not fully reached
		// the player view.
		if(return_scare_camera){
			tiempo_en_retorno -= Time.deltaTime*1.5f;
			Quaternion rotation = camPlayerView.transform.rotation;
			camScareJosh.transform.position = Vector3.Lerp(camScareJosh.transform.position, camPlayerView.transform.position,Time.deltaTime*5);
			camScareJosh.transform.rotation = Quaternion.Lerp(camScareJosh.transform.rotation,rotation,Time.deltaTime*2.5f);
			camPlayerBrazo.transform.rotation = Quaternion.Lerp(camPlayerBrazo.transform.rotation,rotation,Time.deltaTime*2.5f);
			if(tiempo_en_retorno <= 0){
				return_scare_camera = false;
				CamScareOff();
			}
		}
		
		if(!freezedPlayer){
			// Cleared every frame and set again below only while C is held.
			isCrouching = false;
			
			// Each timer is lowered while it is positive and reset once it is not, so it stays at
			// or below zero for exactly one frame. That is the only frame on which the switch can
			// start its clip.
			if(intervalo_respira > 0){
				intervalo_respira -= speed_timer*Time.deltaTime;
			}else{
				intervalo_respira = 7.5f;
			}
			
			if(intervalo_jadea > 0){
				intervalo_jadea -= speed_timer*Time.deltaTime;
			}else{
				intervalo_jadea = 0.25f;
			}
			
			// Walk can still have is_recovering set if Shift was released during recovery. In that
			// case recovery keeps counting here and then resets to the full 1.5. Otherwise stamina
			// refills while it is at most 2, so it can end slightly above 2.
			switch(estado_movilidad){
				case modo_move.walk :
					is_running = false;
					if(is_recovering){
						recovery_time -= speed_timer*Time.deltaTime;
						audio.volume = 0.2f;
						if(intervalo_jadea <= 0 && audio.isPlaying == false){
							audio.PlayOneShot(lsRespira[2]);
						}
					}else{
						audio.volume = 0.1f;
						if(intervalo_respira <= 0 && audio.isPlaying == false){
							audio.PlayOneShot(lsRespira[0]);
						}
						if(running_time <= 2){
							running_time += speed_timer*Time.deltaTime;
						}
					}
					if(recovery_time <= 0){
						running_time = 2;
						recovery_time = 1.5f;
						is_recovering = false;
					}
				break;
				// At zero the state becomes recover, and the Shift check below will not switch it
				// back to run while it stays there.
				case modo_move.run :
					audio.volume = 0.2f;
					if(intervalo_jadea <= 0 && audio.isPlaying == false){
						audio.PlayOneShot(lsRespira[2]);
					}
					is_running = true;
					running_time -= speed_timer*Time.deltaTime;
					if(running_time <= 0){
						estado_movilidad = modo_move.recover;
						is_recovering = true;
					}
				break;
				// Reached only while Shift is still held after stamina runs out. Finishing here
				// sets recovery_time to 0.75, so the next recovery lasts 2.5 s instead of 5 s.
				case modo_move.recover :
					audio.volume = 0.2f;
					if(intervalo_jadea <= 0 && audio.isPlaying == false){
						audio.PlayOneShot(lsRespira[1]);
					}
					is_running = false;
					recovery_time -= speed_timer*Time.deltaTime;
					if(recovery_time <= 0){
						estado_movilidad = modo_move.walk;
						running_time = 2;
						recovery_time = 0.75f;
						is_recovering = false;
					}
				break;
				case modo_move.quiet :
				break;
			}
			
			// Once below zero, both the notice and photo mode are cleared.
			if(timer_gui >= 0){
				timer_gui -= (0.02f*speed_timer)*Time.deltaTime*80;
			}else{
				showGUI = false;
				es_foto = false;
			}
			
			// Defaults for this frame. The Shift and C checks below overwrite them, and C comes
			// last, so crouch speed wins over running.
			float crch = 0.65f;
			float spd = walkSpeed * 0.2f;
			
			// The light only switches on when the hand is not animating, so it comes on after the
			// raise clip finishes.
			if(flashlight){
				if (!isCrouching && !hand.animation.isPlaying) {
					linterna.enabled = true;
				}
			}else{
				linterna.enabled = false;
			}
			
			// Leaving the ground, releasing Shift or a NoDejarCorrer block forces walk. While in
			// recover, the state is kept and the speed stays at walking.
			if(Input.GetKey(KeyCode.LeftShift) && chMotor.grounded && no_correr == false){
				if(estado_movilidad != modo_move.recover){
					spd = runSpeed * 0.2f;
					estado_movilidad = modo_move.run;
				}
			}else{
				estado_movilidad = modo_move.walk;
				is_running = false;
			}
			
			// The lower crouch scale is used only while the hand is not animating, but crouch
			// speed is always applied.
			if(Input.GetKey(KeyCode.C))
			{
				if (!hand.animation.isPlaying)
				{
					crch = 0.4f;
				}
				spd = crchSpeed * 0.2f;
				isCrouching = true;
			}
			
			// Holding C while the light is up lowers it once, because flashlight turns false on
			// that frame.
			if (Input.GetKey(KeyCode.C) && flashlight)
			{
				flashlight = false;
				hand.animation.Play("baja");
				hand.animation.wrapMode = WrapMode.Once;
				audio.PlayOneShot(onoff);	
			}
			
			// F only works once picking up the flashlight has set gameManager.linterna, and not
			// while crouching. Each release toggles the flag.
			if(gameManager.linterna){
				if (Input.GetKeyUp(KeyCode.F) && !isCrouching)
				{
					if (flashlight)
					{
						flashlight = false;
						hand.animation.Play("baja");
						hand.animation.wrapMode = WrapMode.Once;
						audio.PlayOneShot(onoff);		
					}else 
					{
						flashlight = true;
						hand.animation.Play("levanta");
						hand.animation.wrapMode = WrapMode.Once;
						audio.PlayOneShot(onoff);		
					}
				}
			}
			
			// When the one-shot raise finishes, the hand cross-fades to the looping carry
			// animation.
			if(!hand.animation.isPlaying && flashlight)
			{
				hand.animation.wrapMode = WrapMode.Loop;
				hand.animation.CrossFade("lleva");
			}
			
			// Each nonzero code is handled on the same key release, so an item, a photo and a
			// puzzle in range together are all processed. The codes are not cleared here.
			if(Input.GetKeyUp(KeyCode.E)){
				if(elem_activo != 0){
					AgregarElementoInventario(elem_activo);
					showGUI = true;
					timer_gui = 1.5f;
				}
				if(foto_activa != 0){
					AgregarFotoAlbum(foto_activa);
					showGUI = true;
					timer_gui = 1.7f;
					es_foto = true;
				}
				if(puzzle_activo != 0){
					IniciarPuzzle(puzzle_activo);
				}
			}
			
			// The middle mouse button narrows the field of view at 50 degrees per second toward
			// 30, and releasing it widens the view back toward 60. The bound is checked before
			// each step, so the value can end slightly past either bound.
			if(Input.GetKey(KeyCode.Mouse2)){
				if(camPlayerView.fieldOfView >= 30){
					camPlayerView.fieldOfView -= Time.deltaTime*50;
				}
			}else{
				if(camPlayerView.fieldOfView <= 60){
					camPlayerView.fieldOfView += Time.deltaTime*50;
				}
			}
			
			// Build movement parent and trigger movement
			chMotor.movement.maxForwardSpeed = spd;
			
			// Eases the vertical scale toward the target, then moves the body by half the
			// controller height times the scale change. For example, with height 2, a drop from
			// 0.65 to 0.6 lowers the body by 0.05.
			float _oldY = tr.localScale.y;
			Vector3 _tempScale = tr.localScale;
			Vector3 _tempPos = tr.position;
			
			_tempScale.y = Mathf.Lerp(tr.localScale.y, crch, 5 * Time.deltaTime);
			tr.localScale = _tempScale;
			
			_tempPos.y += dist * (tr.localScale.y - _oldY);
			tr.position = _tempPos;
		}
		
		// Disabled in the Condensado level and during a puzzle. Opening the album freezes the
		// player and frees the cursor, and closing it reverses both.
		if(Application.loadedLevelName != "Condensado"){
			if(Input.GetKeyUp(KeyCode.H) && !gameManager.puzzle_iniciado){
				if(album_enabled){
					album_enabled = false;
					gameManager.album_iniciado = false;
					camAlbum.enabled = false;
					UnFreezeJugador();
					Screen.showCursor = false;
					Screen.lockCursor = true;
				}else{
					album_enabled = true;
					camAlbum.enabled = true;
					gameManager.album_iniciado = true;
					FreezeJugador();
					Screen.showCursor = true;
					Screen.lockCursor = false;
				}
			}
		}
	}
	
	public bool esta_corriendo(){
		return is_running;
	}
	
	public void NoDejarCorrer(){
		no_correr = true;
	}
	
	public void DejarCorrer(){
		no_correr = false;
	}
	
	/// <summary>
	/// Does nothing if the light is already off. PrendeLinterna is the raising counterpart, and
	/// PrendeLinternaEnSilencio raises without the switch sound.
	/// </summary>
	public void ApagaLinterna(){
		if(flashlight){
			flashlight = false;
			hand.animation.Play("baja");
			hand.animation.wrapMode = WrapMode.Once;
			audio.PlayOneShot(onoff);		
		}
	}
		
	public void PrendeLinterna(){
		if(flashlight == false){
			flashlight = true;
			hand.animation.Play("levanta");
			hand.animation.wrapMode = WrapMode.Once;
			audio.PlayOneShot(onoff);
		}
	}
	
	public void PrendeLinternaEnSilencio(){
		if(flashlight == false){
			flashlight = true;
			hand.animation.Play("levanta");
			hand.animation.wrapMode = WrapMode.Once;
		}
	}
		
	/// <summary>
	/// Stops the motor and feet and hides the arm camera but keeps the view camera. Both MouseLook
	/// components get zero ranges and the Y axis only.
	/// </summary>
	public void PauseJugador() {
		chMotor.SetControllable(false);
		freezedPlayer = true;
		// SendMessage with default options reports an error if nothing on the feet object handles
		// FreezeFoot.
		pies.SendMessage("FreezeFoot");
		camPlayerBrazo.enabled = false;

		MouseLook mloo = main_cam_mouse.GetComponent<MouseLook>();
		mloo.minimumX = 0;
		mloo.maximumX = 0;
		mloo.minimumY = 0;
		mloo.maximumY = 0;
		mloo.axes = MouseLook.RotationAxes.MouseY;

		MouseLook mlo = player_mouse.GetComponent<MouseLook>();
		mlo.minimumX = 0;
		mlo.maximumX = 0;
		mlo.minimumY = 0;
		mlo.maximumY = 0;
		mlo.axes = MouseLook.RotationAxes.MouseY;
	}
	
	/// <summary>
	/// Same lock as PauseJugador but leaves both cameras on. CamScareOn uses it before switching to
	/// the scare camera.
	/// </summary>
	public void ScareJugador() {
		chMotor.SetControllable(false);
		freezedPlayer = true;
		pies.SendMessage("FreezeFoot");

		MouseLook mloo = main_cam_mouse.GetComponent<MouseLook>();
		mloo.minimumX = 0;
		mloo.maximumX = 0;
		mloo.minimumY = 0;
		mloo.maximumY = 0;
		mloo.axes = MouseLook.RotationAxes.MouseY;

		MouseLook mlo = player_mouse.GetComponent<MouseLook>();
		mlo.minimumX = 0;
		mlo.maximumX = 0;
		mlo.minimumY = 0;
		mlo.maximumY = 0;
		mlo.axes = MouseLook.RotationAxes.MouseY;
	}
	
	/// <summary>
	/// Locks only the motor and feet and leaves the mouse limits and cameras alone.
	/// UnFreezeJugadorToScare undoes exactly this.
	/// </summary>
	public void FreezeJugadorToScare() {
		chMotor.SetControllable(false);
		freezedPlayer = true;
		pies.SendMessage("FreezeFoot");
	}
	
	public void UnFreezeJugadorToScare() {
		chMotor.SetControllable(true);
		freezedPlayer = false;
		pies.SendMessage("UnFreezeFoot");
	}
	
	/// <summary>
	/// Full freeze used by the album and puzzles. UnFreezeJugador restores everything it changes.
	/// </summary>
	public void FreezeJugador() {
		chMotor.SetControllable(false);
		freezedPlayer = true;
		pies.SendMessage("FreezeFoot");
		camPlayerView.enabled = false;
		camPlayerBrazo.enabled = false;

		MouseLook mloo = main_cam_mouse.GetComponent<MouseLook>();
		mloo.minimumX = 0;
		mloo.maximumX = 0;
		mloo.minimumY = 0;
		mloo.maximumY = 0;
		mloo.axes = MouseLook.RotationAxes.MouseY;

		MouseLook mlo = player_mouse.GetComponent<MouseLook>();
		mlo.minimumX = 0;
		mlo.maximumX = 0;
		mlo.minimumY = 0;
		mlo.maximumY = 0;
		mlo.axes = MouseLook.RotationAxes.MouseY;
	}
	
	/// <summary>
	/// Restores a horizontal range of 0 to 360 and a vertical range of -45 to 60. Only player_mouse
	/// returns to both axes; main_cam_mouse stays on Y.
	/// </summary>
	public void UnFreezeJugador() {
		chMotor.SetControllable(true);
		freezedPlayer = false;
		pies.SendMessage("UnFreezeFoot");
		camPlayerView.enabled = true;
		camPlayerBrazo.enabled = true;

		MouseLook mloo = main_cam_mouse.GetComponent<MouseLook>();
		mloo.minimumX = 0;
		mloo.maximumX = 360;
		mloo.minimumY = -45;
		mloo.maximumY = 60;
		mloo.axes = MouseLook.RotationAxes.MouseY;

		MouseLook mlo = player_mouse.GetComponent<MouseLook>();
		mlo.minimumX = 0;
		mlo.maximumX = 360;
		mlo.minimumY = -45;
		mlo.maximumY = 60;
		mlo.axes = MouseLook.RotationAxes.MouseXAndY;
	}
	
	/// <summary>
	/// Narrows only the horizontal range to 0..1, leaving the vertical limits and cameras
	/// untouched. The end of a blackness period calls the matching unfreeze.
	/// </summary>
	public void FreezeJugadorSinCamara() {
		chMotor.SetControllable(false);
		freezedPlayer = true;
		pies.SendMessage("FreezeFoot");

		MouseLook mloo = main_cam_mouse.GetComponent<MouseLook>();
		mloo.minimumX = 0f;
		mloo.maximumX = 1f;
		mloo.axes = MouseLook.RotationAxes.MouseY;

		MouseLook mlo = player_mouse.GetComponent<MouseLook>();
		mlo.minimumX = 0f;
		mlo.maximumX = 1f;
		mlo.axes = MouseLook.RotationAxes.MouseY;
	}
	
	public void UnFreezeJugadorSinCamara() {
		chMotor.SetControllable(true);
		freezedPlayer = false;
		pies.SendMessage("UnFreezeFoot");

		MouseLook mloo = main_cam_mouse.GetComponent<MouseLook>();
		mloo.minimumX = 0;
		mloo.maximumX = 360;
		mloo.minimumY = -45;
		mloo.maximumY = 60;
		mloo.axes = MouseLook.RotationAxes.MouseY;

		MouseLook mlo = player_mouse.GetComponent<MouseLook>();
		mlo.minimumX = 0;
		mlo.maximumX = 360;
		mlo.minimumY = -45;
		mlo.maximumY = 60;
		mlo.axes = MouseLook.RotationAxes.MouseXAndY;
	}
	
	private void EnableFingerPress() {
		plyStatus = estado.fingerPress;
	}
	
	private void DisableFingerPress() {
		plyStatus = estado.idle;
	}
	
	private Vector3 lastPos;
	
	/// <summary>
	/// Returns true when the object moved more than 0.001 units since the previous call, and stores
	/// the position for the next call.
	/// </summary>
	private bool EstaQuieto() {
		Vector3 velocity = transform.position - lastPos;
		lastPos = transform.position;
		return velocity.magnitude > 0.001;
	}
	
	/// <summary>
	/// OnGUI lowers timer_black by 2 times deltaTime on each call and ends the black screen below
	/// zero.
	/// </summary>
	public void GoBlackness(float timer_black){
		tiempo_en_negro = timer_black;
		blackness = true;
	}
	
	/// <summary>
	/// Finds the target by object name. If no object matches, target_scare is null when Update uses
	/// it during the scare.
	/// </summary>
	public void AssignTargetScare(string who){
		target_scare = GameObject.Find(who);
	}
	
	/// <summary>
	/// Only 1 turns height matching on; any other value turns it off.
	/// </summary>
	public void AssignPosicionCamara(int s_n){
		if(s_n == 1){
			asign_pos_camara = true;
		}else{
			asign_pos_camara = false;
		}
	}
	
	/// <summary>
	/// Moves the light back from linterna_2 to linterna only if the swap happened, then returns to
	/// the player view camera.
	/// </summary>
	public void CamScareOff(){
		asign_pos_camara = false;
		UnFreezeJugador();
		if(linterna_2.enabled){
			linterna.enabled = true;
			linterna_2.enabled = false;
		}
		camScareJosh.enabled = false;
		camPlayerView.enabled = true;
		moving_scare_camera = false;
	}
	
	/// <summary>
	/// tiempo is divided by the 1.5-per-second rate, so 3 gives 2 s of turning. The light is moved
	/// to linterna_2 only if it was on.
	/// </summary>
	public void CamScareOn(float tiempo){
		if(linterna.enabled){
			linterna.enabled = false;
			linterna_2.enabled = true;
		}
		ScareJugador();
		tiempo_en_scare = tiempo;
		camScareJosh.enabled = true;
		camPlayerView.enabled = false;
		if(apagon_sonido_entra == false){
			audio.volume = 100;
			audio.PlayOneShot(apagon);
			apagon_sonido_entra = false;
		}
		moving_scare_camera = true;
	}
	
	/// <summary>
	/// Maps a trigger's Descripcion to the code that AgregarElementoInventario expects and keeps
	/// its icon. t_trigger_chest and unknown names leave the code unchanged.
	/// </summary>
	public void ActivarElementoInventario(ElementoInventario ele){
		switch(ele.Descripcion){
			case "t_trigger_lantern":
				elem_activo = -1;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "t_trigger_llave":
				elem_activo = 1;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "t_trigger_fuse":
				elem_activo = 2;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "t_trigger_llave_chest_pb":
				elem_activo = 4;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "t_trigger_chest":
			break;
			case "t_trigger_lobotomy_1":
				elem_activo = 3;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "t_trigger_axe":
				elem_activo = 5;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
		}
	}
	
	/// <summary>
	/// Photo codes 1 to 5 for AgregarFotoAlbum. Unknown names change nothing.
	/// </summary>
	public void ActivarFotoAlbum(ElementoInventario ele){
		switch(ele.Descripcion){
			case "f_trigger_base_1":
				foto_activa = 1;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "f_trigger_base_2":
				foto_activa = 2;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "f_trigger_pb_3":
				foto_activa = 3;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "f_trigger_pb_4":
				foto_activa = 4;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
			case "f_trigger_pb_5":
				foto_activa = 5;
				icono_elemento_GUI = ele.TIconoElemento;
			break;
		}
	}
	
	/// <summary>
	/// Codes 1 and 2 select the base and pb puzzle cameras in IniciarPuzzle. No icon is stored for
	/// puzzles.
	/// </summary>
	public void ActivarElementoPuzzle(ElementoInventario ele){
		switch(ele.Descripcion){
			case "p_trigger_base":
				puzzle_activo = 1;
			break;
			case "p_trigger_pb":
				puzzle_activo = 2;
			break;
		}
	}
	
	/// <summary>
	/// gameManager.puzzle_iniciado is set after the switch for any number. While it is set, the H
	/// key and the pickup notice stay blocked.
	/// </summary>
	public void IniciarPuzzle(int _puzzle){
		switch(_puzzle){
			case 1 :
				camPuzzleBase.enabled = true;
				camPlayerBrazo.enabled = false;
				camPlayerView.enabled = false;
				FreezeJugador();
				Screen.lockCursor = false;
				Screen.showCursor = true;
			break;
			case 2 :
				camPuzzlePB.enabled = true;
				camPlayerBrazo.enabled = false;
				camPlayerView.enabled = false;
				FreezeJugador();
				Screen.lockCursor = false;
				Screen.showCursor = true;
			break;
		}
		gameManager.puzzle_iniciado = true;
	}
	
	/// <summary>
	/// Only puzzle 1 has cleanup: it tells p_trigger_base that it was taken and marks the basement
	/// puzzle solved.
	/// </summary>
	public void PuzzleResueltoEliminar(int _puzzle){
		switch(_puzzle){
			case 1 :
				GameObject pt_base = GameObject.Find("p_trigger_base");
				pt_base.SendMessage("ElementoTomado");
				gameManager.puzzleBasementResuelto = true;
			break;
		}
	}
	
	/// <summary>
	/// The caller passes the puzzle camera to turn off, because this class does not record which
	/// puzzle is open.
	/// </summary>
	public void SalirPuzzle(Camera _camPuzzle){
		camPlayerBrazo.enabled = true;
		camPlayerView.enabled = true;
		_camPuzzle.enabled = false;
		UnFreezeJugador();
		gameManager.puzzle_iniciado = false;
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}
	
	public void UtilizarElementoInventario(string _elemento){
		switch(_elemento){
			case "u_trigger_llave":
			break;
		}
	}
	
	public void DesactivarElementoInventario(){
		elem_activo = 0;
		foto_activa = 0;
		puzzle_activo = 0;
	}
	
	public void DisableGUICharMovement(){
		showGUI = false;
	}
	
	/// <summary>
	/// Builds the entry, destroys the world object by name, tells its trigger it was taken and
	/// requests a speech line. The flashlight (-1) is not added to lsInventario; instead it sets
	/// gameManager.linterna, which unlocks F, and it also disables its trigger. Codes 1 and 4 share
	/// the message and description and differ only in NroElemento.
	/// </summary>
	public void AgregarElementoInventario(int _elemento){
		ElementoInventario eInv = new ElementoInventario();
		switch(_elemento){
			case -1 :
				mensajeGUI = "YOU'VE PICKED UP A FLASHLIGHT";
				eInv.ElementoEncontrado = true;
				eInv.ElementoUtilizado = false;
				eInv.Descripcion = "Linterna";
				eInv.NroElemento = -1;
				eInv.TIconoElemento = icono_elemento_GUI;
				gameManager.linterna = true;
				GameObject linterna_limpio = GameObject.Find("lantern_2");
				Destroy(linterna_limpio);
				GameObject triger_act_linterna =GameObject.Find("t_trigger_lantern");
				triger_act_linterna.SendMessage("ElementoTomado");
				triger_act_linterna.SendMessage("DisableGO");
				audio_speeches.SendMessage("Speech",3);
			break;
			case 1 :
				mensajeGUI = "YOU'VE PICKED UP AN OLD RUSTY KEY";
				eInv.ElementoEncontrado = true;
				eInv.ElementoUtilizado = false;
				eInv.Descripcion = "Llave vieja";
				eInv.NroElemento = 1;
				eInv.TIconoElemento = icono_elemento_GUI;
				gameManager.lsInventario.Add(eInv);
				GameObject llave = GameObject.Find("key");
				Destroy(llave);
				GameObject triger_act =GameObject.Find("t_trigger_llave");
				triger_act.SendMessage("ElementoTomado");
				audio_speeches.SendMessage("Speech",4);
			break;
			case 2 :
				mensajeGUI = "YOU'VE PICKED UP A FUSE";
				eInv.ElementoEncontrado = true;
				eInv.ElementoUtilizado = false;
				eInv.Descripcion = "Fuse";
				eInv.NroElemento = 2;
				eInv.TIconoElemento = icono_elemento_GUI;
				gameManager.lsInventario.Add(eInv);
				GameObject fuse = GameObject.Find("fuse");
				Destroy(fuse);
				GameObject triger_act_fuse =GameObject.Find("t_trigger_fuse");
				triger_act_fuse.SendMessage("ElementoTomado");
				audio_speeches.SendMessage("Speech",2);
			break;
			case 3 :
				mensajeGUI = "YOU'VE PICKED UP A LOBOTOMY ITEM";
				eInv.ElementoEncontrado = true;
				eInv.ElementoUtilizado = false;
				eInv.Descripcion = "Lobotomy_1";
				eInv.NroElemento = 3;
				eInv.TIconoElemento = icono_elemento_GUI;
				gameManager.lsInventario.Add(eInv);
				GameObject lob_1 = GameObject.Find("lobotomy_1");
				Destroy(lob_1);
				GameObject triger_act_lob_1 =GameObject.Find("t_trigger_lobotomy_1");
				triger_act_lob_1.SendMessage("ElementoTomado");
				audio_speeches.SendMessage("Speech",4);
			break;
			case 4 :
				mensajeGUI = "YOU'VE PICKED UP AN OLD RUSTY KEY";
				eInv.ElementoEncontrado = true;
				eInv.ElementoUtilizado = false;
				eInv.Descripcion = "Llave vieja";
				eInv.NroElemento = 4;
				eInv.TIconoElemento = icono_elemento_GUI;
				gameManager.lsInventario.Add(eInv);
				GameObject llave_chest = GameObject.Find("key_chest");
				Destroy(llave_chest);
				GameObject triger_act_chest =GameObject.Find("t_trigger_llave_chest_pb");
				triger_act_chest.SendMessage("ElementoTomado");
				audio_speeches.SendMessage("Speech",4);
			break;
			case 5:
				mensajeGUI = "YOU'VE PICKED UP AN AXE";
				eInv.ElementoEncontrado = true;
				eInv.ElementoUtilizado = false;
				eInv.Descripcion = "Hachaa";
				eInv.NroElemento = 5;
				eInv.TIconoElemento = icono_elemento_GUI;
				gameManager.lsInventario.Add(eInv);
				GameObject axe = GameObject.Find("hacha");
				Destroy(axe);
				GameObject triger_act_axe =GameObject.Find("t_trigger_axe");
				triger_act_axe.SendMessage("ElementoTomado");
				audio_speeches.SendMessage("Speech",5);
			break;
		}
	}

	/// <summary>
	/// Stores the photo number in gameManager.lsFotos, destroys the photo object and notifies its
	/// trigger. Speech 1 is sent for every number.
	/// </summary>
	public void AgregarFotoAlbum(int _foto){
		switch(_foto){
			case 1 :
				mensajeGUI = "IT'S A POLAROID PICTURE";
				gameManager.lsFotos.Add(_foto);
				GameObject foto_1 = GameObject.Find("foto_base_1");
				Destroy(foto_1);
				GameObject triger_act_foto_1 =GameObject.Find("f_trigger_base_1");
				triger_act_foto_1.SendMessage("ElementoTomado");
			break;
			case 2 :
				mensajeGUI = "IT'S A POLAROID PICTURE";
				gameManager.lsFotos.Add(_foto);
				GameObject foto_2 = GameObject.Find("foto_base_2");
				Destroy(foto_2);
				GameObject triger_act_foto_2 =GameObject.Find("f_trigger_base_2");
				triger_act_foto_2.SendMessage("ElementoTomado");
			break;
			case 3 :
				mensajeGUI = "IT'S A POLAROID PICTURE";
				gameManager.lsFotos.Add(_foto);
				GameObject foto_3 = GameObject.Find("foto_pb_3");
				Destroy(foto_3);
				GameObject triger_act_foto_3 =GameObject.Find("f_trigger_pb_3");
				triger_act_foto_3.SendMessage("ElementoTomado");
			break;
			case 4 :
				mensajeGUI = "IT'S A POLAROID PICTURE";
				gameManager.lsFotos.Add(_foto);
				GameObject foto_4 = GameObject.Find("foto_pb_4");
				Destroy(foto_4);
				GameObject triger_act_foto_4 =GameObject.Find("f_trigger_pb_4");
				triger_act_foto_4.SendMessage("ElementoTomado");
			break;
			case 5 :
				mensajeGUI = "IT'S A POLAROID PICTURE";
				gameManager.lsFotos.Add(_foto);
				GameObject foto_5 = GameObject.Find("foto_pb_5");
				Destroy(foto_5);
				GameObject triger_act_foto_5 =GameObject.Find("f_trigger_pb_5");
				triger_act_foto_5.SendMessage("ElementoTomado");
			break;
		}
		audio_speeches.SendMessage("Speech",1);
	}
		
	/// <summary>
	/// The notice appears only when no puzzle or album is open. Items show the message and icon,
	/// while photos show the picture centred plus the album corner texture.
	/// </summary>
	void OnGUI(){
		if(blackness == false){
			if(showGUI == true && !gameManager.puzzle_iniciado && !gameManager.album_iniciado) {
				GUI.skin = gskin;
				if(es_foto == false){
					GUI.Label(medio,mensajeGUI,guifontsize);
					GUI.DrawTexture(icono_GUI_rect,icono_elemento_GUI,ScaleMode.ScaleToFit);
				}else{
					GUI.DrawTexture(foto_GUI_rect,icono_elemento_GUI,ScaleMode.ScaleToFit);
					GUI.DrawTexture(icono_GUI_rect,album_gui_abajo_derecha,ScaleMode.ScaleToFit);
				}
			}
		}else{
			// OnGUI runs once per GUI event, which can be several times a frame, so this countdown
			// can fall faster than 2 per second. The black texture is drawn on every call until
			// the countdown ends.
			if(tiempo_en_negro >= 0){
				tiempo_en_negro -= Time.deltaTime*2;
			}else{
				blackness = false;
				UnFreezeJugadorSinCamara();
				apagon_sonido_entra = false;
			}
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),blackness_back,ScaleMode.StretchToFill);
		}
	}
}
