using UnityEngine;

public class salida : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter () {
		// The scene must be added to the build settings, or loading fails.
		Application.LoadLevel("Escena_QTE_Loop");
	}
	
}
