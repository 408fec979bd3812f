/*
 * Toggles a lever between red and green: CambiarEstado swaps the lights, plays the lever animation
 * and a sound, writes 1 (green) or 0 (red) into the shared puzzleHandler.lsSwitches slot picked
 * from this object's name, then sends the whole list as a digit string to CheckPuzzleState on
 * camPuzzleBasement, which Start looks up.
 */
using UnityEngine;

public class switchHandler : MonoBehaviour {
	
	public Light luz_roja;
	public Light luz_verda;
	public GameObject palanca;
	GameObject camPuzzleBasement;
	public AudioClip onoff;
	
	string check_pzl = string.Empty;
	
	enum switch_state {rojo, verde};
	switch_state estado;
	
	// Use this for initialization
	void Start () {
		
		if(luz_roja.enabled) {
			estado = switch_state.rojo;
		} else{
			estado = switch_state.verde;
		}
		camPuzzleBasement = GameObject.Find("camPuzzleBasement");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void CambiarEstado() {
		
		// Cleared on each call so the string rebuilt after the switch reflects only the current
		// list values.
		check_pzl = string.Empty;
		audio.PlayOneShot(onoff);
		
		switch (estado) {
			
		case switch_state.rojo:
			palanca.animation["move"].speed = 4;
			palanca.animation.Play("move");
			luz_roja.enabled = false;
			luz_verda.enabled = true;
			estado = switch_state.verde;
		
			if (name == "10_switch_raycast") {
				ActualizaListaSwitches(10, 1);
			} else {
				// A name such as "3_switch" gives slot 3, stored at index 2; only the first
				// character is parsed, which is why slot 10 is matched by its full name.
				ActualizaListaSwitches(System.Convert.ToInt32(name.Substring(0, 1)), 1);
			}
			
			break;
			
		case switch_state.verde:
			palanca.animation["move_2"].speed = 4;
			palanca.animation.Play("move_2");
			luz_roja.enabled = true;
			luz_verda.enabled = false;
			estado = switch_state.rojo;
		
			if (name == "10_switch_raycast") {
				ActualizaListaSwitches(10, 0);
			} else {
				ActualizaListaSwitches(System.Convert.ToInt32(name.Substring(0, 1)), 0);
			}
			
			break;
			
		}
		
		foreach (int i in puzzleHandler.lsSwitches) {
			check_pzl = check_pzl + i;
		}
		
		camPuzzleBasement.SendMessage("CheckPuzzleState", check_pzl);
		
	}
	
	public void ActualizaListaSwitches(int _switch, int _state) {
		puzzleHandler.lsSwitches[_switch-1] = _state;
	}
}
