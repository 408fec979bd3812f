/*
 * Runs an exit door that needs inventory element elemento_need. While the player stays in the
 * trigger and the door part is on screen, OnGUI shows a prompt. Pressing E then either opens the
 * door, playing its animation and sound and destroying la_traba, or shows the error message. After
 * the door opens, a second timer runs down and then disables the door's collider.
 */
using UnityEngine;

public class salidasHandler : MonoBehaviour 
{
	
	
	public int elemento_need;
	private bool puede_salir;
	
	public AudioClip error;
	public AudioClip door_opening;
	
	private bool showGUIError;
	private float timer_gui_err;
	private float timer_gui_salida = 2f;
	public GUISkin gskin;
	private Rect medio_msg;
	
	private GUIStyle guifontsize = new GUIStyle();
	
	public string error_objeto=string.Empty;
	
	
	private Rect medio;
	private bool showGUI;
	private bool puerta_abierta;
	private bool elementoVisisble;
	public GameObject puerta_parte_renderer;
	
	public GameObject puerta_salida;
	public Texture2D puerta_abre_graph;
	public GameObject la_traba;
	// Use this for initialization
	void Start () 
	{
		guifontsize.fontSize = Screen.width / 48;
		guifontsize.normal.textColor = Color.white;
		medio_msg = new Rect(Screen.width/2-Screen.width/14,Screen.height/2-100,Screen.width/3,60);
		medio = new Rect(Screen.width/2-Screen.width/180,Screen.height/2-Screen.width/26,Screen.width/18,Screen.width/18);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(timer_gui_err>=0)
		{
		// At 0.3 per second, the 1-second error message lasts about 3.3 seconds; the prompt can
		// only return after it hides.
		timer_gui_err-=Time.deltaTime*0.3f;	
		}
		else
		{
		showGUIError=false;	
		}
	}
	
	void OnTriggerStay()
	{
		print(timer_gui_salida);
		
		if(!gameManager.paused)
		{	
		// This timer advances only while the player is inside the trigger. Starting at 2 and
		// losing 0.6 per second, it reaches zero after about 3.3 seconds in the trigger once the
		// door has opened.
		if(puerta_abierta)
		timer_gui_salida -=Time.deltaTime*0.6f;	
		
		if(timer_gui_salida <=0) puerta_salida.collider.enabled = false;
		
		if(puerta_parte_renderer.renderer.isVisible)
		{elementoVisisble = true;}
		else{elementoVisisble = false;}
		
		if(elementoVisisble)
		{
		if(!showGUIError && !puerta_abierta)showGUI = true;	
		}
		else showGUI = false;
		
		foreach(ElementoInventario item in gameManager.lsInventario)
		{
			if(item.NroElemento == elemento_need)
			{
				// puede_salir is never set back to false, so once the item has been seen the door
				// stays unlockable.
				puede_salir = true;
			}
		}
		if(Input.GetKey(KeyCode.E) && showGUI && elementoVisisble)
		{
			if(puede_salir)
			{	
				showGUI=false;
				puerta_abierta=true;
				puerta_salida.animation.Play("abre");
				audio.PlayOneShot(door_opening);
				Destroy(la_traba);
			}
			else
			{
				audio.PlayOneShot(error);
				showGUIError=true;
				showGUI=false;
				timer_gui_err=1f;
			}
		}
		}	
	}
	
	void OnTriggerEnter()
	{
		// This reads elementoVisisble as left by the last OnTriggerStay, so the prompt on entry
		// follows the visibility from the previous stay frame.
		if(elementoVisisble)
		{
		if(!showGUIError && !puerta_abierta) showGUI = true;	
		}
		else showGUI = false;
	}
	
	void OnTriggerExit()
	{
		showGUI = false;
	}
	
	void OnGUI()
	{
		if(showGUI)
		{
			GUI.skin = gskin;
			GUI.DrawTexture(medio,puerta_abre_graph,ScaleMode.ScaleToFit);
		}
		
		if(showGUIError)
		{
			GUI.skin = gskin;
			GUI.Label(medio_msg, error_objeto , guifontsize);
		}
	}
}
