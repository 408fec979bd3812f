using UnityEngine;

public class Grabar : MonoBehaviour {
	
	public float updateInterval = 0.5F;
		
	private float accum   = 0; // FPS accumulated over the interval
	private int   frames  = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval
	
	public bool grabar;
	
	// Use this for initialization
	void Start () {
		timeleft = updateInterval;  
	}
	
	// Update is called once per frame
	void Update () {
		if(grabar){
			timeleft -= Time.deltaTime;
			// Adds this frame's rate scaled by time scale, so the value below is the mean of
			// per-frame rates, not frames over elapsed time.
			accum += Time.timeScale/Time.deltaTime;
			++frames;
			
			// Interval ended - record data and start new interval
			if( timeleft <= 0.0 )
			{
				// display two fractional digits (f2 format)
				float fps = accum/frames;
				// Example: accum 1800 over 30 frames gives "60.00 | ", then a newline.
				string format = string.Format("{0:F2} | ",fps);
				format += "\n";
				
				GrabarDatos(format);
				
				timeleft = updateInterval;
				accum = 0.0F;
				frames = 0;
			}	
		}
	}
	

	public void GrabarDatos(string _texto){
		System.IO.File.AppendAllText(Application.dataPath+"/../fps.txt",_texto);
	}
}
