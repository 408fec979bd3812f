using UnityEngine;

/// <summary>
/// Right-hand model; plays its "abre" clip when a door opens.
/// </summary>
public class manoDerechaHandler : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void AbrirPuerta(){
		animation.Play ("abre");
	}


}
