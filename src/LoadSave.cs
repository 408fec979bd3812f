/*
 * Static helpers pass the level, IQ score and photo list to ReadWriteXML for saving and loading,
 * each one building the same State folder path one level above the game's data folder.
 */
using UnityEngine;
using ProcesaXML;
using System.Collections.Generic;

public class LoadSave : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Returns whatever WriteGeneral reports for the write.
	/// </summary>
	public static bool SaveData(int _nivel,int _iq,List<int> _fotos){
		string filePath = Application.dataPath+"/../State/";
		return ReadWriteXML.WriteGeneral(_nivel,_iq,_fotos,filePath);
	}
	
	public static int LoadLevel(){
		string filePath = Application.dataPath+"/../State/";
		return ReadWriteXML.ReadNivel(filePath);
	}
	
	public static int LoadIQ(){
		string filePath = Application.dataPath+"/../State/";
		return ReadWriteXML.ReadIQ(filePath);
	}
	public static List<int> LoadPolaroids(){
		string filePath = Application.dataPath+"/../State/";
		return ReadWriteXML.ReadFotos(filePath);
	}
}
