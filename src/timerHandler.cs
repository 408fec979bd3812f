/*
 * Keeps a play-time clock that survives scene loads. The static timer accumulates while
 * timeStarted is true and is formatted as hours, minutes and seconds. Counting stops in the
 * Demo_Ending scene, the only scene where OnGUI shows the clock.
 */
using UnityEngine;

public class timerHandler : MonoBehaviour {

	public static bool timeStarted;
	public GUISkin skin;
	public string timerFormatted;
	public static float timer = 0;
	private GUIStyle guifontsize = new GUIStyle();
	

	// Use this for initialization
	void Start () {
		guifontsize.fontSize = Screen.width/16;
		guifontsize.normal.textColor = Color.black;
		DontDestroyOnLoad(this.gameObject);
		timeStarted = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName == "Demo_Ending")
			timeStarted = false;

		if(timeStarted)
			timer += Time.deltaTime;
		System.TimeSpan t = System.TimeSpan.FromSeconds(timer);
		// For example, 3725 seconds gives 01:02:05; hours come from TotalHours, so they keep
		// counting past 24.
		timerFormatted = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)t.TotalHours, t.Minutes, t.Seconds);	
	}

	void OnGUI(){
		GUI.depth = -5;
		GUI.skin = skin;
		if(Application.loadedLevelName == "Demo_Ending")
			GUI.Label(new Rect(((Screen.width/2)+(Screen.width/3.5f)), Screen.height-(Screen.height/5.8f) ,Screen.width/5,Screen.width/2), timerFormatted, guifontsize);
	}

}
