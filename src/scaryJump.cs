/*
 * Stages a jump scare when prefab_player enters this trigger: it points the player's camera at boy
 * and shows boy's mesh. While boy is visible from camJosh, it flickers a light, plays a jump
 * animation and a sound once, and after a slow countdown fades boy out. Chained timers then drive
 * a recoil that plays the player's animation with a scream and finally freezes camJosh's
 * rigidbody. Leaving the trigger after the fade has started removes this component.
 */
using UnityEngine;

public class scaryJump : MonoBehaviour {
	
	GameObject ply;
	public GameObject boy;
	public GameObject josh_animado;
	public GameObject anim_holder;
	public float time_to_scare;
	public Camera camJosh;
	public Camera camPlayerBrazo;
	public GameObject dummypos;
	
	/// <summary>
	/// entro starts the sequence, and once salio is set Update skips everything, including the fall
	/// and recoil timers.
	/// </summary>
	bool entro;
	bool salio;
	bool ya_salto;
	
	public float time_to_fade;
	float time_to_appear = 1f;
	
	/// <summary>
	/// These timers are chained: time_to_jump drains at 1.4x and then time_to_fall at 0.95x, both
	/// only while boy is visible, taking about 0.71 s and 1.74 s with the defaults. time_to_back
	/// then drains at 2x, about 0.83 s.
	/// </summary>
	float time_to_jump = 1f;
	float time_to_fall = 1.65f;
	float time_to_back = 1.65f;
	public AudioClip chan_sound;
	public AudioClip hit_a_scream;
	bool hitted;
	bool channed;
	public Light linterna_camJosh;
	/// <summary>
	/// Drains at 0.8x while boy is visible, driving the light flicker from 5 down to 1.4.
	/// </summary>
	float timer_linterna = 5f;
	// Use this for initialization
	void Start () {
		ply = GameObject.Find("prefab_player");
	}
	
	// Update is called once per frame
	void Update () {
		
		if(entro && !salio){
			// Everything in this block advances only on frames where boy's renderer is visible
			// from camJosh.
			if(boy.renderer.IsVisibleFrom(camJosh)){
				timer_linterna -= Time.deltaTime * 0.8f;
				print(timer_linterna);
				
				// Toggles the light in bands 0.2 wide, starting with off; each band lasts about
				// 0.25 s. That gives nine off and nine on phases. Below 1.4 no band matches, so
				// the light stays on.
				if( timer_linterna <= 5 && timer_linterna >= 4.8){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 4.8 && timer_linterna >= 4.6){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 4.6 && timer_linterna >= 4.4){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 4.4 && timer_linterna >= 4.2){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 4.2 && timer_linterna >= 4){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 4 && timer_linterna >= 3.8){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 3.8 && timer_linterna >= 3.6){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 3.6 && timer_linterna >= 3.4){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 3.4 && timer_linterna >= 3.2){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 3.2 && timer_linterna >= 3){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 3 && timer_linterna >= 2.8){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 2.8 && timer_linterna >= 2.6){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 2.6 && timer_linterna >= 2.4){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 2.4 && timer_linterna >= 2.2){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 2.2 && timer_linterna >= 2){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 2 && timer_linterna >= 1.8){
					linterna_camJosh.enabled = true;
				}
				if( timer_linterna <= 1.8 && timer_linterna >= 1.6){
					linterna_camJosh.enabled = false;
				}
				if( timer_linterna <= 1.6 && timer_linterna >= 1.4){
					linterna_camJosh.enabled = true;
				}
				
				if(!ya_salto){
					ya_salto = true;
					josh_animado.animation.wrapMode = WrapMode.Once;
					josh_animado.animation["mutant_jump_attack_3"].speed = 0.8f;
					josh_animado.animation.Play();
				}
				if(!channed){
					channed = true;
					audio.PlayOneShot(chan_sound);
				}
				// time_to_fade drains at only 0.2x, so a value of 1 takes 5 visible seconds. When
				// it runs out, the shader is switched to Transparent/VertexLit before iTween fades
				// alpha to 0 over 1 s.
				if(time_to_fade <= 0){
					boy.renderer.material.shader = Shader.Find("Transparent/VertexLit");
					iTween.FadeTo(boy,0f,1f);
					salio = true;
					
				}else{
					time_to_fade -= Time.deltaTime * 0.2f;
				}
				
				if(time_to_jump <= 0){
					time_to_fall -= Time.deltaTime * 0.95f;	
				}else{
					time_to_jump -= Time.deltaTime * 1.4f;
				}
			}
			
			
			
			
			// Recoil phase: once the fall timer ends, time_to_back drains on every frame, visible
			// or not. Its first frame plays ReCae and the scream once, guarded by hitted. After it
			// ends, camJosh's rigidbody is made kinematic with zero velocity on each frame.
			if(time_to_fall <= 0){
				time_to_back -= Time.deltaTime * 2;
				
				if(time_to_back <= 0){
					Rigidbody rb = camJosh.GetComponent<Rigidbody>();
					rb.isKinematic = true;
					rb.useGravity = false;
					rb.velocity = new Vector3(0,0,0);
				
				}else{
					if(hitted == false){
						
						ReCae();
						hitted = true;
						audio.PlayOneShot(hit_a_scream);
					}
				}
				
			}
			
		}
		
		
	}
	
