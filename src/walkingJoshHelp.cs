/*
 * Shows boy when prefab_player enters the trigger: it plays a sound once, aims the player's camera
 * at punto_de_enfoque, and enables and fades in the mesh. After time_to_fade_in drains, it
 * switches to a Diffuse shader and plays the animation once. On exit it sends CamScareOff and
 * switches to a transparent shader, and Update then fades the mesh out over 2 s.
 */
using UnityEngine;

public class walkingJoshHelp : MonoBehaviour {
	
	GameObject ply;
	public GameObject boy;
	public GameObject punto_de_enfoque;
	public GameObject josh_animado;
	public float time_to_scare;
	bool entro;
	bool salio;
	
	
	bool fading_in;
	float time_to_fade_in = 2;
	bool aparece;
	bool camino;
	bool finalizado;
	public AudioClip chan_sound;
	bool audio_played;
	
	// Use this for initialization
	void Start () {
		ply = GameObject.Find("prefab_player");
	}
	
	// Update is called once per frame
	void Update () {
		if(salio && !finalizado){
			iTween.FadeTo(boy,0f,2f);
			finalizado = true;
		}
		
		if(fading_in){
			// Drains at 0.5x, so the default of 2 lasts about 4 s.
			time_to_fade_in -= Time.deltaTime * 0.5f;
		}
		if(aparece){
			iTween.FadeFrom(boy,0f,2f);
			aparece = false;
		}
		
		// camino makes this a one-shot, so the animation never replays.
		if(time_to_fade_in <= 0 && !camino){
			fading_in = false;
			camino = true;
			boy.renderer.material.shader = Shader.Find("Diffuse");
			josh_animado.animation.wrapMode = WrapMode.Once;
			josh_animado.animation.Play();
		}
		
		
	}	
	
	void OnTriggerEnter(Collider col){
		if(col.name == "prefab_player"){
			
			if(!audio_played){
				audio_played = true;
				audio.PlayOneShot(chan_sound);
			}
			
			ply.SendMessage("AssignPosicionCamara",3); // asignamos punto de mira
			ply.SendMessage("AssignTargetScare", punto_de_enfoque.name); // punto donde se enfoca
			
			if(!entro){
				entro = true;
				ply.SendMessage("CamScareOn",time_to_scare);
				SkinnedMeshRenderer smr = boy.GetComponent<SkinnedMeshRenderer>();
				smr.enabled = true;
				aparece = true;
				fading_in = true;
			}
			
			
			
			
			
		}
		
	}
	
	void OnTriggerExit(Collider col){
		if(col.name == "prefab_player"){
			if(!salio){
				ply.SendMessage("CamScareOff"); //volvemos a puntos de mira normales
				boy.renderer.material.shader = Shader.Find("Transparent/VertexLit");
				salio = true;
			}
		}
	
	
	}
	
}
