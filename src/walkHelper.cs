using UnityEngine;

public class walkHelper : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Eases the object 10% of a 0.1 step toward +z each frame until z reaches -3.4, then stops
		// its animation.
		if (transform.position.z < -3.4f)
			transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.1f), .1f);
		else
			animation.Stop();
	}


}
