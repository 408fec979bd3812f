using UnityEngine;

/// <summary>
/// Starts the animation once when the camera passes x = -13; the trigger can start it again any
/// number of times.
/// </summary>
public class triggerBoys : MonoBehaviour {
	public	GameObject who;
	public	Camera cam;

	private bool animo;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(cam.gameObject.transform.position.x >= -13.0f && !animo){
			animo = true;
			who.SendMessage("Animar");
		}
	}

	void OnTriggerEnter(){
		who.SendMessage("Animar");
	}
}
