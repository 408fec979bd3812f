using UnityEngine;

public class exitHandler : MonoBehaviour {

	public AudioClip pickupFlashlight;
	private int iq_hints;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Leaving requires the flashlight; the progress is saved before loading the ground-floor
	/// scene.
	/// </summary>
	void OnTriggerEnter(){
		if(gameManager.linterna == true){
			LoadSave.SaveData(5,gameManager.IQ, gameManager.lsFotos);
			LoadingScreen.a_cargar="Piso_pb";
			Application.LoadLevel ("Loading");
		}
		else{
			// Without the flashlight, only a hint sound plays.
			audio.PlayOneShot(pickupFlashlight);

		}
	}
}
