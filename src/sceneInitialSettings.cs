using UnityEngine;

/// <summary>
/// Holds no settings; both callbacks are empty.
/// </summary>
public class sceneInitialSettings : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
