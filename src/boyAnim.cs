using UnityEngine;

/// <summary>
/// Plays the default clip once each time Animar is received.
/// </summary>
public class boyAnim : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Animar(){
		animation.wrapMode = WrapMode.Once;
		animation.Play ();
	}
}
