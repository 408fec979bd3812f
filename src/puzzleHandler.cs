/*
 * Runs the basement switch puzzle while gameManager.puzzle_iniciado is true. Holding inventory
 * element 2 reveals the objRender objects and lets left clicks on objects tagged
 * switches_puzzle_basement toggle a switch through CambiarEstado or pull the final lever.
 * CheckPuzzleState, received by message, sets puzzle_ok when the state string equals puzzleSolved.
 * A lever pull with puzzle_ok enables the door camera and electric objects and starts the scare
 * trigger; after timer_end runs out, QuitPuzzle hands control back to the player. A wrong pull
 * shakes this object, which then eases back to a fixed position.
 */
using UnityEngine;
using System.Collections.Generic;

public class puzzleHandler : MonoBehaviour {
	public GameObject player;
	private bool resuelto, fuse_fits_played; 
	private float click_count;
	public Camera camDoor;
	public Light light_camDoor;
	/// <summary>
	/// Target state of ten characters, one per switch, matching the ten entries lsSwitches gets in
	/// Start.
	/// </summary>
	private string puzzleSolved = "0110110010";
	public static List<int> lsSwitches = new List<int>();
	private bool puzzle_ok;
	public Texture2D pzl_indice, pzl_lupa, pzl_cerrado;
	private GameObject switches;
	public float timer;
	public float timer_end, time_no_fuse = 2;
	public List<GameObject> objRender = new List<GameObject>();
	public List<GameObject> objRender_electrico = new List<GameObject>();
	public GameObject palanca_final;
	private bool palanca_abajo, shakeit; 
	public float time_to_shake; 
	public AudioClip electric, damn, electric_end;
	public List<AudioClip> lsSonidosPuzzle = new List<AudioClip>();
	private bool audio_shake, audio_fin, audio_no_fuse;
	public List<GameObject> raycast_obj = new List<GameObject>();
	public GameObject polaroid;
	
	// Use this for initialization
	void Start () {
		switches = GameObject.Find ("switches");
		// lsSwitches is static and outlives the scene, so Start clears it before refilling it with
		// ten zeros.
		lsSwitches.Clear ();
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
		lsSwitches.Add(0);
	}
	
