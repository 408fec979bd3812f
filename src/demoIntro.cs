using UnityEngine;

public class demoIntro : MonoBehaviour {

	public GameObject pantalla;
	public MovieTexture movTexture;
	private bool isplaying;
	private float timer;
	private int iq_hints;
	// Use this for initialization
	void Start () {
		// ESTABLECE IQ = 0. AUQNUE NO SE VE EN GUI.
		gameManager.IQ = 0;
	  	// IQ is zeroed and saved together with the current photo list, so a new run starts from a
	  	// clean score.
	  	LoadSave.SaveData(3, gameManager.IQ,gameManager.lsFotos);
		
		pantalla.renderer.material.mainTexture = movTexture;
        Screen.showCursor = false;
		
        if(!isplaying) {		
            isplaying = true;
            movTexture.Play();
        }
	}
	
	// Update is called once per frame
	void Update () {
		
		timer += Time.deltaTime;
		print(timer);
		
		if (Input.GetKeyUp(KeyCode.Escape)){
			LoadingScreen.a_cargar = "Escena_QTE";
            Application.LoadLevel("Loading");
		}
		
		// After 126 seconds the intro ends the same way Escape does, loading Escena_QTE through
		// Loading.
		if(timer >= 126f) {
            LoadingScreen.a_cargar = "Escena_QTE";
            Application.LoadLevel("Loading");
		}
	}
}
