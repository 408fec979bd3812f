/*
 * Plays a full-screen movie and counts its duration down at a scaled rate, then waits an extra
 * delay. It then sets LoadingScreen.a_cargar to Piso_basement and loads the Loading scene. Escape
 * skips straight there at any time.
 */
using UnityEngine;

public class ascensorIntro : MonoBehaviour {

	// Use this for initialization
	public MovieTexture movTexture;
	public float timer;
	public float time_to_start;
	float extraTime = 2;
	public float velocidad = 0.85f;
	bool isplaying = true;
	void Start () {
		movTexture.Play();
		// With velocidad 0.85, a 10 s movie takes about 11.8 s of real time to count down before
		// it stops.
		timer = movTexture.duration;
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isplaying){
			timer -= Time.deltaTime * velocidad;
		}
		
		if(timer <= 0){
			movTexture.Stop();
			isplaying = false;
		}
		
		if(!isplaying){
			if(extraTime >= 0){
				extraTime -= Time.deltaTime * velocidad;
			}else{
				LoadingScreen.a_cargar = "Piso_basement"; 
				Application.LoadLevel("Loading");
			}
		}
		
		if(Input.GetKeyUp(KeyCode.Escape)){
			LoadingScreen.a_cargar = "Piso_basement";
			Application.LoadLevel("Loading");
		}
		
	}
	
	void OnGUI(){
		if(isplaying){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),movTexture,ScaleMode.StretchToFill);
		}
	}
}
