using UnityEngine;

public class sonidos : MonoBehaviour {
	
	private bool audio_sono = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter () {
		// The flag keeps later entries from replaying the sound for the life of this object.
		if (!audio_sono) {
			audio_sono = true;
			audio.Play();
		}
	}
	
}
