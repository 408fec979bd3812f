using UnityEngine;

/// <summary>
/// Plays its clip on the first PlayAudios call only; ApagonHandler sends it every frame.
/// </summary>
public class AudiosToPlay : MonoBehaviour {
	public AudioClip audio_play;
	
	private bool	 audio_played;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PlayAudios(){
		if(!audio_played){
			audio_played = true;
			audio.PlayOneShot(audio_play);
		}
	}
}
