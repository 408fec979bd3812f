using UnityEngine;

/// <summary>
/// Attached to photo objects; it has no behaviour of its own.
/// </summary>
public class FotoHandler : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
