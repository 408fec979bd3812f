/*
 * Loops a crawl animation and, after Comenzar, slides the object forward along z until a fixed
 * time runs out, then stops the animation.
 */
using UnityEngine;

public class CrawlForward : MonoBehaviour {
	float tiempo;
	bool mover;
	public GameObject quieto;
	bool finalizar;
	bool appear;
	GameObject ply;
	public GameObject josh_skin;
	// Use this for initialization
	void Start () {
		ply 	= GameObject.Find ("prefab_player");
		mover 	= false;
		animation.Play();
		animation.wrapMode = WrapMode.Loop;
	}
	
	/// <summary>
	/// Shows the skinned mesh only on the first call.
	/// </summary>
	public void Comenzar () {
		mover = true;
		animation.Play();
		animation.wrapMode = WrapMode.Loop;
		if(!appear){
			appear = true;
			SkinnedMeshRenderer mirend = josh_skin.GetComponent<SkinnedMeshRenderer>();
			mirend.enabled = true;
		}
	}
	
	void Update(){
		if(mover && !finalizar){ 
			// Time is counted at half speed, so the 2.47 limit is reached about 4.94 seconds after
			// Comenzar.
			tiempo += Time.deltaTime * 0.5f;
			transform.position 
				= Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,transform.position.z+0.1f),0.05f);
		}
		if(tiempo>=2.47f){ 
			finalizar = true;
			animation.Stop ();
		}
	}
}
