/*
 * After Comenzar, plays the animation and sound and drifts the object toward negative x. Once 4.7
 * seconds have passed, it destroys josh_skin.
 */
using UnityEngine;

public class MovingForward : MonoBehaviour {
	float tiempo;
	bool mover;
	GameObject ply;
	public GameObject josh_skin;
	// Use this for initialization
	void Start () {
		ply = GameObject.Find ("prefab_player");
	}
	
	public void Comenzar () {
		mover = true;
		animation.Play ();
		audio.volume = 100;
		audio.Play();
	}
	
	void Update(){
		if(mover){ 
			tiempo += Time.deltaTime;
			print (tiempo);
			// Each frame moves 30% of 0.1, which is 0.03 units.
			transform.position 
				= Vector3.Lerp(transform.position,new Vector3(transform.position.x-0.1f,transform.position.y,transform.position.z),0.3f);
		}
		if(tiempo>=4.7){
			Destroy (josh_skin);
		}
		
	}
}
