using UnityEngine;

public class ratController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		animation.wrapMode = WrapMode.Loop;
		audio.Play();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
