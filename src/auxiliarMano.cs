using UnityEngine;

/// <summary>
/// Loops the attached animation forever.
/// </summary>
public class auxiliarMano : MonoBehaviour {

	// Use this for initialization
	void Start () {
		animation.wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
