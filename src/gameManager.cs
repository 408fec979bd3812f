/*
 * Per-scene game manager that works on static state, which survives scene loads: the inventory,
 * photo ids, IQ, puzzle and album flags, pause state and viewed hints. Start resets much of that
 * state and then reloads the photos and IQ from LoadSave. Each frame, Update handles the pause
 * toggle, the basement puzzle's hint notebook, and the return from the ground-floor puzzle. That
 * return is requested by calling the static Vuelta before Piso_pb loads, and the next Update there
 * applies it through VueltaPuzzlePB. OnGUI draws the pause overlay, the current hint or a warning,
 * or a prompt to open the notes.
 */
using UnityEngine;
using System.Xml.Serialization;
using System.Collections.Generic;

public class gameManager : MonoBehaviour {
	public GameObject player;
	
	public Texture2D pause_text;
	public GUISkin gskin;
	public Texture2D pzl_indice;
	
	private GUIStyle guifontsize = new GUIStyle();
	/// <summary>
	/// Index into lsHints, set to 0–3 by keys 1–4, so lsHints needs at least four textures.
	/// </summary>
	private int currentHint;
	
	public List<Texture2D> lsHints = new List<Texture2D>();	
	public Texture2D warning;
	/// <summary>
	/// Stays true until key 1 is pressed in the notebook, and the warning texture is shown until
	/// then. As an instance field it starts true again in each scene's manager.
	/// </summary>
	private bool first_time = true;
	
	//AQUI LOS QUE SE MANTIENEN ENTRE ESCENAS
	public static List<ElementoInventario> lsInventario  = new List<ElementoInventario>();
	/// <summary>
	/// Ids of collected photos; Start replaces this list with the one from LoadPolaroids.
	/// </summary>
	public static List<int> lsFotos = new List<int>();
	public static int IQ = 0;
	
	//ESTATICO PARA PODER ACCEDER DESDE INITIALIZER
	public static List<string> lsXMLBasement = new List<string>();
	
	//TRACKERS ENTRE VUELTAS - ESTÁTICOS PORQUE DEBEN MANTENERSE ANTE SAVE Y LOAD.
	public static bool linterna = false;
	public static bool puzzle_iniciado = false;
	public static bool album_iniciado = false;
	public static bool paused = false;
	public static bool notepad_hints = false;
	/// <summary>
	/// Set by Vuelta and cleared by the first Update in Piso_pb after it is applied.
	/// </summary>
	private static bool vuelta_pb = false;
	public static bool puzzleBasementResuelto = false;
	public static bool puzzlePBResuelto_1 = false;
	public static bool puzzlePBResuelto_2 = false;
	
	//TRACKER HINTS
	public static List<bool> lsViewedHints = new List<bool>();
	
	// Use this for initialization
	void Start () {
        	
		// One sixty-fourth of the screen width, for example 1920 / 64 = 30.
		guifontsize.fontSize = Screen.width/64;
		guifontsize.normal.textColor = Color.white;
		
		Screen.lockCursor = true;
		Screen.showCursor = false;
		
		// The inventory is emptied here and not refilled in this class; the photo list is refilled
		// by CargarFotos below.
		lsInventario.Clear();
		lsFotos.Clear();
		
		//ENCIENDO LINTERNA
		if(Application.loadedLevelName != "Piso_basement"){
			linterna = true;
			player.SendMessage("PrendeLinternaEnSilencio");
		}		

		// puzzlePBResuelto_2 and vuelta_pb are not reset here, so the values Vuelta stored before
		// the scene load reach VueltaPuzzlePB.
		puzzle_iniciado =  false;
		album_iniciado =  false;
		puzzleBasementResuelto = false;
		puzzlePBResuelto_1 = false;
		
		lsViewedHints.Clear();
		// One false flag per hint, rebuilt each Start, so hint progress restarts in every scene.
		for(int i = 0; i < 4; i++){
			lsViewedHints.Add(false);
		}

		CargarFotos();
		CargarIQ ();
	}
	
	void CargarFotos(){
		lsFotos = LoadSave.LoadPolaroids ();
	}

	void CargarIQ(){
		IQ = LoadSave.LoadIQ ();
		
		if(IQ == 0) IQ = 3000;
	}
	
	/// <summary>
	/// _puzzleFPSok of 1 marks the second ground-floor puzzle solved, any other value unsolved. The
	/// return itself is applied by Update once Piso_pb is loaded.
	/// </summary>
	public static void Vuelta(int _puzzleFPSok){
		puzzlePBResuelto_2 = _puzzleFPSok == 1;
		vuelta_pb = true;
	}
	
