/*
 * Runs a scripted elevator sequence with quick-time prompts. It moves its own transform between
 * set heights and sends messages to scene objects it finds by name. The seven public phase methods
 * each set one phase flag and clear the other six, and Update runs only the block for the flag
 * that is set. Update also ends the two travel phases itself when the height limit is reached,
 * then waits for the next phase call. Five key prompts gate progress, and failing one sets a death
 * flag that OnGUI turns into a full-screen image. While a death flag is set, any key reloads a
 * level.
 */
using UnityEngine;
using System.Collections.Generic;

public class movimiento : MonoBehaviour {
	
	private CharacterMotor chMotor;
	/// <summary>
	/// Phase flags. When they are set only through the phase methods, at most one is true, so each
	/// frame Update runs a single phase block.
	/// </summary>
	public bool moverArriba = false;
	public bool moverAbajo = false;
	public bool shakeArriba = false;
	public bool shakeAbajo = false;
	public bool detenerArriba = false;
	public bool detenerAbajo = false;
	public bool finaliza = false;
	/// <summary>
	/// Makes sure the light's "Sonido" message is sent only once per run.
	/// </summary>
	private bool sonido_luz = false;
	private bool panel_caido = false;
	/// <summary>
	/// Travel speeds in world units per second; Update multiplies them by Time.deltaTime.
	/// </summary>
	public float velocidadSube = 1000f;
	public float velocidadBaja = 1000f;
	public float speed = 0.3f;
	/// <summary>
	/// Countdown for the stop-at-top phase. It drops by speed per second, so with the defaults of
	/// 1.0 and 0.3 it reaches zero after about 3.3 seconds. The light flicker windows and the mouse
	/// prompt are keyed to its value.
	/// </summary>
	public float tiempo = 1.0f;
	/// <summary>
	/// These three timers also drop by speed per second. With the default of 6 and speed 0.3, each
	/// one runs for 6 / 0.3 = 20 seconds.
	/// </summary>
	public float tiempo_abre = 6f;
	public float tiempo_sale = 6f;
	public float tiempo_carga_siguiente = 6f;
	public float tiempo_arranque = 0.3f;
	/// <summary>
	/// Each shake intensity drops by its decay once per frame, not per second, so the shake length
	/// depends on frame rate. For example, intensity 1 with decay 0.1 lasts 10 frames.
	/// </summary>
	public float shake_intensity_up = 0; 
	public float shake_decay_up = 0;
	public float shake_intensity_down = 0; 
	public float shake_decay_down = 0;
	public float shake_intensity_final=0; 
	public float shake_decay_final=0;
	public Object lighting;
	private bool lightInstanciado=false;
	public Transform camera_pos;
	public Transform camDummy_pos;
	/// <summary>
	/// Saved in Start. It is passed back to the camera each time a shake ends so the camera can
	/// return to this position.
	/// </summary>
	private Vector3 posiscion_camera_original;
	public GameObject luz_piso_pb;
	public GameObject luz_piso_1;
	public GameObject luz_piso_2;
	public GameObject luz_piso_3;
	public GameObject luz_piso_4;

	private float blink_button_time=10f;

	//Mostrar Indicadores
	private bool verE=false;
	private bool verMouse=false;
	private bool verEMouseA=false;
	private bool verW=false;
	private bool verSpaceW=false;
		
	//controlar pasos qte
	private bool qte_1_ok=false;
	private bool qte_2_ok=false;
	private bool qte_3_ok=false;
	private bool qte_4_ok=false;
	private bool qte_5_ok=false;
	private bool finalizo_qte_ok = false;

	/// <summary>
	/// Set when the click or key combo is made. The prompt then stays hidden even though the
	/// countdown condition that showed it still holds.
	/// </summary>
	private bool qte_2_accion=false;
	private bool qte_3_accion=false;

	//Capturar qte Kedada Escape
	private bool shwin_1=false;
	private bool shwin_2=false;
	private bool shwin_3=false;
	private bool shwin_4=false;
	private bool shwin_5=false;

	//qte muerte
	private bool muerte_1=false;
	private bool muerte_2=false;
	public Texture2D texMuerte_1;
	public Texture2D texMuerte_2;
	private Rect medio;
	private Rect medio_e_w_m;
	private Rect medio_muerte;

