/*
 * Runs a timed scare that starts on trigger entry only after EnableScary has been received. It
 * mutes the gameManager_sotano audio, freezes the player and swaps to camScary, then pulses luz
 * and plays sounds while timer counts down from 10. At zero it restores the cameras and audio,
 * sends UnFreezeJugador and destroys this component.
 */
using UnityEngine;

public class scaryHandler : MonoBehaviour {

	public Light luz;
	public GameObject player;
	public Camera camScary, camBrazo, camPlayer;
	public bool started, is_enabled;
	public float timer = 10;
	public AudioClip cry, heart, chan, ohgod;
	private bool play_chan;
	private bool play_chan_2;
	private bool play_heart;
	private bool play_cry;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (started){
			if(!play_chan){
				audio.PlayOneShot(chan);
				play_chan = true;
			}
			if(!play_heart){
				audio.PlayOneShot(heart);
				play_heart = true;
			}

			// Falls at 2 per second, so the sequence lasts about 5 seconds: the light rises from
			// 10 to 8, falls to 6, rises to 4 and falls to 0, changing by 0.02 each frame.
			timer-= Time.deltaTime * 2;
		}
		
		if(started && timer >= 8 && timer <=10)
			luz.intensity += .02f;
		
		if(timer >= 6 && timer <=8)
			luz.intensity -= .02f;
		
		if(timer >=4 && timer <=6)
			luz.intensity += .02f;
		
		if(timer >=0 && timer <=4)
			luz.intensity -= .02f;

		// The cry plays once, about a quarter second after the start.
		if(timer <= 9.5f && !play_cry){
			audio.PlayOneShot(cry);
			play_cry = true;
		}

		if(timer <= 2 && !play_chan_2){
			audio.PlayOneShot(chan);
			play_chan_2 = true;
		}
		
		// Si termino el tiempo del QTE
		if(timer <= 0){
			player.SendMessage("UnFreezeJugador");
			camBrazo.enabled = true;
			camPlayer.enabled = true;
			camScary.enabled = false;
			GameObject game_manager = GameObject.Find("gameManager_sotano");
			game_manager.audio.enabled = true;
			audio.PlayOneShot (ohgod);
			Destroy(this);
		}
	}
	
	public void EnableScary(){
			is_enabled = true;
	}

	void OnTriggerEnter(){
		if (is_enabled){
			GameObject game_manager = GameObject.Find("gameManager_sotano");
			game_manager.audio.enabled = false;
			started = true;
			timer = 10;
			player.SendMessage("FreezeJugador");
			camBrazo.enabled = false;
			camPlayer.enabled = false;
			camScary.enabled = true;
		}
	}
}
