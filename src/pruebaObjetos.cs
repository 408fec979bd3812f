using UnityEngine;

/// <summary>
/// Trigger callback with no effect.
/// </summary>
public class pruebaObjetos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnTriggerEnter(){
	}
	
}
