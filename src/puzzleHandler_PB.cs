/*
 * Runs an eight-slot matching puzzle while gameManager.puzzle_iniciado is set. Only one slot is
 * active at a time, and its material cycles on a countdown until the player freezes it. Mouse
 * clicks on named colliders move between slots, toggle freezing, check the answer or leave. Update
 * drives slot selection, material cycling and clicks, while OnGUI draws a cursor icon from the
 * same kind of raycast. A correct answer sets resuelto and gameManager.puzzlePBResuelto_1 and
 * loads the FPS Sample scene. QuitPuzzle reports back to the player object.
 */
using UnityEngine;
using System.Collections.Generic;

public class puzzleHandler_PB : MonoBehaviour {
	public Texture2D pzl_indice;
	public Texture2D pzl_lupa;
	public Texture2D pzl_cerrado;
	
	/// <summary>
	/// Set only by Resuelto; QuitPuzzle reads it to decide whether to send PuzzleResueltoEliminar.
	/// </summary>
	private bool resuelto;
	public GameObject player;
	/// <summary>
	/// Needs at least ten entries, because the countdown bands use indices 0 to 9.
	/// </summary>
	public List<Material> lsMateriales;
	/// <summary>
	/// Index of the active slot, kept between 0 and 7 by the left and right click checks; it picks
	/// pos_N and til_N in Update.
	/// </summary>
	private int posicion;
	/// <summary>
	/// Countdown in seconds that restarts at 11; its whole-second band picks which entry of
	/// lsMateriales the active slot shows.
	/// </summary>
	private float tiempo_click;
	public AudioClip sonido;
	/// <summary>
	/// While true, the active slot keeps cycling materials; click_chg sets it false to freeze the
	/// current one.
	/// </summary>
	private bool editable = true;
	
	
	
	
	
