/*
 * Shows an icon while the player is in the trigger and objetoTrigger is visible. Pressing E either
 * plays a movie texture full-screen with audio and freezes the player, or plays the named
 * animation on objetoAnimado and freezes the player without the camera. When the animation stops
 * or the movie countdown runs out, the trigger cube is destroyed, the player is unfrozen, and the
 * next trigger pair can be enabled.
 */
using UnityEngine;

public class ShortAnimation : MonoBehaviour {
	
	public GameObject player;
	public GameObject pies;
	public GameObject objetoTrigger;
	public GameObject objetoAnimado;
	public string nombreAnimacion;
	
	public GameObject cuboTrigger;
	public MovieTexture movTexture;
	public AudioClip movTextAudio;
	public Texture2D ver_elemento_icono;
	
	public GameObject cuadroInicial;
	public GameObject cuadroFinal;
	
	public GameObject triggerSiguiente;
	public GameObject triggerSiguienteChild;
	public bool another_trigger;
	
	
	
	public bool inicial_final;
	
	private Rect medio;
	
	private bool showGUI;
	private bool is_playing;
	private bool ya_corrio;
	
	private bool elementoVisisble;
	
	public GUISkin gskin;
	
	private float tiempo;
	private float velocidad=0.85f;
	
	private bool objeto_play_ON;
	
	private bool audio_play;
	public bool es_movieTexture;
	
	// Use this for initialization
	void Start () {
		// Square icon one eighteenth of the screen width; at 1800 pixels wide it is 100 pixels
		// with x = 890.
		medio = new Rect(Screen.width/2-Screen.width/180,Screen.height/2 - Screen.width/26
		,Screen.width/18,Screen.width/18);
		
		if(es_movieTexture){
			// Countdown is the clip length plus one second and runs at 0.85 speed, so a 10 second
			// clip ends after about 12.9 seconds.
			tiempo = movTexture.duration+1;
		} else {
			tiempo = 1;	
		}

	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		if(objetoTrigger.renderer.isVisible){
			elementoVisisble = true;
		} else { elementoVisisble = false;}
		
	if(Input.GetKeyUp(KeyCode.E) && showGUI && elementoVisisble){
	
		if(es_movieTexture){
		showGUI = false;
		is_playing = true;
		player.SendMessage("FreezeJugador");
		// audio_play keeps the clip to one play for the life of this component.
		if(!audio_play){
		audio.PlayOneShot(movTextAudio);
		audio_play = true;
		}
		} else {
		objetoAnimado.animation.Play(nombreAnimacion);
		player.SendMessage("FreezeJugadorSinCamara");
		objeto_play_ON = true;
		showGUI = false;
		
		if(!audio_play){
		audio.PlayOneShot(movTextAudio);
		audio_play = true;
		}
		}
		}
		
		if(objeto_play_ON && !objetoAnimado.animation.isPlaying){
		 
		 if(another_trigger){
		 triggerSiguiente.active = true;
		 triggerSiguienteChild.active = true;
		 }
		
		objeto_play_ON = false;
		
		 Destroy(cuboTrigger);
		 player.SendMessage("UnFreezeJugadorSinCamara");
		}
		
		if(is_playing){
		tiempo -= Time.deltaTime*velocidad;
		}
		
		// Reached only for movies, because tiempo only drops while is_playing is true.
		if(tiempo<=0){
		movTexture.Stop();
		is_playing = false;
		
		Destroy(cuboTrigger);
		
		player.SendMessage("UnFreezeJugador");
		
		if(inicial_final){
		cuadroFinal.renderer.enabled = true;
		}
		if(another_trigger){
		 
		 triggerSiguiente.active = true;
		 triggerSiguienteChild.active = true;
		}
		}
		
		// Hides the prompt as soon as the object leaves the camera view, even while the player is
		// still inside the trigger.
		if(!elementoVisisble){
		showGUI = false;
		}
		
		
		
	}
	
	void OnTriggerEnter(){
		if(es_movieTexture){
			if(!movTexture.isPlaying){
			showGUI = true;
		}
		} else {
			showGUI = true;
		}
	}
	
	void OnTriggerStay(){
		if(es_movieTexture){
			if(!movTexture.isPlaying){
			showGUI = true;
		}
		} else {
			showGUI = true;
		}
	}
	
	void OnTriggerExit(){
		
		showGUI = false;
		
	}
	
	void OnGUI(){
	
		if(showGUI){
		GUI.skin = gskin;
		GUI.DrawTexture(medio,ver_elemento_icono,ScaleMode.ScaleToFit);
		}
		
		if(is_playing){
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), movTexture, ScaleMode.StretchToFill);
		// Play is called on every GUI pass while the movie is showing.
		movTexture.Play();
		ya_corrio=true;
		}
	}
}
