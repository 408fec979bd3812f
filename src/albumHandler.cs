/*
 * Draws a paged photo album on screen while gameManager.album_iniciado is true, showing a photo
 * and its text image only for pages whose number appears in gameManager.lsFotos. OnGUI renders the
 * page number, the current page's content, the previous and next arrow buttons and a custom
 * cursor; each page turn stops the AudioSource, plays the turnpage clip and resets playing_speech.
 * Update stops the same AudioSource once the album flag goes false. The page index pagina is
 * shared by the drawing switch and the arrow buttons.
 */
using UnityEngine;
using System.Collections.Generic;

public class albumHandler : MonoBehaviour {

	/// <summary>
	/// Indexed by page minus one: page 1 uses element 0 and page 5 uses element 4, so a collected
	/// photo on pages 1 to 5 needs an entry here and in lsTextosFotos.
	/// </summary>
	public List<Texture2D> lsTexturaFotos = new List<Texture2D>();
	public List<Texture2D> lsTextosFotos = new List<Texture2D>();
	public List<AudioClip> lsAudiosFotos = new List<AudioClip>();
	public GameObject album3D;
	public AudioClip turnpage;
	public Texture2D left_arrow;
	public Texture2D right_arrow;
	public GUISkin skin;
	public Font fuente;
	public Texture2D pzl_indice,  pzl_no;
	private GUIStyle style = new GUIStyle();
	/// <summary>
	/// Current page, starting at 1; the arrow buttons keep it between 1 and 20, and pages above 5
	/// fall to the default case and show only the page number.
	/// </summary>
	private int pagina = 1;
	private GUIStyle guifontsize = new GUIStyle();
	private bool playing_speech = false;

	// Use this for initialization
	void Start () {
		// Font size scales with screen width; for example, a 960-pixel-wide screen gives size 20.
		guifontsize.fontSize = Screen.width/48;
		guifontsize.normal.textColor = new Color(0.75f,0,0);
		playing_speech = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (gameManager.album_iniciado == false)
			audio.Stop();
	}

	void OnGUI(){
		if (gameManager.album_iniciado){
			GUI.skin = skin;

			GUI.Label(new Rect(Screen.width/3.6f ,Screen.width/30, Screen.width/20, Screen.width/20), pagina.ToString(), guifontsize); 
						
			switch (pagina){
			case 1:
				// Scans every collected photo number and draws this page's images only when the
				// list contains the page number, so an uncollected photo leaves the page blank
				// apart from its number.
				foreach(int fotos in gameManager.lsFotos){
					if (fotos == 1){
						GUI.DrawTexture(new Rect(Screen.width/5,Screen.width/12,Screen.width/3.5f,Screen.width/3.5f), lsTexturaFotos[0],ScaleMode.StretchToFill, true,0);

						GUI.DrawTexture(new Rect( (Screen.width/2) + Screen.width/80, (Screen.width/8) ,Screen.width/3.7f,Screen.width/3.7f), lsTextosFotos[0],ScaleMode.StretchToFill, true,0);
						if (!playing_speech){
							playing_speech = true;
						}
					}	
				}
				break;
			case 2:
				foreach(int fotos in gameManager.lsFotos){
					if (fotos == 2){
						GUI.DrawTexture(new Rect(Screen.width/5,Screen.width/12,Screen.width/3.5f,Screen.width/3.5f), lsTexturaFotos[1],ScaleMode.StretchToFill, true,0);
						GUI.DrawTexture(new Rect( (Screen.width/2) + Screen.width/80, (Screen.width/8) ,Screen.width/3.7f,Screen.width/3.7f), lsTextosFotos[1],ScaleMode.StretchToFill, true,0);
						if (!playing_speech){
							playing_speech = true;
						}
					
					}
				}
				break;
			case 3:
				foreach(int fotos in gameManager.lsFotos){
					if (fotos == 3){
						GUI.DrawTexture(new Rect(Screen.width/5,Screen.width/12,Screen.width/3.5f,Screen.width/3.5f), lsTexturaFotos[2],ScaleMode.StretchToFill, true,0);
						GUI.DrawTexture(new Rect( (Screen.width/2) + Screen.width/80, (Screen.width/8) ,Screen.width/3.7f,Screen.width/3.7f), lsTextosFotos[2],ScaleMode.StretchToFill, true,0);	
						if (!playing_speech){
							playing_speech = true;
						}
					}
				}
				break;
			case 4:
				foreach(int fotos in gameManager.lsFotos){
					if (fotos == 4){
						GUI.DrawTexture(new Rect(Screen.width/5,Screen.width/12,Screen.width/3.5f,Screen.width/3.5f), lsTexturaFotos[3],ScaleMode.StretchToFill, true,0);
						GUI.DrawTexture(new Rect( (Screen.width/2) + Screen.width/80, (Screen.width/8) ,Screen.width/3.7f,Screen.width/3.7f), lsTextosFotos[3],ScaleMode.StretchToFill, true,0);
						if (!playing_speech){
							playing_speech = true;
						}
					}
				}
				break;
			case 5:
				foreach(int fotos in gameManager.lsFotos){
					if (fotos == 5){
						GUI.DrawTexture(new Rect(Screen.width/5,Screen.width/12,Screen.width/3.5f,Screen.width/3.5f), lsTexturaFotos[4],ScaleMode.StretchToFill, true,0);
						GUI.DrawTexture(new Rect( (Screen.width/2) + Screen.width/80, (Screen.width/8) ,Screen.width/3.7f,Screen.width/3.7f), lsTextosFotos[4],ScaleMode.StretchToFill, true,0);
						if (!playing_speech){
							playing_speech = true;
						}
					}
				}
				break;
			default:
				break;
			}
			
		// The right arrow is hidden on page 20, which caps pagina at 20.
		if (pagina != 20)
			if (GUI.Button(new Rect(Screen.width - Screen.width/7 - Screen.width/7,Screen.height - (Screen.width/40)*3,Screen.width/20,Screen.width/20),right_arrow, style)){
				audio.Stop();
				audio.PlayOneShot(turnpage);
				pagina ++;
				playing_speech = false;
			}
				
		// The left arrow is hidden on page 1, so pagina never drops below 1.
		if (pagina != 1)
			if (GUI.Button(new Rect(Screen.width/4.3f ,Screen.height - (Screen.width/26)*3,Screen.width/17,Screen.width/17),left_arrow, style)){
				audio.Stop();
				audio.PlayOneShot(turnpage);
				pagina --;
				playing_speech = false;
			}	
		
		
		// Coordenadas de la textura indice
		Screen.showCursor = false;
		// Replaces the system cursor with pzl_indice; y is flipped because Input.mousePosition has
		// a bottom-left origin while GUI has a top-left one, and x is shifted 15 pixels left.
		GUI.DrawTexture(new Rect(Input.mousePosition.x - 15,Screen.height- Input.mousePosition.y,Screen.height/15,Screen.height/15), pzl_indice,ScaleMode.StretchToFill, true,0);
		}

		
	}
	
}
