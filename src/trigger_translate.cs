using UnityEngine;

public class trigger_translate : MonoBehaviour {

	public Transform desde;
	public Transform hasta;
	
	private bool esta_ok = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter() {
		// Until EstaResuelto is called, each entry spins desde randomly and moves it to hasta's
		// position.
		if (!esta_ok) {
			desde.rotation = Random.rotation;
			desde.position = hasta.position;
		} else {
			Application.LoadLevel("Escena_QTE_Loop");
		}
    }
	
	public void EstaResuelto() {
		esta_ok = true;
	}
}