	public Camera camJugador;
	public AudioClip shwinnnn;
	public AudioClip press_btn;
	public AudioClip palma;
	public AudioClip golpe;
	public AudioClip up;
	public AudioClip salir;	

	public GameObject mano_press_btn;
	/// <summary>
	/// Each hand goes through three stages: the camera turns toward it (cam_move), its animation
	/// plays (pressed), then it is destroyed.
	/// </summary>
	private bool mano_btn_pressed=false;
	private bool mano_btn_cam_move =false;
	public GameObject mano_palm_btn;
	private bool mano_palm_pressed=false;
	private bool mano_palm_cam_move =false;
	public GameObject mano_fist_btn;
	private bool mano_fist_pressed=false;
	private bool mano_fist_cam_move =false;
	

	//Gui elements
	public List<Texture2D> lsTexturasE = new List<Texture2D>();
	public List<Texture2D> lsTexturasW = new List<Texture2D>();
	public List<Texture2D> lsTexturasM = new List<Texture2D>();
	public List<Texture2D> lsTexturasEMA = new List<Texture2D>();
	public List<Texture2D> lsTexturasWS = new List<Texture2D>();
	public List<Texture2D> lsTexturasMuerte = new List<Texture2D>();
	/// <summary>
	/// One animation clock shared by all prompts. Whichever prompt is visible advances it and wraps
	/// it.
	/// </summary>
	public float timer_gui_qte = 1f;
	public float timer_gui_muerte = 10f;
	public Texture2D textDie;
	public int fps;
	private bool timer_gui_qte_on=false;

	public float bullettime=2f;
	
	/// <summary>
	/// Hides and locks the cursor, shows the first prompt, and sizes the prompt and death
	/// rectangles once. The prompt size uses integer division. On a 1920x1080 screen the prompt
	/// rectangle is x 768, y 867, width 320, height 160. camera_pos must be assigned before Start
	/// runs.
	/// </summary>
	void Start(){
		Screen.lockCursor = true;
		Screen.showCursor = false;
		verE=true;
		medio_e_w_m = new Rect(Screen.width/2- Screen.width/10,Screen.height-Screen.width/9,Screen.width/6,Screen.width/6/2);
		medio_muerte = new Rect(0,0,Screen.width,Screen.height);
		posiscion_camera_original=camera_pos.position;
	}

	/// <summary>
	/// Sets up a freshly added MouseLook: both axes, sensitivity 2, yaw 0 to 360, pitch -30 to 60.
	/// </summary>
	private void CrearMouseLook(MouseLook ml){
		ml.scriptEnabled=true;
		ml.axes=MouseLook.RotationAxes.MouseXAndY;
		ml.sensitivityX=2;
		ml.sensitivityY=2;
		ml.minimumX=0;
		ml.maximumX=360;
		ml.minimumY=-30;
		ml.maximumY=60;
	}
					
