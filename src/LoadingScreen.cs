/*
 * Draws a full-screen animation cycling through lsTexturas while a countdown runs, then starts
 * loading the scene named in the static a_cargar without blocking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadingScreen : MonoBehaviour {
	
	public Texture2D texture;
	private bool cargado;
	public float timer = 3;
	public float speed = 0.1f;
	public List<Texture2D> lsTexturas = new List<Texture2D>();
	
	public float timer_gui = 2;
	
	public int fps;
	
	private Rect medio;
	public static string a_cargar;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(timer>=0){
			timer -= speed * Time.deltaTime;
		} else { 
		if(!cargado){
		StartCoroutine(Cargar());
		} 
		// Setting cargado after the first call keeps the coroutine from being started again on
		// later frames.
		cargado=true;
		}
	
	}
	
	IEnumerator Cargar(){
			AsyncOperation async = Application.LoadLevelAsync(a_cargar);
			yield return async;
		}
	
	void OnGUI(){
		Rect pantalla = new Rect(0,0,Screen.width,Screen.height);
		
		if(timer_gui>=20){
			timer_gui=1;
		}
		// For example, timer_gui 2, fps 10 and four textures give 20/4 = 5, which is out of range
		// and resets to 0.
		int index = System.Convert.ToInt32((timer_gui*fps)/lsTexturas.Count);
		
		if(index>=lsTexturas.Count){
			index=0;
		}
		
		GUI.DrawTexture(pantalla,lsTexturas[index],ScaleMode.StretchToFill);
		timer_gui += Time.deltaTime*10;
	}
}
