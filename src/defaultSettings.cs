using UnityEngine;
using System.Collections.Generic;

public class defaultSettings : MonoBehaviour {
	/// <summary>
	/// Static, so the list lives across scene loads.
	/// </summary>
	public static List<string> lsXMLproperties = new List<string>();

	// Use this for initialization
	void Start () {
		try{
		}
		catch (System.Exception e){
			print (e.Message);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
	
	}

}
