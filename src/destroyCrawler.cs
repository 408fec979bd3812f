using UnityEngine;

/// <summary>
/// Removes the crawler and its start trigger on entry, then this script itself, so it runs only
/// once.
/// </summary>
public class destroyCrawler : MonoBehaviour {
	
	public GameObject crawler;
	public GameObject triggerCrawler;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter()
	{
		Destroy(crawler);
		Destroy(triggerCrawler);
		Destroy(this);
	}
}
