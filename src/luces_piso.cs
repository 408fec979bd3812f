using UnityEngine;

public class luces_piso : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Only the Light component is turned off; the object stays active.
	/// </summary>
	void Apaga(){
		this.light.enabled = false;
	}
}
