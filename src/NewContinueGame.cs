/*
 * Resumes a saved game: Continuar restores the saved photo list and level number, then CargarNivel
 * names the scene for LoadingScreen and opens the Loading scene.
 */
using UnityEngine;

public class NewContinueGame : MonoBehaviour {
	
	public static int nivel;
	
	public static bool continuar = false;
	
	void Start () 
	{
	
	}
	

	void Update () 
	{
	}
	

	
	public void Continuar()
	{	
		gameManager.lsFotos = LoadSave.LoadPolaroids();
		nivel = LoadSave.LoadLevel();
		CargarNivel(nivel);
	}
	private void CargarNivel(int nivel)
	{
		//Staircase G:0, staircase PB:1
		switch(nivel)
		{
		case 0:
			LoadingScreen.a_cargar = "Piso_basement";
			Application.LoadLevel("Loading");	
		break;
		case 1:
			LoadingScreen.a_cargar = "Piso_pb";
			Application.LoadLevel("Loading");	
		break;
		// Any level other than 0 or 1 falls back to the basement scene.
		default:
			LoadingScreen.a_cargar = "Piso_basement";
			Application.LoadLevel("Loading");	
		break;
		}
	}

}
