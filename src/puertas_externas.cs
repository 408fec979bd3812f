/*
 * Opens a door by playing its parent's "abre" animation when the player presses E inside this
 * trigger while the door part is visible. A requirement, checked every frame against the
 * gameManager inventory or a puzzle flag, decides the outcome. If it is met, the door opens: the
 * player is frozen, the right hand animates and CondensadoHandler is notified. If not, an error
 * clip plays and a timed message shows. RewindAnimacion plays the animation backwards and makes
 * the door usable again.
 */
using UnityEngine;

public class puertas_externas : MonoBehaviour {
	
	enum 	estado	{ abierta, cerrada }
	
	public 	GUISkin gskin;
	public 	Texture2D puerta_abre_graph;
	
	private	bool showGUI;
	private Rect medio;
	private GUIStyle guifontsize = new GUIStyle();
	private Rect medio_msg;
	
	public	AudioClip door_open;
	
	private estado puerta_estado;
	
	public	int objeto_requerido;
	private	bool	posee_objeto;
	private	bool elementoVisisble;
	public	bool	requiere_objeto;
	public	bool	requiere_puzzle;
	public	int		puzzle_requerido;
	private bool	showGUIError;
	private float	timer_gui_err;
	public	string error_objeto = string.Empty;
	
	public	GameObject	puerta_parte_renderer;
	public	AudioClip	error;
	public  GameObject  mano_derecha;
	public	GameObject	player;
	public	float		velocidad_normal_puerta;
	public	float		velocidad_normal_mano;
	public	float		velocidad_inicial;
	public	float		timer_abrir = 0.5f;
	public	float		speed_timer_abrir = 0.3f;
	public	GameObject	CondensadoHandler;
	// Use this for initialization
	void Start () {
		transform.parent.gameObject.animation["abre"].normalizedSpeed = velocidad_normal_puerta;
		// Captured after normalizedSpeed is set, so that opening can restore it after
		// RewindAnimacion has set the speed to -1.
		velocidad_inicial = transform.parent.gameObject.animation["abre"].speed;
		mano_derecha.animation["abre"].normalizedSpeed = velocidad_normal_mano;
		guifontsize.fontSize = Screen.width/48;
		guifontsize.normal.textColor = Color.white;
		
		puerta_estado = estado.cerrada;
		medio	 			= new Rect(Screen.width/2 - Screen.width / 180, Screen.height/2 - Screen.width / 26, Screen.width / 18 ,Screen.width / 18 );
		// The error text box: at 1920 wide, x = 960 - 213 = 747, and it is 640 wide, 60 tall and
		// 100 pixels above the centre.
		medio_msg 			= new Rect(Screen.width/2 - Screen.width / 9,  Screen.height/2 - 100 ,Screen.width / 3 ,60 );
	}
	
	// Update is called once per frame
	void Update () {
		
		if(puerta_estado == estado.abierta){
			timer_abrir -= speed_timer_abrir * Time.deltaTime;
		}
		
		// With the defaults of 0.5 and 0.3 per second, the timer enters this window about 1.67
		// seconds after opening and stays in it about 0.33 seconds. The unfreeze message is sent
		// on every frame of that window.
		if(timer_abrir < 0.0f && timer_abrir > -0.1f){	
			player.SendMessage("UnFreezeJugadorSinCamara");
		}
		
		if(puerta_parte_renderer.renderer.isVisible){
			elementoVisisble = true;
		}else{
			elementoVisisble = false;
		}
		
		// At 0.3 per second, the 1.0 set on a failed attempt keeps the message up for about 3.3
		// seconds.
		if(timer_gui_err >= 0.0f){
			timer_gui_err -= Time.deltaTime * 0.3f;
		}else{
			showGUIError = false;
		}
		
		// posee_objeto is only ever set to true here, so once the requirement is met it stays met.
		// Puzzle number 1 is the only puzzle that can satisfy it.
		if(requiere_objeto){
			foreach(ElementoInventario e in gameManager.lsInventario){
				if(e.NroElemento == objeto_requerido){
					posee_objeto = true;
				}
			}	
		}else if(requiere_puzzle){
			switch(puzzle_requerido){
				case 1:
					if(gameManager.puzzleBasementResuelto)	posee_objeto = true;
				break;
			}		
		}else{
			posee_objeto = true;
		}	
		
		// Holding C blocks opening, and once the door is open, E does nothing more.
		if(Input.GetKey(KeyCode.E) && showGUI && elementoVisisble && !Input.GetKey(KeyCode.C)){
			if(posee_objeto){
				showGUI = false;
				if(puerta_estado == estado.cerrada){
					transform.parent.gameObject.animation["abre"].speed = velocidad_inicial;
					player.SendMessage("FreezeJugadorSinCamara");
					audio.PlayOneShot(door_open);
					mano_derecha.animation.Play("abre");
					transform.parent.gameObject.animation.CrossFade("abre");
					
					puerta_estado = estado.abierta;
					CondensadoHandler.SendMessage("PuertaAbierta");
				}
			}else{
				audio.PlayOneShot(error);
				showGUIError = true;
				showGUI = false;
				timer_gui_err = 1.0f;
			}
		}
	}
	
	private void OnTriggerEnter ()
	{
		if(elementoVisisble){
			if(puerta_estado == estado.cerrada && !showGUIError){
				showGUI = true;
			}
		}else{
			showGUI = false;
		}
	}
	
	private void OnTriggerStay ()
	{
		if(elementoVisisble){
			if(puerta_estado == estado.cerrada && !showGUIError){
				showGUI = true;
			}
		}else{
			showGUI = false;
		}
	}
	
	private void OnTriggerExit ()
	{
		showGUI = false;	
	}
	
	void OnGUI(){
		if(showGUI){
			GUI.skin = gskin;
			GUI.DrawTexture (medio,puerta_abre_graph,ScaleMode.ScaleToFit);
			
		}
		if(showGUIError){
			GUI.skin = gskin;
			GUI.Label (medio_msg,error_objeto,guifontsize);
		}
	}
	
	public void RewindAnimacion(){
		transform.parent.gameObject.animation["abre"].speed = -1.0f;
		transform.parent.gameObject.animation.CrossFade("abre");
		puerta_estado = estado.cerrada;
		// Reset to 0.5 whatever the inspector value is.
		timer_abrir = 0.5f;
	}
}