	// Update is called once per frame
	void Update () {
		if (gameManager.puzzle_iniciado){
			if(audio_no_fuse)
				time_no_fuse -= Time.deltaTime * 0.5f;

			if(time_no_fuse <= 0)
				audio_no_fuse = false;
			// Reducir tiempo de espera y salir del puzzle
			if(resuelto){
				// Falls at 10 per second; for example, timer_end 20 leaves the puzzle about 2
				// seconds after solving.
				timer_end -= Time.deltaTime * 10;
				if(timer_end <= 0)
					QuitPuzzle();
			}

			// Shake del elementor para mostrar reaccion
			if (shakeit){
				// time_to_shake falls at 10 per second, so the value 2 set on a wrong pull shakes
				// for about 0.2 seconds, with a random offset of up to 0.25 units each frame.
				if(time_to_shake >= 0){
					transform.position = transform.position + Random.insideUnitSphere * 2.5f * 0.1f; 
					time_to_shake -= Time.deltaTime * 10;
					if(!audio_shake){
						audio.PlayOneShot(electric);
						audio.PlayOneShot(damn);
						audio_shake = true;
					}
				}
			}
			
			// Whenever time_to_shake is at or below zero, this object eases back toward its fixed
			// resting position every frame.
			if (time_to_shake <= 0){
				transform.position = Vector3.Lerp(transform.position, new Vector3(-7.46242f, 6.79006f,-34.94209f), Time.deltaTime * 4);
				shakeit = false;
			}
			
			// Fuerza la palanca abajo
			if (!palanca_final.animation.isPlaying && palanca_abajo){
				palanca_abajo = false;
				palanca_final.animation.Play("su");
			}
			
			RaycastHit hit;
			//Renderiza los objetos falsos si el personaje tiene el elemento
			if(TengoElemento()){
				foreach (GameObject obj in objRender){
					obj.renderer.enabled = true;
				}
				// The fits sound plays only the first time the element is found.
				if(!fuse_fits_played){
					audio.PlayOneShot(lsSonidosPuzzle[2]);
					fuse_fits_played = true;
				}
			}

			// Salir del puzzle con escape			
			if (Input.GetKeyUp(KeyCode.Escape))
				QuitPuzzle();

			if (Input.GetKeyUp(KeyCode.Mouse0)){
				if(TengoElemento()){
					//Si hizo click sobre un interruptor
					Ray ray = camera.ScreenPointToRay (Input.mousePosition);
					if(Physics.Raycast(ray, out hit)){		
						if(hit.transform.gameObject.tag == "switches_puzzle_basement"){
							//Si hizo click sobre la palanca final
							if (hit.transform.gameObject.name == "puzzle_palanca"){
								palanca_final.animation.Play("ba");
								//Si el puzzle es correcto lo resuelve
								if (puzzle_ok){
									if(!audio_fin){
										audio.PlayOneShot(electric_end);
										audio_fin = true;
									}
									camDoor.enabled = true;
									light_camDoor.enabled = true;
									foreach (GameObject obj in objRender_electrico){
										obj.renderer.enabled = true;
									}

									resuelto = true;
									GameObject trigger = GameObject.Find("t_trigger_scary");
									trigger.SendMessage("EnableScary");

									foreach(GameObject obj in raycast_obj){
										Destroy(obj);
									}
								}
								else{
									audio_shake = false;
									palanca_abajo = true;
									shakeit = true;
									time_to_shake = 2;
								}
							}
							else{
							//Cambia el estado de la llave seleccionada
							hit.transform.gameObject.SendMessage("CambiarEstado");
							}
						}
					}
				}
				else{
					// time_no_fuse falls at half speed, so the 2 set here blocks repeats of the
					// no-fuse sound for about 4 seconds.
					if(!audio_no_fuse){
						audio.PlayOneShot (lsSonidosPuzzle[1]);
						audio_no_fuse = true;
						time_no_fuse = 2;
					}
				}

			}

		}
	}

	void CheckPuzzleState(string _state){
		if (_state == puzzleSolved){
			puzzle_ok = true;
		}
		else
			puzzle_ok = false;
	}

	/// <summary>
	/// Scans the whole inventory and returns true when any entry has NroElemento 2; an empty
	/// inventory gives false.
	/// </summary>
	private bool TengoElemento(){
		bool tengo = false;
		foreach (ElementoInventario x in gameManager.lsInventario){
			if (x.NroElemento == 2)
				tengo = true;
		}
		return tengo;
	}

	private void QuitPuzzle(){
		if(resuelto)
			player.SendMessage("PuzzleResueltoEliminar",1);

		// Hands this puzzle's camera to the player's SalirPuzzle handler and turns the door camera
		// and light off again.
		player.SendMessage ("SalirPuzzle",camera);
		camDoor.enabled = false;
		light_camDoor.enabled = false;
	}
	
	void OnGUI(){
		if (gameManager.puzzle_iniciado){
			RaycastHit hit;
			Ray ray = camera.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast(ray, out hit)){		
				if(hit.transform.gameObject.tag == "switches_puzzle_basement"){
					if (hit.transform.gameObject.name == "puzzle_palanca"){
						GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height- Input.mousePosition.y,Screen.height/15,Screen.height/15), pzl_lupa,ScaleMode.StretchToFill, true,0);
						Screen.showCursor = false;
					}
					else{
						GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height- Input.mousePosition.y,Screen.height/15,Screen.height/15), pzl_indice,ScaleMode.StretchToFill, true,0);
						Screen.showCursor = false;
					}
				}
			}
			else{
				GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height- Input.mousePosition.y,Screen.height/15,Screen.height/15), pzl_cerrado ,ScaleMode.StretchToFill, true,0);
				Screen.showCursor = false;
			}
		}
	}
}
