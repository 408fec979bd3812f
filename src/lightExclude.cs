using UnityEngine;

/// <summary>
/// 4096 is bit 12, so this light affects only layer 12.
/// </summary>
public class lightExclude : MonoBehaviour {

	// Use this for initialization
	void Start () {
		light.cullingMask = 4096;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
