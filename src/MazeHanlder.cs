using UnityEngine;

/// <summary>
/// Owns the level music; pause and resume keep the play position.
/// </summary>
public class MazeHanlder : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void CortarMusica(){
		audio.Pause();
	}
	
	public void RetomarMusica(){
		audio.Play();
	}
}
