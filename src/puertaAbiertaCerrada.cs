using UnityEngine;

public class puertaAbiertaCerrada : MonoBehaviour {
	
	public bool abierta = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Only flips the flag; this does not move or animate any door.
	/// </summary>
	public void Abre() {
		abierta = true;
	}
	
	public void Cierra() {
		abierta = false;
	}
	
}
