/*
 * Collects every LightningSettings component found in the scene into a list at Start; its GUI pass
 * draws nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class LightningManager : MonoBehaviour
{
	private List<LightningSettings> arcs;
	private int selected;
	
	public void Start()
	{
		arcs = (GameObject.FindObjectsOfType(typeof(LightningSettings)) as LightningSettings[]).ToList();
	}
	
	public void OnGUI()
	{
	}
}
