using UnityEngine;

public class abreAscensor : MonoBehaviour {
	
	public GameObject ascensor;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Fires for any collider entering, and replays the animation from this object on every entry.
	/// </summary>
	void OnTriggerEnter () {
		ascensor.animation.Play();
	}
	
}
