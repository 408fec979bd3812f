/*
 * Drives the keyboard title menu. Start loops a movie on the screen object, and the arrow keys
 * move the selection among new game, continue and quit. Return plays a shutter sound and starts a
 * countdown, after which the selected action runs. OnGUI draws the background and the image for
 * the current choice. Continuar reloads the saved photos and level, and CargarNivel picks the
 * scene to load.
 */
using UnityEngine;

public class menuManager : MonoBehaviour {
	
	public Texture2D fondo;
	public MovieTexture movTexture;
	public GameObject pantalla;

	public Texture2D new_game;
	public Texture2D continue_game;
	public Texture2D quit_game;
	
	public static int nivel;
	public AudioClip polaroid_shot;
	public AudioClip change;
	
	private bool countdown;
	
	private float tiempo_polaroid=1f;
	
	private enum opcion
	{
		nuevo = 0,
		continuar = 1,
		salir = 2
	}
	
	private opcion estado_menu;
	public static bool continuar = false;
	
	void Start () 
	{
		pantalla.renderer.material.mainTexture = movTexture;
		movTexture.Play();
		movTexture.loop = true;
		Screen.lockCursor = false;
		Screen.showCursor = false;
		estado_menu = opcion.nuevo;
	
	}
	
	
	void Update () 
	{
		
		// Down stops at salir and up stops at nuevo; the change sound plays even at either end.
		// Once Return has started the countdown the choice stays.
		if(Input.GetKeyUp(KeyCode.DownArrow) && !countdown)
		{
			audio.PlayOneShot(change);
			switch(estado_menu)
			{
				case opcion.nuevo:
				estado_menu  = opcion.continuar;
				break;
				
				case opcion.continuar:
				estado_menu = opcion.salir;
				break;
				
				case opcion.salir:	
				break;
				
				default:
				break;
			}
		}
		if(Input.GetKeyUp(KeyCode.UpArrow) && !countdown)
		{
			audio.PlayOneShot(change);
			switch(estado_menu)
			{
				case opcion.nuevo:
				break;
				
				case opcion.continuar:
				estado_menu  = opcion.nuevo;
				break;
				
				case opcion.salir:
				estado_menu = opcion.continuar;
				break;
				
				default:
				break;
			}
		}
		
		// Return is read even during the countdown; it replays the sound, but the arrows are
		// already locked, so the choice does not change.
		if(Input.GetKeyUp(KeyCode.Return))
		{
			audio.PlayOneShot(polaroid_shot);
			countdown = true;
		}
		
		if(countdown)
		tiempo_polaroid-=Time.deltaTime*0.4f;
		
		// The value keeps falling after the countdown, so the selected action is called again on
		// every later frame this script still updates.
		if(tiempo_polaroid <= 0)
		{	
			switch(estado_menu)
			{
			case opcion.nuevo:
			NuevoJuego();
			break;
			
			case opcion.continuar:
			Continuar();
			break;
			
			case opcion.salir:
			Application.Quit();
			break;
			
			default:
			break;
			}
		}
	}
	
	public void NuevoJuego()
	{
		// Resets the static photo list and the linterna flag before queueing the intro scene.
		gameManager.lsFotos.Clear();
		gameManager.linterna = false;
		LoadingScreen.a_cargar = "Demo_Intro";
		Application.LoadLevel("Loading");
	}
	
	public void Continuar()
	{	
		gameManager.lsFotos = LoadSave.LoadPolaroids();
		nivel = LoadSave.LoadLevel();
		CargarNivel(nivel);
	}
	private void CargarNivel(int nivel)
	{
		// Saved level 4 loads the basement and 5 the ground floor scene. Any other value, for
		// example the 10 that exitPB saves, starts the intro.
		switch(nivel)
		{
		case 4:
			LoadingScreen.a_cargar = "Piso_basement";
			Application.LoadLevel("Loading");	
		break;
		case 5:
			LoadingScreen.a_cargar = "Piso_pb";
			Application.LoadLevel("Loading");	
		break;
		default:
			LoadingScreen.a_cargar = "Demo_Intro";
			Application.LoadLevel("Loading");	
		break;
		}
	}
	
	
	void OnGUI()
	{
		
		Rect fondo_menu = new Rect(0,0,Screen.width,Screen.height);  
		// The choice image sits near the lower left. At 1920x1080, x is 1920 − 1920/1.05 ≈ 91 and
		// y is 1080 − 400 = 680, with a size of 480x270.
		Rect a_ver = new Rect(Screen.width -Screen.width/1.05f,Screen.height - Screen.height/2.7f,Screen.width/4,Screen.height/4);
		GUI.DrawTexture(fondo_menu,fondo,ScaleMode.StretchToFill);
		
		switch(estado_menu)
			{
			case opcion.nuevo:
			GUI.DrawTexture(a_ver,new_game,ScaleMode.ScaleToFit);
			break;
			
			case opcion.continuar:
			GUI.DrawTexture(a_ver,continue_game,ScaleMode.ScaleToFit);
			break;

			case opcion.salir:
			GUI.DrawTexture(a_ver,quit_game,ScaleMode.ScaleToFit);
			break;
				
			default:
			break;
			}	
	}
}
