/*
 * After Blink is called, draws upper and lower eyelid textures over the screen to play a blink,
 * closing and then reopening at speed units per second.
 */
using UnityEngine;

public class blinking : MonoBehaviour {
	public bool 		blink;
	public Texture2D 	eyelid_up;
	public Texture2D 	eyelid_down;
	public float 		speed;

	private float			dist_upper;
	private float			dist_lower;

	private bool 		abriendo;
	private bool 		cerrando;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Blink(){
		dist_upper = 0.1f;
		dist_lower = 0.1f;
		blink = true;
		cerrando = true;
	}

	public void SetSpeed(float _speed){
		speed = _speed;
	}

	void OnGUI(){
		if(blink){
			if(dist_upper >= 3.5f){
				cerrando = false;
				abriendo = true;
			}

			if(dist_upper <= 0.0f){ 
				cerrando = false; 
				abriendo = false;
			}

			if(cerrando){
				dist_upper += Time.deltaTime * speed;
				dist_lower -= Time.deltaTime * speed;
			}
			if(abriendo){
				dist_upper -= Time.deltaTime * speed;
				dist_lower += Time.deltaTime * speed;
			}
			// The lid offset is the screen height divided by the distance. At dist_upper 0.1 the
			// upper lid sits ten heights above the screen. At 3.5 its top edge is about 0.29 of
			// the height above the screen, so it covers roughly the top 71%.
			Rect upper = new Rect(0,-Screen.height/dist_upper,Screen.width,Screen.height);
			GUI.DrawTexture(upper,eyelid_up,ScaleMode.StretchToFill);

			Rect lower = new Rect(0,-Screen.height/dist_lower,Screen.width,Screen.height);
			GUI.DrawTexture(lower,eyelid_down,ScaleMode.StretchToFill);
		}
	}
}
