/*
 * When something enters this trigger and the shared inventory holds element number 2, this shows
 * josh_skin's mesh and sends Comenzar to josh. Leaving the trigger under the same condition
 * destroys the object named _scaryWalker.
 */
using UnityEngine;

public class BaseTriggerWalker : MonoBehaviour {
	public GameObject josh;
	public GameObject josh_skin;
	GameObject player;


	// Use this for initialization
	void Start () {
		player = GameObject.Find("prefab_player");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(){
		if(TengoElemento()){
			SkinnedMeshRenderer smr = josh_skin.GetComponent<SkinnedMeshRenderer>();
			smr.enabled = true;
			josh.SendMessage("Comenzar");
		}
		
	}
	
	public void OnTriggerExit(){
		if(TengoElemento()){
			
			Destroy(GameObject.Find("_scaryWalker"));
			
		}
	}
	
	/// <summary>
	/// Scans the whole gameManager.lsInventario list, and an empty list yields false.
	/// </summary>
	bool TengoElemento(){
		bool tengo = false;
		
		foreach(ElementoInventario el in gameManager.lsInventario){
			if(el.NroElemento == 2){
				tengo = true;
			}
		}
		
		return tengo;
	}
	
	
	
}
