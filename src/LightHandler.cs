/*
 * Ramps this light's intensity down to 0 and back up to 1 over and over, at speed units per
 * second.
 */
using UnityEngine;

public class LightHandler : MonoBehaviour {
	public	float 	speed;

	enum	estado_luz { 
		subiendo,
		bajando
	}

	private estado_luz sube_baja;
	// Use this for initialization
	void Start () {
		sube_baja = estado_luz.bajando;
	}
	
	// Update is called once per frame
	void Update () {
		switch(sube_baja){
			case estado_luz.subiendo:
				light.intensity += Time.deltaTime * speed;
				// The check comes after the change, so intensity can pass 1 or 0 by one frame's
				// step before it reverses.
				if(light.intensity >= 1.0f ) sube_baja = estado_luz.bajando;
			break;
			case estado_luz.bajando:
				light.intensity -= Time.deltaTime * speed;
				if(light.intensity <= 0.0f) sube_baja = estado_luz.subiendo;
			break;
		}
	}
}
