/*
 * Flickers the light on a repeating countdown that falls by speed each frame, not scaled by time.
 */
using UnityEngine;

public class lightController : MonoBehaviour {
	public	float	tiempo;
	public	float	speed;

	private	float	timer;
	// Use this for initialization
	void Start () {
		timer = tiempo;
	}
	
	// Update is called once per frame
	void Update () {
		// Later checks override earlier ones: at timer 0.5 the light ends up on, and at 0.7 it
		// ends up off.
		if(timer <= 1.2f){
			light.enabled = true;
		}
		if(timer <= 0.8f){
			light.enabled = false;
		}
		if(timer <= 0.6f){
			light.enabled = true;
		}
		if(timer <= 0.4f){
			light.enabled = false;
		}
		if(timer <= 0.2f){
			light.enabled = true;
		}

		timer -= speed;
		if(timer <= 0.0f){
			timer = tiempo;
		}
	}
}
