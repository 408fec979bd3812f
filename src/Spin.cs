using UnityEngine;

/// <summary>
/// Rotates about local x at 20 degrees per second.
/// </summary>
public class Spin : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate(Vector3.right * Time.deltaTime * 20.0f);
	}
}
