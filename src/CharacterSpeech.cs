/*
 * Plays one of five speech clips, chosen by number, on this object's AudioSource.
 */
using UnityEngine;
using System.Collections.Generic;

public class CharacterSpeech : MonoBehaviour {
	public List<AudioClip> lsSpeech = new List<AudioClip>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Numbers 1 to 5 map to list entries 0 to 4, and any other number plays nothing.
	/// </summary>
	void Speech(int _sp)
	{
		switch (_sp)
		{
			case 1:
				audio.PlayOneShot(lsSpeech[0]);
				break;
			case 2:
				audio.PlayOneShot(lsSpeech[1]);
				break;
			case 3:
				audio.PlayOneShot(lsSpeech[2]);
				break;
			case 4:
				audio.PlayOneShot(lsSpeech[3]);
				break;
			case 5:
				audio.PlayOneShot(lsSpeech[4]);
				break;
		}

	}
}
