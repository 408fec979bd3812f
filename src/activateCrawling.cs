using UnityEngine;

/// <summary>
/// Starts the crawling zombie, found by name, when anything enters the trigger.
/// </summary>
public class activateCrawling : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter()
	{
		// Find returns null if the object is missing or inactive.
		GameObject crawling = GameObject.Find("a_straight@zombie_crawl_1");
		crawling.SendMessage("Comenzar");
	}
}