	public void VueltaPuzzlePB(){
		// Re-finds the player by name and assigns it to the field, replacing the inspector
		// reference.
		player = GameObject.Find("prefab_player");
		// The move is in the player's local space and is followed by a 270° turn about Y. The
		// result depends on the player's pose when the scene loads.
		player.transform.Translate(new Vector3(-8.7f,-0.3373779f, 1.5f), Space.Self);
		player.transform.Rotate(new Vector3(0.0f, 270f, 0.0f));
		
		Destroy(GameObject.Find("t_trigger_llave"));
		Destroy(GameObject.Find("d_trigger_a_ext"));
		Destroy(GameObject.Find("_josh_pickup"));
		Destroy(GameObject.Find("_joshJumps"));
		Destroy(GameObject.Find("_crawlingJosh"));

		GameObject garage = GameObject.Find("door_garage");
		// This method relies on objects with these exact names being present in Piso_pb.
		garage.SendMessage("Abrir");
		
		Destroy(GameObject.Find("_walkingTrigger"));
		
		// When the puzzle is solved, the chest key is shown, its pickup collider is enabled, and
		// the puzzle's trigger is removed.
		if (puzzlePBResuelto_2 == true){
			GameObject llave_chest = GameObject.Find("key_chest");
			llave_chest.renderer.enabled = true;
		
			GameObject llave_chest_2 = GameObject.Find("t_trigger_llave_chest_pb");
			llave_chest_2.collider.enabled = true;
		
			Destroy(GameObject.Find("p_trigger_pb"));
		}
		
		// Photo ids 3, 4 and 5 remove their matching ground-floor pickup triggers so they can't be
		// collected twice. Other ids are ignored.
		foreach (int  foto in lsFotos){
			if(foto == 3) Destroy(GameObject.Find("f_trigger_pb_3"));
			if(foto == 4) Destroy(GameObject.Find("f_trigger_pb_4"));
			if(foto == 5) Destroy(GameObject.Find("f_trigger_pb_5"));
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "Piso_pb" && vuelta_pb){
			puzzle_iniciado = false;
			VueltaPuzzlePB();
			// Clearing the flag makes the return run once per Vuelta call.
			vuelta_pb = false;
			Screen.lockCursor = true;
			Screen.showCursor = false;
		}
		
		//MENU IN GAME
		if(!puzzle_iniciado && !album_iniciado && Application.loadedLevelName != "Demo_Ending" && Application.loadedLevelName != "Menu"){
			if(Input.GetKeyUp(KeyCode.Escape)){
				if(paused){
					player.SendMessage("UnFreezeJugador");
					paused = false;
				}
				else {
					player.SendMessage("PauseJugador");
					paused = true;
				}
			}
			
			if(Input.GetKeyUp(KeyCode.F4) && paused){
				// paused is static, so it is cleared before leaving; otherwise the next scene
				// would open in the paused state.
				paused = false;
				LoadingScreen.a_cargar = "Menu"; 
				Application.LoadLevel("Loading");	
			}
		}
		
		//HINTS PUZZLE BASEMENT
		if(puzzle_iniciado){
			if(Input.GetKeyUp(KeyCode.N)){
				if(notepad_hints) notepad_hints = false;
				else notepad_hints = true;
			}
			
			if(notepad_hints){
				// Hints unlock in order. For example, pressing 3 does nothing until hint 2 has
				// been viewed, which itself needs hint 1.
				if(Input.GetKeyUp(KeyCode.Alpha1)){
					first_time = false;		
					lsViewedHints[0] = true;
					currentHint = 0;
				}
				
				if(Input.GetKeyUp(KeyCode.Alpha2) && lsViewedHints[0] == true){
					lsViewedHints[1] = true;
					currentHint = 1;
				}
				
				if(Input.GetKeyUp(KeyCode.Alpha3) && lsViewedHints[1] == true){
					lsViewedHints[2] = true;
					currentHint = 2;
				}
				
				if(Input.GetKeyUp(KeyCode.Alpha4) && lsViewedHints[2] == true){
					lsViewedHints[3] = true;
					currentHint = 3;
				}
			}
		}
		else notepad_hints = false;
		
		if(Application.loadedLevelName == "Maze"){
			// In Maze the flashlight flag is forced off every frame.
			linterna = false;
		}
	
	}
	
	void OnGUI(){
		// A depth of -1 draws this GUI in front of OnGUI calls with a higher depth.
		GUI.depth = -1;
		GUI.skin = gskin;
		Rect insTextos = new Rect(Screen.width/4, Screen.height/2, Screen.width/2, Screen.height/3);
		
		Rect fondoPantalla = new Rect(0, 0, Screen.width,Screen.height);
		
		if(paused){
			GUI.DrawTexture(fondoPantalla,pause_text,ScaleMode.StretchToFill);
		}
		//TEXTURAS HINTS
		if(notepad_hints){
			Rect textura_insP = new Rect((Screen.width/4f)+(Screen.width/3.8f), Screen.height/3.3f, Screen.width/1.5f, Screen.height/1.5f);
			// first_time picks between the warning and the selected hint.
			if(first_time == false)GUI.DrawTexture(textura_insP, lsHints[currentHint],ScaleMode.StretchToFill);
			if(first_time == true)GUI.DrawTexture(textura_insP, warning,ScaleMode.StretchToFill);
		}
		
		else if(puzzle_iniciado){
			// The prompt appears only while the puzzle runs and the notebook is closed.
			GUI.Label(new Rect(Screen.width/2+Screen.width/3.4f, Screen.height - Screen.height/14, Screen.width/2, Screen.width/2), "Press 'N' to open your notes", guifontsize);
		}
	}
}