	/// <summary>
	/// Plays the default animation of the prefab_player object found in Start.
	/// </summary>
	void ReCae(){
			ply.animation.Play();	
	}
	
	
	
	/// <summary>
	/// Eases both cameras toward dummypos's rotation and position with per-frame Lerp factors, so
	/// it only converges over repeated calls. camPlayerBrazo is first nudged 0.15 along x and 0.025
	/// down before being pulled toward dummypos.
	/// </summary>
	void Cae(){
		Quaternion playerRot = dummypos.transform.rotation;
		camJosh.transform.rotation = Quaternion.Lerp(camJosh.transform.rotation,playerRot,Time.deltaTime * 5);
		
		
		camPlayerBrazo.transform.rotation = Quaternion.Lerp(camPlayerBrazo.transform.rotation,playerRot,Time.deltaTime * 10);
		
		camPlayerBrazo.transform.position = Vector3.Lerp(camPlayerBrazo.transform.position,new Vector3(camPlayerBrazo.transform.position.x + 0.15f, camPlayerBrazo.transform.position.y - 0.025f, camPlayerBrazo.transform.position.z),Time.deltaTime * 15);
		
		camJosh.transform.position = Vector3.Lerp(camJosh.transform.position,dummypos.transform.position,Time.deltaTime * 5);
		
		camPlayerBrazo.transform.position = Vector3.Lerp(camPlayerBrazo.transform.position,dummypos.transform.position,Time.deltaTime * 5);
	
	}
	
	/// <summary>
	/// Every entry by prefab_player re-sends camera position 3 and the look target, but only the
	/// first entry sends CamScareOn and shows boy's mesh.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if(col.name == "prefab_player"){
			ply.SendMessage("AssignPosicionCamara",3);
			ply.SendMessage("AssignTargetScare", boy.name);
			
			if(!entro){
				entro = true;
				ply.SendMessage("CamScareOn",time_to_scare);
				SkinnedMeshRenderer smr = boy.GetComponent<SkinnedMeshRenderer>();
				smr.enabled = true;
			
			}
			
		}
		
	}
	
	/// <summary>
	/// Removes only this component, and only once the fade has started; an earlier exit leaves it
	/// running.
	/// </summary>
	void OnTriggerExit(Collider col){
		if(col.name == "prefab_player"){
			if(salio == true){
			
				
				Destroy(this);
			}
			
		
		}
	
	
	}
	
}
