/*
 * Turns off the directional light and a list of lights while the player is inside this trigger
 * area, then counts down and turns them back on. The first entry also turns on the camera's
 * TwirlEffect, plays the apago clip and pauses the maze music, and the first relight undoes those
 * three things. Later entries only darken the lights and restart the countdown.
 */
using UnityEngine;
using System.Collections.Generic;

public class ApagonHandler : MonoBehaviour {
	public	Light 	luz_direccional;
	public	List<Light> lsLuces;
	public	float	speed;
	public	float	tiempo;
	public	float	tiempo_light_audio;
	public	AudioClip enciendo;
	public	AudioClip apago;
	
	private	bool	luz_enabled = true;
	private	GameObject player_cam;
	private	GameObject	handler;
	private bool play_encendido;
	private bool play_apagado;
	private float tiempo_inicial;
	
	public	List<GameObject> lsAudiosToPlay;
	// Use this for initialization
	void Start () {
		player_cam = GameObject.Find ("prefab_player_v6/prefab_player/Main Camera");
		handler = GameObject.Find ("mazeHandler");
		// Kept so that each trigger entry can restart the countdown from the inspector value.
		tiempo_inicial = tiempo;
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!luz_enabled){
			tiempo -= Time.deltaTime * speed;
			tiempo_light_audio -= Time.deltaTime * speed;

			// With tiempo 5 and speed 1, the lights come back five seconds after the last entry.
			if(tiempo <= 0.0f){
				if(!play_apagado){
					player_cam.GetComponent<TwirlEffect>().enabled = false;
					handler.SendMessage("RetomarMusica");
					audio.PlayOneShot(enciendo);
					play_apagado = true;
				}
				luz_enabled = true;
				luz_direccional.enabled = true;
				
				foreach(Light l in lsLuces){
					l.enabled = true;
				}
			}else if(tiempo_light_audio <= 0.0f){
				foreach(GameObject aud in lsAudiosToPlay){
					aud.SendMessage("PlayAudios");
				}
			}
		}
	}	
	
	void OnTriggerEnter(){
		
		if(!play_encendido){
			player_cam.GetComponent<TwirlEffect>().enabled = true;
			audio.PlayOneShot(apago);
			handler.SendMessage("CortarMusica");
			play_encendido = true;
		}
		luz_enabled = false;
		tiempo = tiempo_inicial;
		luz_direccional.enabled = false;
		foreach(Light l in lsLuces){
			l.enabled = false;
		}
	}
}
