/*
 * Opens a chest when the player in its trigger presses E while holding inventory element 4. The
 * open path plays the chest animation, disables and messages the chest trigger, and after a delay
 * enables the axe trigger. Without the item it plays an error sound and shows error_objeto, and
 * ignores E until the error timer runs out.
 */
using UnityEngine;

public class chestHandler : MonoBehaviour {
	
	private bool tiene_llave;
	
	public AudioClip error;
	public AudioClip abriendo;
	
	private bool showGUIError;
	private float timer_gui_err;
	public GUISkin gskin;
	private Rect medio_msg;

	public GameObject elemento_a_usar;
	
	private bool opended;
	
	private float timer_axe=1;
	
	private GUIStyle guifontsize = new GUIStyle();
	public string error_objeto=string.Empty;
	
	bool btn_habilitado = true;
	
	void Start () {
	guifontsize.fontSize = Screen.width / 48;
	guifontsize.normal.textColor = Color.white;
	medio_msg = new Rect(Screen.width/2-Screen.width/9,Screen.height/2-100,Screen.width/3,60);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(timer_gui_err>=0)
		{
		// At 0.3 per second, the 1-second error timer lasts about 3.3 seconds before the message
		// hides and E is accepted again.
		timer_gui_err-=Time.deltaTime*0.3f;	
		}
		else
		{
		btn_habilitado = true;
		showGUIError=false;	
		}
		
		if(opended)
		{
		if(timer_axe >=0)
		{
		// At 0.4 per second, timer_axe drops below zero about 2.5 seconds after opening; from then
		// on the axe trigger is looked up and enabled every frame.
		timer_axe-=Time.deltaTime*0.4f;	
		}
		else
		{
		GameObject axe_trigger = GameObject.Find("t_trigger_axe");
			if(axe_trigger!=null)
			{
			axe_trigger.collider.enabled = true;	
			}
		}
		}
	}
	void OnTriggerStay()
	{
		if(!gameManager.paused)
		{
		foreach(ElementoInventario item in gameManager.lsInventario)
		{
			// tiene_llave is never set back to false, so once the key has been seen it stays true.
			if(item.NroElemento==4)
			{tiene_llave=true;}
		}
		
		if(Input.GetKey(KeyCode.E) && btn_habilitado && !opended)
		{
			if(tiene_llave)
			{	
				opended=true;
				elemento_a_usar.animation.wrapMode = WrapMode.Once;
				elemento_a_usar.animation.Play();
				GameObject phisic = GameObject.Find("t_trigger_chest");
				phisic.collider.enabled = false;
				phisic.SendMessage("DisableGUI");
				audio.PlayOneShot(abriendo);
			}
			else
			{
				audio.PlayOneShot(error);
				showGUIError=true;
				timer_gui_err=1f;
				btn_habilitado = false;
			}
		}
		}	
	}
	
	void OnGUI()
	{
		if(showGUIError)
		{
			GUI.skin = gskin;
			GUI.Label(medio_msg, error_objeto , guifontsize);
		}
	}
}
