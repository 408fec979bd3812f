using UnityEngine;

/// <summary>
/// Any collider entering or leaving toggles finger press on the player, without checking what it
/// is.
/// </summary>
public class Trigger : MonoBehaviour {
	
	public GameObject player;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(){
		player.SendMessage("EnableFingerPress");
	}
	
	void OnTriggerExit(){
		player.SendMessage("DisableFingerPress");
	}
}
