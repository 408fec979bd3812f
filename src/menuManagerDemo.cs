/*
 * Drives the mouse title menu. Each frame a ray from this object's camera through the mouse hits a
 * button object, which is recognised by name. Hovering the new-game or exit button selects it, and
 * a left click there plays the shutter sound and starts the countdown, after which the choice
 * runs. The two link buttons open a page in the browser. OnGUI draws the background, the choice
 * image and a drawn cursor that replaces the hidden system cursor.
 */
using UnityEngine;

public class menuManagerDemo : MonoBehaviour {
	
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
	
	public float tiempo_polaroid=1f;
	
	public Texture2D pzl_indice;
	public Texture2D pzl_none;
	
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
		RaycastHit hit;
		// camera is the Camera component on this object; the ray starts from it through the
		// current mouse position.
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray,out hit)) 
		{
			if(hit.transform.gameObject.name=="btn_new")
			{
				// Hovering alone selects the option, so the image shown follows the mouse until a
				// click starts the countdown.
				if(!countdown) estado_menu = opcion.nuevo;
				// GetKeyUp is true only on the frame the left button is released, so one click
				// starts the countdown once.
				if(Input.GetKeyUp(KeyCode.Mouse0))
				{
					audio.PlayOneShot(polaroid_shot);
					countdown = true;
				}
			}
			if(hit.transform.gameObject.name=="btn_exit")
			{
				if(!countdown) estado_menu = opcion.salir;
				if(Input.GetKeyUp(KeyCode.Mouse0))
				{
					audio.PlayOneShot(polaroid_shot);
					countdown = true;
				}
			}
			
			if(hit.transform.gameObject.name=="btn_facebook")
			{
				// The link buttons neither change the selection nor start the countdown, so the
				// menu stays usable afterwards.
				if(Input.GetKeyUp(KeyCode.Mouse0))
				{
					audio.PlayOneShot(polaroid_shot);
					Application.OpenURL("https://www.facebook.com/ExampleGamePage");
				}
			}
			
			if(hit.transform.gameObject.name=="btn_reddit")
			{
				if(Input.GetKeyUp(KeyCode.Mouse0))
				{
					audio.PlayOneShot(polaroid_shot);
					Application.OpenURL("http://www.reddit.com/r/ExampleGamePage");
				}
			}
		}
		
		
		if(countdown)
		{
		Screen.lockCursor = true;
		// tiempo_polaroid is public, so its start value can be set in the inspector; the default
		// of 1, at 0.4 per second, ends after about 2.5 seconds.
		tiempo_polaroid-=Time.deltaTime*0.4f;
		}
		
		if(tiempo_polaroid <= 0)
		{	
			// In this class estado_menu is only ever set to nuevo or salir, so the countdown ends
			// in a new game or a quit.
			switch(estado_menu)
			{
			case opcion.nuevo:
			NuevoJuego();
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
		// Same placement as the choice image: at 1920x1080 it is about 91 px from the left and 680
		// px down, sized 480x270.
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

		RaycastHit hit;
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);
		// The drawn cursor appears only before the countdown. Its y is flipped because
		// Input.mousePosition counts up from the bottom while GUI rectangles count down from the
		// top.
		if(!countdown)
		{
		if(Physics.Raycast(ray,out hit)) 
		{
			if(hit.transform.gameObject.name=="btn_new" || hit.transform.gameObject.name=="btn_exit" || hit.transform.gameObject.name=="btn_facebook" || hit.transform.gameObject.name=="btn_reddit" )
			{
				// The cursor is a square, height/15 pixels on each side and shifted 15 pixels
				// left; at 1080 pixels high it is 72 pixels wide.
				GUI.DrawTexture(new Rect(Input.mousePosition.x -15, Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_indice,ScaleMode.StretchToFill);	
			}
			else
			{
				GUI.DrawTexture(new Rect(Input.mousePosition.x -15, Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_none,ScaleMode.StretchToFill);	
			}
		}
		else
			{
				GUI.DrawTexture(new Rect(Input.mousePosition.x -15, Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_none,ScaleMode.StretchToFill);	
			}
		}
	}
}
