/*
 * Runs a scripted scare once the player enters the trigger: the boy's mesh appears, the player
 * speeds up and blinks, and a timer counting down at twice real time drives the later steps before
 * the component removes itself.
 */
using UnityEngine;

public class triggerBlinkBoy : MonoBehaviour {

	public GameObject player;
	public GameObject boy;
	public bool blinking = false;
	public bool salida = false;
	public float timer_blink = 3;
	
	bool audioplayed = false;
	public AudioClip ohGod;
	
	bool audiokid = false;
	public AudioClip laughter;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (salida == false) {
		
			// Starting at 3, the timer reaches 1 after one second, 0 after 1.5 seconds and -6
			// after 4.5 seconds.
			if (blinking) { timer_blink -= Time.deltaTime*2; }
			
			if (timer_blink <= 1) {
				iTween.FadeTo(boy, 1f, 3);
				player.SendMessage("SetSpeed", 0.8f);
				player.SendMessage("Blink");
				
				if (!audiokid) {
					audiokid = true;
					audio.PlayOneShot(laughter);
				}
				
			}
			
			if (timer_blink <= 0 && !audioplayed) {
				audioplayed = true;
				audio.PlayOneShot(ohGod);
			}
			
			if (timer_blink <= -6) {
				salida = true;
				iTween.FadeTo(boy, 0f, 3);
				player.SendMessage("SetSpeed", 2f);
				player.SendMessage("Blink");
			}
			
		} else {
			// Salida is only set once the timer is at -6, so this check always passes and the
			// component removes itself.
			if (timer_blink <= 0) { Destroy(this); }
		}
		
	}
	
	void OnTriggerEnter(Collider colision) {
		if (colision.name == "prefab_player") {
			boy.GetComponent<SkinnedMeshRenderer>().enabled = true;
			player.SendMessage("SetSpeed", 4.0f);
			player.SendMessage("Blink");
			blinking = true;
		}
	}
	
}