	void Update () {
		// The death check comes first. Because the Escape branch is an else-if, Escape is ignored
		// while dead. In the loop scene every exit goes through the Loading scene to Demo_Ending.
		// The rest of Update still runs after this check.
		if (muerte_1 || muerte_2) {
			if (Input.anyKey) {
				if(Application.loadedLevelName!="Escena_QTE_Loop"){	
					Application.LoadLevel("Escena_QTE");	
				}else{
					LoadingScreen.a_cargar="Demo_Ending";
					Application.LoadLevel("Loading");
				}
			}
		}
		else if ((Input.GetKey(KeyCode.Escape))) {
			if(Application.loadedLevelName!="Escena_QTE_Loop"){
				LoadingScreen.a_cargar="Menu";
				Application.LoadLevel("Loading");
			}else{
				LoadingScreen.a_cargar="Demo_Ending";
				Application.LoadLevel("Loading");
			}
		}

		// Each hand animation starts only once the camera yaw, rounded to whole degrees, matches
		// this target's yaw of about 59.
		Quaternion targetRotation = Quaternion.Euler(0,59.33092f,0);
		// With the defaults of 0.3 and speed 0.3, this reaches zero after about one second. The
		// lift block below then opens even if the E prompt was never pressed. A successful press
		// forces it to zero.
		tiempo_arranque-=Time.deltaTime*speed;
		// First prompt: releasing E removes mouse look and starts turning the camera toward the
		// button hand.
		if (!qte_1_ok) {
			if(!timer_gui_qte_on){
				timer_gui_qte_on=true;
				// The value 30 is pulled back to 1 on the first E prompt draw, because that prompt
				// wraps at 10.
				timer_gui_qte=30f;
			}
			if( Input.GetKeyUp(KeyCode.E)){
				Object.Destroy(camJugador.GetComponent<MouseLook>());
				mano_btn_cam_move=true;
				verE=false;
				if(!shwin_1){
					audio.PlayOneShot(press_btn);
					shwin_1=true;
				}
			}	
			
			if(mano_btn_cam_move==true){
				camJugador.transform.rotation=Quaternion.Slerp(camJugador.transform.rotation,targetRotation,Time.deltaTime*3);	
			}
			
			// Slerp at rate deltaTime*3 only approaches the target, so comparing rounded degrees
			// is what lets this step finish.
			if(Mathf.Round(camJugador.transform.rotation.eulerAngles.y)==Mathf.Round(targetRotation.eulerAngles.y) && mano_btn_cam_move==true){
				mano_btn_cam_move=false;
				mano_btn_pressed=true;
				mano_press_btn.animation.Play();
			}
			
			// When the press animation ends, the hand is removed and tiempo_arranque is forced to
			// zero. This opens the phase blocks below even if the countdown has time left.
			if(mano_btn_pressed==true && mano_press_btn.animation.isPlaying==false){
				tiempo_arranque=0;
				Destroy(mano_press_btn);
				mano_btn_pressed=false;
				qte_1_ok=true;
			}	
		}	
		else if (moverArriba == true && moverAbajo == false && shakeArriba == false
		    && shakeAbajo == false && detenerArriba == false && detenerAbajo == false && finaliza == false) {
			if(!camJugador.GetComponent<MouseLook>()){
				camJugador.gameObject.AddComponent("MouseLook");
				MouseLook ml = camJugador.GetComponent<MouseLook>();
				CrearMouseLook(ml);
				ml.SendMessage("SettearY",targetRotation.eulerAngles.x);
			}
		}	

		if (tiempo_arranque <= 0f) {
			// Each name is looked up every frame while the gate is open. Any object that is not
			// found leaves null here, and sending it a message throws.
			GameObject cameraObject = GameObject.Find ("Camera");
			GameObject ascensor = GameObject.Find ("as");
			GameObject luz_ascensor = GameObject.Find ("luz_ascensor");
			GameObject humo = GameObject.Find ("humo");

			GameObject sparks1 = GameObject.Find ("sparks1");
			GameObject sparks2 = GameObject.Find ("sparks2");
			GameObject sparks3 = GameObject.Find ("sparks3");
			GameObject sparks4 = GameObject.Find ("sparks4");

			GameObject sparks1_d = GameObject.Find ("sparks1_d");
			GameObject sparks2_d = GameObject.Find ("sparks2_d");
			GameObject sparks3_d = GameObject.Find ("sparks3_d");
			GameObject sparks4_d = GameObject.Find ("sparks4_d");

			if (moverArriba == true) {
				ascensor.SendMessage ("Mover");
				// Translation uses (0,-1,0), so y falls until it is at or below -180. Then the
				// flag clears and the camera is told to shake; the next phase waits for a phase
				// call.
				if (transform.position.y > -180) {
					transform.Translate (new Vector3 (0, -1, 0) * velocidadSube * Time.deltaTime);
				} else {
					moverArriba = false;
					cameraObject.SendMessage ("SacudeArriba");
				}
			}
			if (shakeArriba == true) {
				// After the intensity runs out, both messages are sent again every frame until the
				// phase changes.
				if (shake_intensity_up > 0) {
					cameraObject.SendMessage ("ShakeUp",shake_intensity_up);
					shake_intensity_up -= shake_decay_up;
				} else {
					cameraObject.SendMessage ("DesactivarShakeUp",posiscion_camera_original);
					cameraObject.SendMessage ("DetenerArriba");
				}
			}
			
			if (detenerArriba == true) {

				// With the default tiempo of 1.0 this is true at once, so the mouse prompt appears
				// as soon as the phase starts.
				if(tiempo<=2.2f && !qte_2_accion){
					verMouse=true;
				}
					
				if(tiempo<=1.2f && sonido_luz==false){
					luz_ascensor.SendMessage("Sonido");
					sonido_luz=true;
				}

				// The flicker is a timeline on tiempo in windows 0.1 to 0.2 wide. Each message
				// repeats every frame its window covers. A window above the starting value of
				// tiempo never fires.
				if (tiempo <= 1.2f && tiempo > 1.0f ) {
					luz_ascensor.SendMessage ("Apaga");
					luz_piso_pb.SendMessage ("Apaga");
					luz_piso_1.SendMessage ("Apaga");
					luz_piso_2.SendMessage ("Apaga");
					luz_piso_3.SendMessage ("Apaga");
					luz_piso_4.SendMessage ("Apaga");
				}
				if (tiempo <= 0.8f && tiempo > 0.7f ) {
					luz_ascensor.SendMessage ("Prende");
				}
				if (tiempo <= 0.6f && tiempo > 0.5f ) {
					luz_ascensor.SendMessage ("Apaga");
				}
				if (tiempo <= 0.4f && tiempo > 0.3f ) {
					luz_ascensor.SendMessage ("Prende");
				}
				if (tiempo <= 0.2f && tiempo > 0.1f ) {
					luz_ascensor.SendMessage ("Apaga");
				}
				if (tiempo < 0.05f) {
					luz_ascensor.SendMessage ("PrendeRojo");
					luz_ascensor.SendMessage ("SonidoStop");
				}

				tiempo -= Time.deltaTime*speed;
				// Once tiempo is at or below zero, "Caer" is sent every frame until the phase
				// changes.
				if (tiempo <= 0f) {
					cameraObject.SendMessage ("Caer");
				}
					
				// Second prompt: a left click while tiempo is at or below 2.2. The palm hand then
				// follows the same turn, animate, destroy stages as the first hand, turning faster
				// at rate 5.
				if (!qte_2_ok && tiempo <= 2.2f) {
					if (Input.GetKeyUp(KeyCode.Mouse0)){
						Object.Destroy(camJugador.GetComponent<MouseLook>());
						mano_palm_cam_move=true;
						verMouse=false;
						qte_2_accion=true;
						if(!shwin_2){
							audio.PlayOneShot(palma);
							shwin_2=true;
						}
					}	
			
					if(mano_palm_cam_move==true){
						camJugador.transform.rotation=Quaternion.Slerp(camJugador.transform.rotation,targetRotation,Time.deltaTime*5);	
					}
					
					if(Mathf.Round(camJugador.transform.rotation.eulerAngles.y)==Mathf.Round(targetRotation.eulerAngles.y) && mano_palm_cam_move==true){
						mano_palm_cam_move=false;
						mano_palm_pressed=true;
						mano_palm_btn.animation.Play();
					}
					
					if(mano_palm_pressed==true && mano_palm_btn.animation.isPlaying==false){
						Destroy(mano_palm_btn);
						mano_palm_pressed=false;
						qte_2_ok=true;
					}	
				}	
				else if (moverArriba == false && moverAbajo == false && shakeArriba == false
				    && shakeAbajo == false && detenerArriba == true && detenerAbajo == false && finaliza == false) {
					if(!camJugador.GetComponent<MouseLook>()){
						camJugador.gameObject.AddComponent("MouseLook");
						MouseLook ml = camJugador.GetComponent<MouseLook>();
						CrearMouseLook(ml);
						ml.SendMessage("SettearY",targetRotation.eulerAngles.x);
					}
				}	
			}
			if (moverAbajo == true) {
				verMouse=false;
				
				// The three-key prompt shows only below y -150, and only if the click step
				// succeeded.
				if(transform.position.y<-150f){
					if(qte_3_accion==false && qte_2_ok==true){
						verEMouseA=true;
					}
				}else{verEMouseA=false;}
	
				// Spawned once, at the first frame the elevator is above -150 while moving down.
				if (transform.position.y > -150f && lightInstanciado==false) {
					Instantiate(lighting);
					lightInstanciado=true;
					luz_ascensor.SendMessage("SonidoPanel");
				}

				//1era fase
				if (transform.position.y < -135f) {
					transform.Translate (new Vector3 (0, 1, 0) * velocidadBaja * Time.deltaTime);
					cameraObject.SendMessage ("ShakeDown",shake_intensity_down);
					shake_intensity_down -= shake_decay_down;
				} else {
					moverAbajo = false;
					cameraObject.SendMessage ("DesactivarShakeDown",posiscion_camera_original);
					cameraObject.SendMessage ("SacudeAbajo");
				}
				
				// Above y -170 all eight spark emitters are sent "Emitir" every frame until this
				// phase ends.
				if(transform.position.y>-170){
					sparks1.SendMessage ("Emitir");
					sparks2.SendMessage ("Emitir");
					sparks3.SendMessage ("Emitir");
					sparks4.SendMessage ("Emitir");
					sparks1_d.SendMessage ("Emitir");
					sparks2_d.SendMessage ("Emitir");
					sparks3_d.SendMessage ("Emitir");
					sparks4_d.SendMessage ("Emitir");

				}

				if (!qte_3_ok) {
					if(transform.position.y<-150f){
						// E, the left mouse button and A must all be held in the same frame, and
						// only below y -150.
						if(Input.GetKey(KeyCode.E) && Input.GetKey(KeyCode.Mouse0) && Input.GetKey(KeyCode.A)){
							Object.Destroy(camJugador.GetComponent<MouseLook>());
							mano_fist_cam_move=true;
							verEMouseA=false;
							qte_3_accion=true;
							if(!shwin_3){
								audio.PlayOneShot(golpe);
								shwin_3=true;
							}
						}
					}	
				
					if(mano_fist_cam_move==true){
						camJugador.transform.rotation=Quaternion.Slerp(camJugador.transform.rotation,targetRotation,Time.deltaTime*8);	
					}
					
					if(Mathf.Round(camJugador.transform.rotation.eulerAngles.y)==Mathf.Round(targetRotation.eulerAngles.y) && mano_fist_cam_move==true){
						mano_fist_cam_move=false;
						mano_fist_pressed=true;
						mano_fist_btn.animation.Play();
						// Unlike QTE 1 and 2, this step counts as done when the fist animation
						// starts. Its cleanup runs after the moverAbajo block, outside it,
						// because the descent can end first.
						qte_3_ok=true;
					}	
				}	
				else if (moverArriba == false && moverAbajo == true && shakeArriba == false
				    && shakeAbajo == false && detenerArriba == false && detenerAbajo == false && finaliza == false) {
					if(!camJugador.GetComponent<MouseLook>()){
						camJugador.gameObject.AddComponent("MouseLook");
						MouseLook ml = camJugador.GetComponent<MouseLook>();
						CrearMouseLook(ml);
						ml.SendMessage("SettearY",targetRotation.eulerAngles.x);
					}
				}
			}

			// Cleans up the fist hand outside the descent block, so removal still happens after
			// moverAbajo is cleared.
			if (mano_fist_pressed==true && mano_fist_btn.animation.isPlaying==false){
				Destroy(mano_fist_btn);
				mano_fist_pressed=false;
			}
		    
			if (shakeAbajo == true) {
				verEMouseA=false;
				if (shake_intensity_final > 0) {
					cameraObject.SendMessage ("ShakeFinal",shake_intensity_final);
					shake_intensity_final -= shake_decay_final;
				} else {
					cameraObject.SendMessage ("DesactivarShakeFinal",posiscion_camera_original);
					cameraObject.SendMessage ("DetenerAbajo");
				}
			}
			// Success needs both the click and fist steps. If so, the W prompt and the smoke
			// start, and the panel drop is sent once. Without W the player dies when tiempo_abre
			// runs out, after 20 seconds with the defaults.
			if (detenerAbajo == true) {
				if(qte_2_ok==true && qte_3_ok==true){
					if(!timer_gui_qte_on){
						timer_gui_qte_on=true;
						timer_gui_qte=30f;
					}
					
					if(qte_4_ok==false){
						verW=true;
					}
					tiempo_abre-=Time.deltaTime*speed;
					humo.SendMessage("Emitir");
					if(panel_caido==false){
						ascensor.SendMessage ("CaerPanel");
						panel_caido=true;
					}
					if(Input.GetKey(KeyCode.W)){
						qte_4_ok=true;
						verW=false;
						if(!shwin_4){
							audio.PlayOneShot(up);
							shwin_4=true;
						}
						// Setting the timer to zero makes the check below always pass. Holding W
						// resends the door and camera messages every frame it stays down.
						tiempo_abre=0;
						if (tiempo_abre <= 0f) {
							ascensor.SendMessage ("AbrirPuertas");
							cameraObject.SendMessage ("Final");
							cameraObject.SendMessage ("PuertaAbierta");
						}
					}
					if(qte_4_ok==false && tiempo_abre<=0f){
						 muerte_2=true;
						 verW=false;
					 }	
				}else{
					muerte_1=true;
				}
			}
			// Final escape: Space must go down on a frame when W is already held, before
			// tiempo_sale runs out.
			if (finaliza == true) {
				verSpaceW=true;
				tiempo_sale-=Time.deltaTime*speed;
				if(!timer_gui_qte_on){
						timer_gui_qte_on=true;
						timer_gui_qte=30f;
				}
				if(tiempo_sale<=0f){
					 verSpaceW=false;
					 muerte_2=true;
				 }
				if (Input.GetKeyDown (KeyCode.Space)) {
					if(Input.GetKey(KeyCode.W)){
						verSpaceW=false;
						// The large value keeps the timeout above from firing once the
						// escape has succeeded.
						tiempo_sale=10000f;
						finalizo_qte_ok = true;
						finaliza=false;
						if(!shwin_5){
							audio.PlayOneShot(salir);
							shwin_5=true;
						} 
					}
				}
			}
			// Expects a MouseLook on the camera. It moves the camera smoothly to a fixed point and
			// to the dummy's rotation, then loads the next level through the Loading scene when
			// the timer ends.
			if (finalizo_qte_ok == true) {

				MouseLook ml = camJugador.GetComponent<MouseLook>();
				ml.enabled=false;

				camJugador.transform.position=Vector3.Lerp(camJugador.transform.position,new Vector3(3.662824f,-127.8546f,1.604472f),Time.deltaTime*2);
				camJugador.transform.rotation=Quaternion.Lerp(camJugador.transform.rotation,camDummy_pos.transform.rotation,Time.deltaTime*2);
				verSpaceW=false;
				tiempo_carga_siguiente-=Time.deltaTime*speed;
				if (tiempo_carga_siguiente <= 0f) {
					if(Application.loadedLevelName!="Escena_QTE_Loop"){
						LoadingScreen.a_cargar="Piso_basement";
					}else{
						LoadingScreen.a_cargar="Demo_Ending";
					}
					Application.LoadLevel("Loading");
				}
			}
		}
	}
		