	// Use this for initialization
	void Start () {
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		// All puzzle logic and drawing wait on this shared flag, which another script must set.
		if(gameManager.puzzle_iniciado){
			
			RaycastHit hit;
			// Starting value only; the switch below replaces it for every posicion from 0 to 7.
			GameObject pos = GameObject.Find("pos_0");
			
			// Starts at 0, so the first frame jumps it to 11; after that, each time it reaches
			// zero it wraps back to 11, repeating the material cycle about every 11 seconds.
			if(tiempo_click <= 0){
				tiempo_click = 11;
			}else{
				tiempo_click -= Time.deltaTime;
			}
			
			// Shows only the til_N marker of the active slot and points pos at pos_N, looking
			// every object up by name on each frame.
			switch(posicion){
			case 0:
				pos = GameObject.Find("pos_0");
				GameObject.Find("til_0").renderer.enabled = true;
				GameObject.Find("til_1").renderer.enabled = false;
				GameObject.Find("til_2").renderer.enabled = false;
				GameObject.Find("til_3").renderer.enabled = false;
				GameObject.Find("til_4").renderer.enabled = false;
				GameObject.Find("til_5").renderer.enabled = false;
				GameObject.Find("til_6").renderer.enabled = false;
				GameObject.Find("til_7").renderer.enabled = false;
				break;
			case 1:
				pos = GameObject.Find("pos_1");
				GameObject.Find("til_0").renderer.enabled = false;
				GameObject.Find("til_1").renderer.enabled = true;
				GameObject.Find("til_2").renderer.enabled = false;
				GameObject.Find("til_3").renderer.enabled = false;
				GameObject.Find("til_4").renderer.enabled = false;
				GameObject.Find("til_5").renderer.enabled = false;
				GameObject.Find("til_6").renderer.enabled = false;
				GameObject.Find("til_7").renderer.enabled = false;
				break;
			case 2:
				pos = GameObject.Find("pos_2");
				GameObject.Find("til_0").renderer.enabled = false;
				GameObject.Find("til_1").renderer.enabled = false;
				GameObject.Find("til_2").renderer.enabled = true;
				GameObject.Find("til_3").renderer.enabled = false;
				GameObject.Find("til_4").renderer.enabled = false;
				GameObject.Find("til_5").renderer.enabled = false;
				GameObject.Find("til_6").renderer.enabled = false;
				GameObject.Find("til_7").renderer.enabled = false;
				break;
			case 3:
				pos = GameObject.Find("pos_3");
				GameObject.Find("til_0").renderer.enabled = false;
				GameObject.Find("til_1").renderer.enabled = false;
				GameObject.Find("til_2").renderer.enabled = false;
				GameObject.Find("til_3").renderer.enabled = true;
				GameObject.Find("til_4").renderer.enabled = false;
				GameObject.Find("til_5").renderer.enabled = false;
				GameObject.Find("til_6").renderer.enabled = false;
				GameObject.Find("til_7").renderer.enabled = false;
				break;
			case 4:
				pos = GameObject.Find("pos_4");
				GameObject.Find("til_0").renderer.enabled = false;
				GameObject.Find("til_1").renderer.enabled = false;
				GameObject.Find("til_2").renderer.enabled = false;
				GameObject.Find("til_3").renderer.enabled = false;
				GameObject.Find("til_4").renderer.enabled = true;
				GameObject.Find("til_5").renderer.enabled = false;
				GameObject.Find("til_6").renderer.enabled = false;
				GameObject.Find("til_7").renderer.enabled = false;
				break;
			case 5:
				pos = GameObject.Find("pos_5");
				GameObject.Find("til_0").renderer.enabled = false;
				GameObject.Find("til_1").renderer.enabled = false;
				GameObject.Find("til_2").renderer.enabled = false;
				GameObject.Find("til_3").renderer.enabled = false;
				GameObject.Find("til_4").renderer.enabled = false;
				GameObject.Find("til_5").renderer.enabled = true;
				GameObject.Find("til_6").renderer.enabled = false;
				GameObject.Find("til_7").renderer.enabled = false;
				break;
			case 6:
				pos = GameObject.Find("pos_6");
				GameObject.Find("til_0").renderer.enabled = false;
				GameObject.Find("til_1").renderer.enabled = false;
				GameObject.Find("til_2").renderer.enabled = false;
				GameObject.Find("til_3").renderer.enabled = false;
				GameObject.Find("til_4").renderer.enabled = false;
				GameObject.Find("til_5").renderer.enabled = false;
				GameObject.Find("til_6").renderer.enabled = true;
				GameObject.Find("til_7").renderer.enabled = false;
				break;
			case 7:
				pos = GameObject.Find("pos_7");
				GameObject.Find("til_0").renderer.enabled = false;
				GameObject.Find("til_1").renderer.enabled = false;
				GameObject.Find("til_2").renderer.enabled = false;
				GameObject.Find("til_3").renderer.enabled = false;
				GameObject.Find("til_4").renderer.enabled = false;
				GameObject.Find("til_5").renderer.enabled = false;
				GameObject.Find("til_6").renderer.enabled = false;
				GameObject.Find("til_7").renderer.enabled = true;
				break;
			default:
				break;
			}
			
			// Maps the countdown to a material: from 11 down to 10 gives index 0, and each lower
			// whole second gives the next index. For example, 6.3 falls in [6,7) and picks
			// lsMateriales[4]. Below 1 no band matches, so index 9 stays until the wrap back to
			// 11.
			if(editable){	
				if(tiempo_click >= 10){
					pos.renderer.material = lsMateriales[0];
				}
				if(tiempo_click < 10 && tiempo_click >= 9){
					pos.renderer.material = lsMateriales[1];
				}
				if(tiempo_click < 9 && tiempo_click >= 8){
					pos.renderer.material = lsMateriales[2];
				}
				if(tiempo_click < 8 && tiempo_click >= 7){
					pos.renderer.material = lsMateriales[3];
				}
				if(tiempo_click < 7 && tiempo_click >= 6){
					pos.renderer.material = lsMateriales[4];
				}
				if(tiempo_click < 6 && tiempo_click >= 5){
					pos.renderer.material = lsMateriales[5];
				}
				if(tiempo_click < 5 && tiempo_click >= 4){
					pos.renderer.material = lsMateriales[6];
				}
				if(tiempo_click < 4 && tiempo_click >= 3){
					pos.renderer.material = lsMateriales[7];
				}
				if(tiempo_click < 3 && tiempo_click >= 2){
					pos.renderer.material = lsMateriales[8];
				}
				if(tiempo_click < 2 && tiempo_click >= 1){
					pos.renderer.material = lsMateriales[9];
				}
			}
			
			// Clicks act on mouse-button release, casting a ray from this object's camera through
			// the cursor; the sound plays for any collider hit, whether it is a button or not.
			if(Input.GetKeyUp(KeyCode.Mouse0)){
			
				
				Ray r = camera.ScreenPointToRay(Input.mousePosition);
				if(Physics.Raycast(r,out hit)){
					
					audio.PlayOneShot(sonido);
					
					print(hit.transform.name);
					
					if(hit.transform.gameObject.name == "click_salir"){
						QuitPuzzle();
					}
					// Moving right or left restarts the countdown at 11 and unfreezes, so the
					// newly active slot begins at lsMateriales[0]. At slot 7 going right, or slot
					// 0 going left, only the sound plays.
					if(hit.transform.gameObject.name == "click_der" && posicion < 7){
						tiempo_click = 11;
						editable = true;
						posicion += 1;
					
					}
					if(hit.transform.gameObject.name == "click_izq" && posicion > 0){
						tiempo_click = 11;
						editable = true;
						posicion -= 1;
					}
					if(hit.transform.gameObject.name == "click_enter"){
						// All eight slots must match. The expected names carry the " (Instance)"
						// suffix that Unity gives a renderer's own material copy.
						if(GameObject.Find("pos_0").renderer.material.name == "i_mat (Instance)" &&
							GameObject.Find("pos_1").renderer.material.name == "h_mat (Instance)" &&
							GameObject.Find("pos_2").renderer.material.name == "a_mat (Instance)" &&
							GameObject.Find("pos_3").renderer.material.name == "t_mat (Instance)" &&
							GameObject.Find("pos_4").renderer.material.name == "e_mat (Instance)" &&
							GameObject.Find("pos_5").renderer.material.name == "h_mat (Instance)" &&
							GameObject.Find("pos_6").renderer.material.name == "e_mat (Instance)" &&
							GameObject.Find("pos_7").renderer.material.name == "r_mat (Instance)"	)
						{
							Resuelto();
							gameManager.puzzlePBResuelto_1 = true;
							
							// Loads the next scene right after marking the shared solved flag.
							Application.LoadLevel("FPS Sample");
							
						}
					}
					// Toggles freezing: the first click keeps the current material, and the next
					// one restarts the countdown at 11 and resumes cycling.
					if(hit.transform.gameObject.name == "click_chg"){
						if(editable == true){
							editable = false;
						}else{
							tiempo_click = 11;
							editable = true;
						}
					}
				}
			}
		}
		
		
	}
	
