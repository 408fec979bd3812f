/*
 * Shows a full-screen movie texture and loads Menu when a countdown ends. The countdown shrinks by
 * deltaTime*speed, so the defaults last about 2 seconds.
 */
using UnityEngine;

public class splashVideo : MonoBehaviour {
		
	
	  	public float tiempo = 0.6f;
    	public float speed = 0.3f;
		public MovieTexture movTexture;
		
		
		// Use this for initialization
		void Start () {

			Screen.lockCursor = true;
			Screen.showCursor = false;
		}
		
		// Update is called once per frame
		void Update () {
	       tiempo -= Time.deltaTime*speed;
	       if (tiempo <= 0) {
				Application.LoadLevel("Menu");
			}
		}
		
		  void OnGUI(){
			
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),movTexture,ScaleMode.StretchToFill);
				// Play is called on every GUI pass while this component is active.
				movTexture.Play();
		}
}
