using UnityEngine;

public class abrePuertaGarage : MonoBehaviour {


	private float tiempo;
	private bool vuelta;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Stops the animation after about 0.9 seconds (2.2 / 2.5), so the door only partly opens.
		if(vuelta)
		{
			if(tiempo >= 0)
			{
				tiempo-=Time.deltaTime*2.5f;
			}
			else
			{
				animation.Stop();
			}
		}
	
	}
	
	public void Abrir()
	{
		animation.Play();
		tiempo = 2.2f;
		vuelta = true;
	}
}