	/// <summary>
	/// Phase entry points. Each one sets its own flag and clears the other six; none of them
	/// touches timers, QTE flags or position.
	/// </summary>
	public void MoverArriba() {
		moverArriba = true;
		moverAbajo = false;
		shakeAbajo = false;
		shakeArriba = false;
		detenerAbajo = false;
		detenerArriba = false;
		finaliza = false;
	}

	public void MoverAbajo() {
		moverArriba = false;
		moverAbajo = true;
		shakeAbajo = false;
		shakeArriba = false;
		detenerAbajo = false;
		detenerArriba = false;
		finaliza = false;
	}

	public void ShakeAbajo() {
		moverArriba = false;
		moverAbajo = false;
		shakeAbajo = true;
		shakeArriba = false;
		detenerAbajo = false;
		detenerArriba = false;
		finaliza = false;
	}

	public void ShakeArriba() {
		moverArriba = false;
		moverAbajo = false;
		shakeAbajo = false;
		shakeArriba = true;
		detenerAbajo = false;
		detenerArriba = false;
		finaliza = false;
	}

	public void DetieneAbajo() {
		moverArriba = false;
		moverAbajo = false;
		shakeAbajo = false;
		shakeArriba = false;
		detenerAbajo = true;
		detenerArriba = false;
		finaliza = false;
	}

