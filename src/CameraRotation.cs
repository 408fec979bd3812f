using UnityEngine;

public class CameraRotation : MonoBehaviour {
	float rotation;
	float rotationleft = 360;
	float rotationspeed = 10;

	// Use this for initialization
	void Start () {	
	}

	// Update is called once per frame
	void Update () {
   		// The object turns about its Y axis at 10 degrees per second.
   		rotation = rotationspeed * Time.deltaTime;
   		rotationleft -= rotation;
    
   		transform.Rotate(0,rotation,0);
	}
}
