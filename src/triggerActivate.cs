using UnityEngine;

public class triggerActivate : MonoBehaviour {
	
	public GameObject trigger;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Arms the other trigger's box collider, then disables this one so it fires only once.
	/// </summary>
	void OnTriggerEnter() {
		
		BoxCollider bc = trigger.GetComponent<BoxCollider>();
		bc.enabled = true;
		collider.enabled = false;
		
	}
	
}
