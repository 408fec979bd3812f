/*
 * Plays the elevator's door, panel and floor animations, each set to run once, with matching
 * one-shot sounds.
 */
using UnityEngine;

public class animaAscensor : MonoBehaviour {

	public AudioClip door_open;
	public AudioClip panel_cae;
	public AudioClip piso_cae;
	public AudioClip mover;
	
	public bool mueve;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void Mover(){
		// The mueve guard means the move sound plays only on the first call; nothing here resets
		// it.
		if (!mueve)
		{
			audio.PlayOneShot(mover);
			audio.volume = 10f;
			mueve = true;
		}
	}
	
	void AbrirPuertas(){
		animation["p_abre"].wrapMode = WrapMode.Once;
		animation.Play("p_abre");
		audio.PlayOneShot(door_open);
		audio.volume = 1f;

	}
	
	void CaerPanel(){
		animation["t_cae"].wrapMode = WrapMode.Once;
		animation.Play("t_cae");
		audio.PlayOneShot(panel_cae);
		audio.volume = 1f;

	}
	
	void CaerPiso(){
		animation["piso_cae"].wrapMode = WrapMode.Once;
		animation.Play("piso_cae");
	}
}
