/*
 * Runs the interaction prompt for a scene item. While the player is in its trigger and the item
 * passes the visibility check, the first letter of the object's name picks which message goes to
 * the player, and OnGUI draws a take or use icon to match. Leaving the trigger, or losing
 * visibility, hides the prompt and tells the player to drop the offered item.
 */
using UnityEngine;

public class ElementoHandler :MonoBehaviour
{
		/// <summary>
		/// Selects which prompt icon OnGUI draws.
		/// </summary>
		private enum tipo_trigger
		{
				toma_elemento,
				utiliza_elemento
		}

		public 		GameObject 				player;
		public		GUISkin	 				gskin;
		public 		Texture2D 				tomar_elemento_graph;
		public 		Texture2D 				usar_elemento_graph;
		public 		Texture2D 				mirar_elemento_graph;

		private 	bool 					showGUI;
		private 	bool 					elementoVisisble;
				
		private		Rect					medio;	
		
		public 		Texture2D 				t_elemento_icono;
		public 		GameObject 				visibility_object;

		private 	tipo_trigger 			plyTriggerEnter;
		// Use this for initialization
		void Start ()
		{
				// A centred prompt square sized from the screen width with integer division. At
				// 1920 wide it is 106 pixels across, x = 960 - 19 = 941, and its top sits 73
				// pixels above the vertical centre.
				medio = new Rect (Screen.width / 2 - Screen.width / 100, Screen.height / 2 - Screen.width / 26, Screen.width / 18, Screen.width / 18);
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Refreshed every frame, so the trigger handlers use the current IsVisibleFrom
				// result for the main camera.
				if (visibility_object.renderer.IsVisibleFrom (Camera.main)) {
						elementoVisisble = true;
				} else {
						elementoVisisble = false;
				}
		}

		public void ElementoTomado ()
		{
				player.SendMessage ("DesactivarElementoInventario");
				// Destroy takes effect at the end of the frame, so DisableGUI below still runs.
				Destroy (gameObject);
				DisableGUI ();
		}
	
		public void DisableGUI ()
		{
				showGUI = false;
		}

		private void EnableGUI ()
		{
				showGUI = true;
		}

		private void OnTriggerEnter ()
		{
				// A new item is built on every call and carries only this object's name and icon.
				ElementoInventario el = new ElementoInventario ();
				el.Descripcion = name;
				el.TIconoElemento = t_elemento_icono;
				
				if (elementoVisisble) {
						// Prefix t offers a pickup, u sends the name as a use request, f sends a
						// photo and p a puzzle piece. Other prefixes leave the prompt state
						// unchanged.
						if (name.Substring (0, 1) == "t") {
								player.SendMessage ("ActivarElementoInventario", el);
								plyTriggerEnter = tipo_trigger.toma_elemento;
								showGUI = true;
						}
						if (name.Substring (0, 1) == "u") {
								player.SendMessage ("UtilizarElementoInventario", name);
								plyTriggerEnter = tipo_trigger.utiliza_elemento;
								showGUI = true;
						}
						if (name.Substring (0, 1) == "f") {
								player.SendMessage ("ActivarFotoAlbum", el);
								plyTriggerEnter = tipo_trigger.toma_elemento;
								showGUI = true;
						}
				
						if (name.Substring (0, 1) == "p") {
								player.SendMessage ("ActivarElementoPuzzle", el);
								plyTriggerEnter = tipo_trigger.utiliza_elemento;
								showGUI = true;
						}
				} else {
						player.SendMessage ("DesactivarElementoInventario", el);
						showGUI = false;
				}
		}
	
		/// <summary>
		/// Repeats the enter logic on each physics step while the player is inside, so the prompt
		/// follows changes in visibility.
		/// </summary>
		private void OnTriggerStay ()
		{
				ElementoInventario el = new ElementoInventario ();
				el.Descripcion = name;
				el.TIconoElemento = t_elemento_icono;
		
				if (elementoVisisble) {
						if (name.Substring (0, 1) == "t") {
								player.SendMessage ("ActivarElementoInventario", el); 
								plyTriggerEnter = tipo_trigger.toma_elemento;
								showGUI = true;
						}
						if (name.Substring (0, 1) == "u") {
								player.SendMessage ("UtilizarElementoInventario", name);
								plyTriggerEnter = tipo_trigger.utiliza_elemento;
								showGUI = true;
						}
						if (name.Substring (0, 1) == "f") {
								player.SendMessage ("ActivarFotoAlbum", el);
								plyTriggerEnter = tipo_trigger.toma_elemento;
								showGUI = true;
						}
			
						if (name.Substring (0, 1) == "p") {
								player.SendMessage ("ActivarElementoPuzzle", el); 
								plyTriggerEnter = tipo_trigger.utiliza_elemento;
								showGUI = true;
						}
				} else {
						player.SendMessage ("DesactivarElementoInventario", el);
						showGUI = false;
				}
		}

		private void OnTriggerExit ()
		{
				showGUI = false;
				player.SendMessage ("DesactivarElementoInventario");
		}

		private void OnGUI ()
		{
				// The prompt stays hidden while gameManager flags show a puzzle or the album as
				// open.
				if (showGUI && !gameManager.puzzle_iniciado && !gameManager.album_iniciado) {
						GUI.skin = gskin;
						switch (plyTriggerEnter) {
								case tipo_trigger.toma_elemento:
										GUI.DrawTexture (medio, tomar_elemento_graph, ScaleMode.ScaleToFit);
										break;
								case tipo_trigger.utiliza_elemento:
										GUI.DrawTexture (medio, usar_elemento_graph, ScaleMode.ScaleToFit);
										break;
						}
				}
		}
}
