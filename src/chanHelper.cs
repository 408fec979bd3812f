using UnityEngine;

/// <summary>
/// Plays its AudioSource whenever anything enters the trigger.
/// </summary>
public class chanHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(){
		audio.Play();
	}
}
