using UnityEngine;

/// <summary>
/// Makes the material fully transparent on start, ready for a later fade in.
/// </summary>
public class devanished : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Color color = renderer.material.color;
		color.a = 0.0f; 
		renderer.material.color = color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
