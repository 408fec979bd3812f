using UnityEngine;

public class FootMazeFix : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Keeps the foot between y 22 and 28 by stepping 3 units back when it leaves that band.
		if(transform.position.y < 22) transform.Translate(0,3,0,Space.Self);
		if(transform.position.y > 28) transform.Translate(0,-3,0,Space.Self);

	}
}
