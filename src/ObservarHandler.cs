/*
 * Shows a look prompt while the player is in this trigger and the pantalla renderer is visible.
 * For a video screen, pressing E replays the movie on the screen with its audio. The movie starts
 * once in Start, and for videos the prompt appears only while the movie is not playing.
 */
using UnityEngine;

public class ObservarHandler : MonoBehaviour {
	public	GameObject 		pantalla;
	public	MovieTexture	movTexture;
	public	bool			es_video;

	public	Texture2D		ver_elemento_icono;

	private Rect				medio;
	private bool				showGUI;
	private bool				elementoVisisble;

	public  GUISkin				gskin;

	// Use this for initialization
	void Start () {
		// At 1920 wide this gives x = 950, y = half the height minus 73, and a 106-pixel square.
		medio	 			= new Rect(Screen.width/2 - Screen.width / 180, Screen.height/2 - Screen.width / 26, Screen.width / 18 ,Screen.width / 18 );
		pantalla.renderer.material.mainTexture = movTexture;
		movTexture.Play ();
	}
	
	// Update is called once per frame
	void Update () {
		if(pantalla.renderer.isVisible){
			elementoVisisble = true;
		}else{
			elementoVisisble = false;
		}

		// Clearing showGUI stops the movie restarting while E is held, until the movie ends and
		// the trigger shows the prompt again.
		if(Input.GetKey(KeyCode.E) && showGUI && elementoVisisble && es_video){
			pantalla.renderer.material.mainTexture = movTexture;
			movTexture.Play ();
			pantalla.audio.Play();
			pantalla.audio.volume = 1.0f;
			showGUI = false;
		}

		if(!movTexture.isPlaying){
			movTexture.Stop();
		}

		if(!elementoVisisble){		
			showGUI = false;
		}
	}

	private void OnTriggerEnter ()
	{			
		if(es_video){
			if(!movTexture.isPlaying){
				showGUI = true;
			}
		}else{
			showGUI = true;
		}
	}

	private void OnTriggerStay ()
	{

		if(es_video){
			if(!movTexture.isPlaying){
				showGUI = true;
			}
		}else{
			showGUI = true;
		}
	}

	private void OnTriggerExit ()
	{
		showGUI = false;	
	}

	private void OnGUI(){
		if(showGUI){
			GUI.skin = gskin;
			GUI.DrawTexture(medio,ver_elemento_icono,ScaleMode.ScaleToFit);
		}
	}
}
