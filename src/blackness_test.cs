/*
 * Handles a trigger scare. On the player's first entry it shows the boy's mesh, plays josh_animado
 * once and sends CamScareOn; on the first exit it sends CamScareOff, switches to a transparent
 * shader and then fades the boy out every frame. The entro and salio flags keep each branch to one
 * run.
 */
using UnityEngine;

public class blackness_test : MonoBehaviour {

	private GameObject ply;
	public GameObject boy;
	public GameObject josh_animado;
	public float time_to_scare;
	private bool entro, salio;

	// Use this for initialization
	void Start () {
		ply = GameObject.Find ("prefab_player");
	}
	
	// Update is called once per frame
	void Update () {
		if (salio) iTween.FadeTo(boy, 0, 2);
	}

	void OnTriggerEnter(Collider col){
		if (col.name == "prefab_player"){
			ply.SendMessage ("AssignTargetScare", boy.name);
			if(!entro){
				entro = !entro;
				ply.SendMessage ("CamScareOn", time_to_scare);
				SkinnedMeshRenderer meshR = boy.GetComponent<SkinnedMeshRenderer>();
				meshR.enabled = true;
				josh_animado.animation.wrapMode = WrapMode.Once;
				josh_animado.animation.Play();
			}
		}
	}

	void OnTriggerExit(Collider col){
		if (col.name == "prefab_player"){
			if(!salio){
				ply.SendMessage ("CamScareOff");
				boy.renderer.material.shader = Shader.Find("Transparent/VertexLit");
				salio = true;
			}
		}
	}
}
