/*
 * Moves a foot object up and down in local space while a movement key is held. It bounces between
 * floor colliders and a stop collider and plays a step clip chosen by the floor's name. Shift
 * raises the speed while CharacterMovement reports running, C lowers it, and FreezeFoot halts
 * everything until UnFreezeFoot.
 */
using UnityEngine;
using System.Collections.Generic;

public class Foot : MonoBehaviour {
	enum	sube_baja	{	sube, baja	}
	enum	modo_move	{	walk, run, recover	}
	private	sube_baja	estado_pie;
	
	public	float		velocidad_pie	=	0.6f;
	public	float		velocidad_corre	=	1.4f;	
	public	float		velocidad_crch	=	0.3f;
	private	float		speed_timer		=	0.3f;
	private	bool		freezeFoot;
	
	public 	GameObject 	jugador;
	private	float		speed;
	private bool 		estara_corriendo;
	CharacterMovement 	cv;
	private modo_move	estado_movilidad;
	public  List<AudioClip> lsPasos = new List<AudioClip>();
	static Dictionary<string,int> ad;
	// Use this for initialization
	void Start () {
		cv 			 = jugador.GetComponent<CharacterMovement>();
		estado_pie   = sube_baja.baja;	
	}
	
	// Update is called once per frame
	void Update () {
		if(!freezeFoot){
			
			// A foot below -1.2 in world y is sent back up even without touching a floor.
			if(transform.position.y < -1.2) estado_pie = sube_baja.sube;
			
			estara_corriendo  = cv.is_running;
			speed 			  = velocidad_pie;
			
			
			if(Input.GetKey (KeyCode.LeftShift)){
				if(estara_corriendo){ speed = velocidad_corre; }
			}else{
				estado_movilidad = modo_move.walk;
			}

			// Crouch is checked last, so it overrides running.
			if(Input.GetKey(KeyCode.C)){			
				speed			= velocidad_crch;			
			}
			
			if(Input.GetKey (KeyCode.W) || Input.GetKey(KeyCode.A) ||  Input.GetKey(KeyCode.S) ||  Input.GetKey(KeyCode.D)){
				switch(estado_pie){
					case sube_baja.baja:
						transform.Translate(0,-speed * Time.deltaTime,0,Space.Self);
					break;
					case sube_baja.sube:
						transform.Translate(0,speed * Time.deltaTime,0,Space.Self);
					break;
				}
			}
		
		}
	}
	
	public void FreezeFoot(){ freezeFoot = true; }
	public void UnFreezeFoot(){ freezeFoot = false; }
	
	void OnTriggerEnter(Collider objeto){
	
		if(!freezeFoot){
			// Floors turn the foot upward and play lsPasos 0, 1 or 2, and tope_pie turns it back
			// down. Other colliders change nothing.
			switch(objeto.gameObject.name){
				case "piso_madera":
					estado_pie = sube_baja.sube;
					audio.PlayOneShot(lsPasos[0]);
				break;
				case "piso_cemento":
					estado_pie = sube_baja.sube;
					audio.PlayOneShot(lsPasos[1]);
				break;
				case "piso_cerebro":
					estado_pie = sube_baja.sube;
					audio.PlayOneShot(lsPasos[2]);
				break;
				case "tope_pie":
					estado_pie = sube_baja.baja;
				break;
			}
		}
	}
}
