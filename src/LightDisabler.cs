using UnityEngine;

/// <summary>
/// Turns the given light off permanently when anything enters.
/// </summary>
public class LightDisabler : MonoBehaviour {
	public Light to_disable;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(){
		to_disable.light.enabled = false;
	}
}
