/*
 * Ending screen that fades a full-screen image in and holds it until Escape is pressed, then fades
 * it out and starts a movie texture with a one-shot audio clip. Once the movie's elapsed time
 * reaches its duration, Menu is loaded through the Loading scene. Mouse clicks are raycast against
 * named scene objects to open external links. OnGUI draws the image and a cursor texture that
 * changes over those objects, but only until the movie starts. IQ is read from the save at Start.
 */
using UnityEngine;

public class demoEnding : MonoBehaviour {


		/// <summary>
		/// Opacity of the GUI image, raised in entrada and lowered in salida; it is not clamped, so
		/// it can pass slightly beyond 1 or below 0.
		/// </summary>
		private float alpha;
		/// <summary>
		/// entrada fades in, logo holds with no timeout, and salida fades out and then starts the
		/// movie.
		/// </summary>
		private enum LogoState
		{
			entrada,
			logo,
			salida
		}
	
		public float speed = 0.3f;
		public float tiempo = 2.0f;
	
		public Texture2D imagen;
		public Texture2D btn;
		public Texture2D pzl_indice;
		public Texture2D pzl_none;

		
		public GameObject pantalla;
		public MovieTexture movTexture;
		
		public GUISkin skin;
 		private GUIStyle guifontsize = new GUIStyle();
		
		/// <summary>
		/// Seconds since the movie started; it only grows while timer_on is set.
		/// </summary>
		private float tiempo_movie;
		private bool timer_on;
	
		/// <summary>
		/// Set when the movie starts, so the start block runs only once; it also stops OnGUI from
		/// drawing.
		/// </summary>
		private bool isplaying;
		public int IQ;

	
	    private LogoState estado;

		public AudioClip lluvia;

		void Start() {       
			pantalla.renderer.material.mainTexture = movTexture;
			// The movie screen stays hidden until the fade-out finishes.
			pantalla.renderer.enabled = false;
	        // The system cursor is hidden because OnGUI draws its own cursor texture.
	        Screen.showCursor = false;
			Screen.lockCursor = false;
			
			// The font size is a sixteenth of the screen width, for example 1920 / 16 = 120.
			guifontsize.fontSize = Screen.width/16;
			guifontsize.normal.textColor = Color.black;
	
			CargarIQ ();
	
	    }
		
	    void Update(){
	        
			//TIEMPO COMIENZO PELICULA
			if(timer_on == true){
	
				print(tiempo_movie);
				tiempo_movie += Time.deltaTime;
			}
			
			// The Loading scene reads LoadingScreen.a_cargar, so the target scene must be set
			// before the load call.
			if (tiempo_movie >= movTexture.duration){
				LoadingScreen.a_cargar = "Menu";
	       	 	Application.LoadLevel("Loading");
			}
	
			//SI TOCAN ESC SALTA LUEGO
	        if (Input.GetKeyUp(KeyCode.Escape)){
				// Escape works in any state, including mid-fade-in, and the fade-out starts from
				// the current alpha.
				estado = LogoState.salida;
	        }
			
			//click para que te lleve a las redes
	        if (Input.GetKeyUp(KeyCode.Mouse0)){
				// The ray uses this object's camera, and the targets are matched by GameObject
				// name, so the buttons need colliders and these exact names.
				RaycastHit hit;
				Ray ray = camera.ScreenPointToRay(Input.mousePosition);
	         
				if(Physics.Raycast(ray, out hit)){
					if(hit.transform.gameObject.name == "btn_facebook"){
	            		Application.OpenURL("https://www.facebook.com/ExampleGame");
					}
						
					if(hit.transform.gameObject.name == "btn_reddit"){
	            		Application.OpenURL("http://www.reddit.com/r/ExampleGame");
					}
	         	}
	    	}
	
	        switch(estado){
			    case LogoState.entrada:
			        // With speed 0.3, a full fade from 0 to 1 takes about 3.3 seconds.
			        alpha += Time.deltaTime*speed;
			        if (alpha >= 1)estado = LogoState.logo;
			    break;
			    case LogoState.logo:
			    break;
			    case LogoState.salida:
			        alpha -= Time.deltaTime*speed;
			        // alpha keeps falling after this, but the !isplaying check lets the start
			        // block run only once.
			        if (alpha <= 0 && !isplaying)
					{
						audio.Stop ();
						audio.PlayOneShot(lluvia);
						// The volume is set after PlayOneShot, so it applies to the clip that is
						// already playing.
						audio.volume = 0.3f;
						timer_on = true;
						pantalla.renderer.enabled = true;
			            isplaying = true;
			            movTexture.Play();
			        }
			    break;
		   
			}
	    }
		
		void CargarIQ(){
			IQ = LoadSave.LoadIQ ();
			
			// A loaded value of 0 is replaced by 3000.
			if(IQ == 0) IQ = 3000;
		}
	
	    void OnGUI(){
			
	        if(!isplaying){
	            GUI.skin = skin;
	            // This alpha also tints the cursor textures drawn below.
	            GUI.color = new Color(1,1,1,alpha);
	            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),imagen,ScaleMode.StretchToFill);
				
				RaycastHit hit;
				Ray ray = camera.ScreenPointToRay(Input.mousePosition);
				
				if (Physics.Raycast(ray, out hit)){
					if(hit.transform.gameObject.name == "btn_facebook" || hit.transform.gameObject.name == "btn_reddit") {
						
						// mousePosition has its origin at the bottom left and GUI coordinates
						// start at the top left, so y is flipped. The size is Screen.height/15 in
						// integer division, for example 1080 gives 72 px.
						GUI.DrawTexture(new Rect(Input.mousePosition.x-15f, Screen.height - Input.mousePosition.y, (Screen.height/15), (Screen.height/15)) ,pzl_indice,ScaleMode.StretchToFill);
					}
	        		else{
						GUI.DrawTexture(new Rect(Input.mousePosition.x-15f, Screen.height - Input.mousePosition.y, (Screen.height/15), (Screen.height/15)) ,pzl_none,ScaleMode.StretchToFill);
					}
				}
				else{
					GUI.DrawTexture(new Rect(Input.mousePosition.x-15f, Screen.height - Input.mousePosition.y, (Screen.height/15), (Screen.height/15)) ,pzl_none,ScaleMode.StretchToFill);
				}
    	    }
	    }
	}
