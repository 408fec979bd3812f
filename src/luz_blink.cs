/*
 * Switches this object's light and looping audio on and off; PrendeRojo also turns the light dim
 * red at intensity 5.
 */
using UnityEngine;

public class luz_blink : MonoBehaviour {
	
	public AudioClip electric_panel; 
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Prende(){
		this.light.enabled = true;
	}
	
	void PrendeRojo(){
		this.light.enabled = true;
		this.light.color = new Color(0.5f, 0, 0);
		this.light.intensity = 5.0f;
	}
	
	void Apaga(){
		this.light.enabled = false;
	}
	
	void Sonido(){
		this.audio.loop = true;
		this.audio.Play();
	}
	
	void SonidoStop(){
		this.audio.Stop();
	}
	
	/// <summary>
	/// Replaces the source's clip, so later Sonido calls loop the panel sound.
	/// </summary>
	void SonidoPanel(){
		this.audio.loop = true;
		this.audio.clip = electric_panel;
		this.audio.Play();
	}
}
