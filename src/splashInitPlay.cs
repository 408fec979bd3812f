/*
 * A state machine in Update advances alpha, the hold timer and the image, and OnGUI draws that
 * image at the shared alpha.
 */
using UnityEngine;

/// <summary>
/// Splash order: logo_dalverex fades in, holds and fades out, then logo_pert fades in, holds and
/// fades out, then Menu loads.
/// </summary>
public class splashInitPlay : MonoBehaviour {
	
	private float alpha;
	private enum LogoState
	{
		entrada,
		logoDALVEREX,
		espera,
		espera2,
		logoPert,
		salida
	}

  	public float speed = 0.3f;
	/// <summary>
	/// Hold time, decreased by deltaTime*speed, so 0.6 at speed 0.3 lasts about 2 seconds.
	/// </summary>
	public float tiempo = 0.6f;

    public Texture2D logo_pert;
	public Texture2D logo_dalverex;

    /// <summary>
    /// The texture OnGUI draws; espera2 switches it to the second logo.
    /// </summary>
    private Texture2D imagen;
    public AudioClip musica;

    private LogoState estado;
	
	
	// Use this for initialization
	void Start () {
        imagen = logo_dalverex;
        Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
        switch(estado){
			case LogoState.entrada:
				alpha += Time.deltaTime*speed;
				if (alpha >= 1)estado = LogoState.logoDALVEREX;
				break;
				
			case LogoState.logoDALVEREX:
				tiempo -= Time.deltaTime*speed;
				if (tiempo <= 0){
					estado = LogoState.espera;
                }
            break;
			
			case LogoState.espera:
				alpha -= Time.deltaTime*speed;
				if (alpha <= 0){
					estado = LogoState.espera2;
					// Resets the hold to a fixed 0.6 for the second logo, whatever value the
					// inspector set.
					tiempo = 0.6f;
				}
			break;
				
			case LogoState.espera2:
				alpha += Time.deltaTime*speed;
				imagen = logo_pert;
				if (alpha >= 1)estado = LogoState.logoPert;
				break;
				
			case LogoState.logoPert:
				tiempo -= Time.deltaTime*speed;
				if (tiempo <= 0){
					estado = LogoState.salida; 
					// alpha may have gone past 1 in espera2, so the fade-out is started from
					// exactly 1.
					alpha = 1;
                }
            break;
				
			case LogoState.salida:
				alpha -= Time.deltaTime*speed;
				if (alpha <= 0) Application.LoadLevel("Menu");
			break;			
		   
		}
	}
	
	  void OnGUI(){
		
        GUI.color = new Color(1,1,1,alpha);
        GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),imagen,ScaleMode.ScaleToFit);
      	
		
	}
}
