using UnityEngine;

public class disableGameObject : MonoBehaviour {

	public GameObject to_disable;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void DisableGO(){
		// Destroys the target object rather than only deactivating it.
		Destroy(to_disable);
	}
	
	}
