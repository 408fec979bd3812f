using UnityEngine;

/// <summary>
/// Turns on another object's collider when something enters, arming the next trigger.
/// </summary>
public class activateTrigger : MonoBehaviour {
	
	public GameObject to_activate;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter()
	{
		to_activate.collider.enabled = true;
	}
}
