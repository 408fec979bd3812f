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
	
	public static bool SaveData(int _nivel,int _iq,List<int> _fotos){
		bool isSaved = false;
		// Saved state sits in a State folder beside the data folder. All four methods build this
		// path separately and must agree.
		string filePath = Application.dataPath+"/../State/";
		isSaved = ReadWriteXML.WriteGeneral(_nivel,_iq,_fotos,filePath);
		return isSaved;
	}
	
	public static int LoadLevel(){
		int nivel = 0;
		string filePath = Application.dataPath+"/../State/";
		nivel = ReadWriteXML.ReadNivel(filePath);
		return nivel;
	}
	
	public static int LoadIQ(){
		int iq = 0;
		string filePath = Application.dataPath+"/../State/";
		iq = ReadWriteXML.ReadIQ(filePath);
		return iq;
	}
	public static List<int> LoadPolaroids(){
		// This empty list is replaced by whatever ReadFotos returns.
		List<int> fotos = new List<int>();
		string filePath = Application.dataPath+"/../State/";
		fotos = ReadWriteXML.ReadFotos(filePath);
		return fotos;
	}
}
