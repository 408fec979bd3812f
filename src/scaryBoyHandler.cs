/*
 * Runs a jump scare. Entering the trigger covers the screen with cara, pauses the music, plays the
 * scream once and sends PauseJugador each frame until timer_cara, falling at 3 per second, reaches
 * zero. The music then resumes and UnFreezeJugador is sent. Leaving the trigger deactivates this
 * object.
 */
using UnityEngine;

public class scaryBoyHandler : MonoBehaviour {

	private bool displaying, sonido;
	public AudioClip scream;
	public Texture2D cara;
	public float timer_cara;
	public GameObject player;
	public AudioSource musica;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(displaying){
			musica.Pause();
			timer_cara-= Time.deltaTime * 3;
			player.SendMessage("PauseJugador");
			if(!sonido){
				sonido = true;
				audio.PlayOneShot(scream);
			}
		}
		
		if (displaying && timer_cara <= 0){
			musica.Play();
			displaying = false;
			player.SendMessage("UnFreezeJugador");
		}
	}
	
	void OnTriggerEnter(){
		displaying = true;
	}
	
	void OnTriggerExit(){
		gameObject.active = false;
	}
	
	void OnGUI(){
		if(displaying){
			Rect rect = new Rect(0,0,Screen.width,Screen.height);
			GUI.DrawTexture(rect, cara ,ScaleMode.StretchToFill, true,0);
		}
	}
}
