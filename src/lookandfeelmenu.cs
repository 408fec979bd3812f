/*
 * Runs the main menu. It plays a looping movie on pantalla and layers full-screen textures under a
 * custom cursor. When the mouse ray hits btn_start, OnGUI highlights the button, and a click there
 * shows the controls image. After that, any key loads the Loading scene targeting Escena_QTE and
 * clears the static game state.
 */
using UnityEngine;

public class lookandfeelmenu : MonoBehaviour {
	public Texture2D back, linterna, ascensor_1, ascensor_2 , dirt, start, start_over, logo_dalverex, logo_perturbia, controles;
	private Texture2D imagen;
	public bool controls;
	public float speed = 0.3f;
	public MovieTexture movTexture;
	public GameObject pantalla;
	public Texture2D pzl_indice, pzl_no;
	public float timer_controls = 2;
	public AudioClip polaroid_shot;
	private bool start_activo = true;
	
	// Use this for initialization
	void Start () {
		pantalla.renderer.material.mainTexture = movTexture;
		movTexture.Play();
		movTexture.loop = true;

		Screen.lockCursor = false;
		Screen.showCursor = true;
	}
	
	// Update is called once per frame
	void Update () {
		//Salir
		if (Input.GetKey(KeyCode.Escape))
			Application.Quit();
		
		// start_activo turns false once controls is shown, so later clicks no longer hit-test the
		// start button.
		if (start_activo && Input.GetKeyUp(KeyCode.Mouse0)){
			RaycastHit hit;
			Ray ray = camera.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){
				if (hit.transform.gameObject.name == "btn_start"){
					controls = true;
					audio.PlayOneShot(polaroid_shot);
				}
			}
		}

		if (controls){
			if (Input.anyKeyDown){
				LoadingScreen.a_cargar="Escena_QTE";
				Application.LoadLevel ("Loading");
				LimpiarEstaticas();
			}
			start_activo = false;
		}

		// This class never decreases timer_controls, so this branch fires only if the value is
		// already at or below zero.
		if (timer_controls <= 0){
			LoadingScreen.a_cargar="Escena_QTE";
			Application.LoadLevel ("Loading");
			LimpiarEstaticas();
		}
	}

	/// <summary>
	/// Resets static state that outlives scene loads, so a new game starts with no solved puzzle,
	/// switches, inventory or photos, and no flashlight.
	/// </summary>
	private void LimpiarEstaticas(){
		gameManager.puzzleBasementResuelto = false;
		puzzleHandler.lsSwitches.Clear ();
		gameManager.lsInventario.Clear();
		gameManager.lsFotos.Clear();
		gameManager.linterna = false;
	}
	
	void OnGUI(){
		RaycastHit hit;
		Rect rect = new Rect(0,0,Screen.width,Screen.height);
		// Drawn back to front, so each texture covers the previous ones; the hover image and
		// controls overlay are drawn last, on top.
		GUI.DrawTexture(rect, dirt,ScaleMode.StretchToFill, true,0);
		GUI.DrawTexture(rect, back,ScaleMode.StretchToFill, true,0);
		GUI.DrawTexture(rect, start,ScaleMode.StretchToFill, true,0);
		GUI.DrawTexture(rect, logo_dalverex,ScaleMode.StretchToFill, true,0);
		GUI.DrawTexture(rect, logo_perturbia,ScaleMode.StretchToFill, true,0);

		Ray ray = camera.ScreenPointToRay (Input.mousePosition);
		if(Physics.Raycast(ray, out hit)){
			if (hit.transform.gameObject.name == "btn_start"){
				GUI.DrawTexture(rect, start_over, ScaleMode.StretchToFill, true,0);
			}
		}
		if (controls){
			GUI.DrawTexture(rect, controles, ScaleMode.ScaleAndCrop, true,0);
		}
		Screen.showCursor = false;
		GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height- Input.mousePosition.y,Screen.height/15,Screen.height/15), pzl_indice,ScaleMode.StretchToFill, true,0);
	}
}