	/// <summary>
	/// Sends PuzzleResueltoEliminar with 2 only when solved, then always sends SalirPuzzle with
	/// this camera.
	/// </summary>
	void QuitPuzzle(){
		if(resuelto){
			player.SendMessage("PuzzleResueltoEliminar",2);
		}
		player.SendMessage("SalirPuzzle", camera);
	}
	
	void Resuelto(){
		resuelto = true;
	}
	
	/// <summary>
	/// Hides the system cursor and draws a texture at the mouse: pzl_indice over any of the five
	/// button colliders, and pzl_cerrado over anything else or empty space. GUI y runs downward,
	/// which is why Screen.height minus the mouse y is used. The icon is one fifteenth of the
	/// screen height, for example 72 px at 1080.
	/// </summary>
	void OnGUI(){
		if(gameManager.puzzle_iniciado){
			Screen.showCursor = false;
			RaycastHit hit;
			Ray r = camera.ScreenPointToRay(Input.mousePosition);
			if(Physics.Raycast(r,out hit)){
				
				if(hit.transform.gameObject.name == "click_salir"){
					GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_indice);
				}
				if(hit.transform.gameObject.name == "click_izq"){
					GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_indice);
				}
				if(hit.transform.gameObject.name == "click_der"){
					GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_indice);
				}
				if(hit.transform.gameObject.name == "click_enter"){
					GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_indice);
				}
				if(hit.transform.gameObject.name == "click_chg"){
					GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_indice);
				}
				if(hit.transform.gameObject.name != "click_salir" &&
					hit.transform.gameObject.name != "click_chg" &&
					hit.transform.gameObject.name != "click_enter" &&
					hit.transform.gameObject.name !=  "click_der" &&
					hit.transform.gameObject.name != "click_izq"	){
					GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_cerrado);	
				}
			}else{
				GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height - Input.mousePosition.y,Screen.height/15,Screen.height/15),pzl_cerrado);
			}
		}
	}
}
