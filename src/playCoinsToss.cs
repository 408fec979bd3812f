using UnityEngine;

/// <summary>
/// Plays the coin sound only on the first call; later calls do nothing.
/// </summary>
public class playCoinsToss : MonoBehaviour {
	
	bool audio_played;
	
	public AudioClip sonido;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CoinSound()
	{
		if(!audio_played)
		{
		audio.PlayOneShot(sonido);
		audio_played=true;
		}
	}
}
