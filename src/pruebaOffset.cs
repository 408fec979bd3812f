using UnityEngine;
using System;
using System.Collections.Generic; // needed if you use List<t> inside this class

public class pruebaOffset : MonoBehaviour {
	
	public int fps;
	
	//aca declaramos el rectangulo de la imagen que sale en pantalla
	Rect medio;
	
	//esta lista contiene las texturas jpg que queremos utilizar
	public List<Texture2D> lsTexturas = new List<Texture2D>();
	
	//un timer que usaremos cuando aparecen las imagenes
	public float timer = 1;
	
	
	// Use this for initialization
	void Start () {
		//aca definimos la posicion de la imagen en pantalla en el centro
		medio = new Rect((Screen.width/2) - 10,(Screen.height/2) - 50 ,100,100);
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.Escape)){
			Application.Quit();
		}
		if(Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.E) && Input.GetButton("Accion_2")){
			print("OK!");
		}
	}
	void OnGUI(){
		
		//aca controlamos el timer y el stack de las imagenes
		if(timer >= 30){
			timer = 1;
		}
		
		// aca seleccionamos la posicion de la imagen desde la lista Texturas
		int num = Convert.ToInt32((timer * fps) / lsTexturas.Count);
		if(num >=  lsTexturas.Count){
			num = 0;
		}
		
		//aca dibujamos en pantalla la imagen
		GUI.DrawTexture(medio,lsTexturas[num]);
		
		//acumulamos tiempo para que la imagen cambie
		
		timer += Time.deltaTime * 10;
		
	}
}
