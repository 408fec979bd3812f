using UnityEngine;

/// <summary>
/// Turns this object toward the player every frame; Find runs each frame.
/// </summary>
public class EyeHandler : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		GameObject ply = GameObject.Find ("prefab_player_v6");
		transform.LookAt(ply.transform.position);
	}
}