	public void DetieneArriba() {
		moverArriba = false;
		moverAbajo = false;
		shakeAbajo = false;
		shakeArriba = false;
		detenerAbajo = false;
		detenerArriba = true;
		finaliza = false;
	}

	public void Terminado() {
		moverArriba = false;
		moverAbajo = false;
		shakeAbajo = false;
		shakeArriba = false;
		detenerAbajo = false;
		detenerArriba = false;
		finaliza = true;
	}

	/// <summary>
	/// Each prompt picks a frame as timer * fps / count, rounded to an int and wrapped to 0 when
	/// too large. For example, timer 2.2, fps 10 and 5 textures give 4.4, which rounds to frame 4.
	/// A prompt's list needs at least one texture while that prompt is visible.
	/// </summary>
	void OnGUI(){
		
		//Mostrar E
		if(verE){
			if(timer_gui_qte>=10f){timer_gui_qte=1f;}
			int num_img = System.Convert.ToInt32(timer_gui_qte*fps/lsTexturasE.Count);
			if(num_img>=lsTexturasE.Count){num_img=0;}	
			GUI.DrawTexture(medio_e_w_m,lsTexturasE[num_img],ScaleMode.StretchToFill);
			timer_gui_qte+=Time.deltaTime*7.5f;	
		}

		// In the loop scene only the E prompt is drawn; the other prompt flags still change but
		// show nothing.
		if(Application.loadedLevelName!="Escena_QTE_Loop"){
			//Mostrar Mouse
			if(verMouse){
				if(timer_gui_qte>=10f){timer_gui_qte=1f;}
				int num_img_m = System.Convert.ToInt32(timer_gui_qte*fps/lsTexturasM.Count);
				if(num_img_m>=lsTexturasM.Count){num_img_m=0;}	
				GUI.DrawTexture(medio_e_w_m,lsTexturasM[num_img_m],ScaleMode.StretchToFill);
				timer_gui_qte+=Time.deltaTime*7.5f;
			}
	
			//Mostrar E Mouse Axis
			if(verEMouseA){
				if(timer_gui_qte>=10f){timer_gui_qte=1f;}
				int num_img_ema = System.Convert.ToInt32(timer_gui_qte*fps/lsTexturasEMA.Count);
				if(num_img_ema>=lsTexturasEMA.Count){num_img_ema=0;}	
				GUI.DrawTexture(medio_e_w_m,lsTexturasEMA[num_img_ema],ScaleMode.StretchToFill);
				timer_gui_qte+=Time.deltaTime*7.5f;
			}
	
			//Mostrar W 
			if(verW){
				if(timer_gui_qte>=30f){timer_gui_qte=1f;}
				int num_img_w = System.Convert.ToInt32(timer_gui_qte*fps/lsTexturasW.Count);
				if(num_img_w>=lsTexturasW.Count){num_img_w=0;}	
				GUI.DrawTexture(medio_e_w_m,lsTexturasW[num_img_w],ScaleMode.StretchToFill);
				timer_gui_qte+=Time.deltaTime*7.5f;
			}
	
			//Mostrar W - Space
			if(verSpaceW){
				if(timer_gui_qte>=30f){timer_gui_qte=1f;}
				int num_img_ws = System.Convert.ToInt32(timer_gui_qte*fps/lsTexturasWS.Count);
				if(num_img_ws>=lsTexturasWS.Count){num_img_ws=0;}	
				GUI.DrawTexture(medio_e_w_m,lsTexturasWS[num_img_ws],ScaleMode.StretchToFill);
				timer_gui_qte+=Time.deltaTime*7.5f;
			}
		}
		
		//Mostrar muerte por no hacer suficientes qte
		if(muerte_1==true){
			if(camJugador.GetComponent<MouseLook>()){
				MouseLook ml = camJugador.GetComponent<MouseLook>();
				ml.enabled=false;
			}
			GUI.DrawTexture (medio_muerte,textDie,ScaleMode.StretchToFill);
		}	
		
		//Mostrar muerte por no llegar a tiempo
		if(muerte_2==true){
			if(camJugador.GetComponent<MouseLook>()){
				MouseLook ml = camJugador.GetComponent<MouseLook>();
				ml.enabled=false;
			}
			GUI.DrawTexture (medio_muerte,textDie,ScaleMode.StretchToFill);
		}		
	}		
}
