using UnityEngine;

/// <summary>
/// Leaving the ground floor saves progress as level 10 with the IQ and photos, then loads the next
/// scene.
/// </summary>
public class exitPB : MonoBehaviour {
	
	private int iq_hints;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter()
	{
	// The scene loads whether or not the save succeeded.
	LoadSave.SaveData(10,gameManager.IQ,gameManager.lsFotos);
	LoadingScreen.a_cargar = "Condensado";
	Application.LoadLevel("Loading");
	}
}
