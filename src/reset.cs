/*
 * Restarts the door round whenever something enters this trigger. Each of the eight triggers is
 * told to rewind its animation and gets its BoxCollider re-enabled. Seven door materials then get
 * a new random texture, and finally the object in condensado_hnd is told to reset. This undoes
 * PuertaAbierta in condensadoHandler, which disabled the same colliders.
 */
using UnityEngine;
using System.Collections.Generic;

public class reset : MonoBehaviour {
	
	public GameObject trigger_a;
	public GameObject trigger_b;
	public GameObject trigger_c;
	public GameObject trigger_d;
	public GameObject trigger_e;
	public GameObject trigger_f;
	public GameObject trigger_g;
	public GameObject trigger_h;
	
	public Material puerta_a;
	public Material puerta_b;
	public Material puerta_c;
	public Material puerta_d;
	public Material puerta_e;
	public Material puerta_f;
	public Material puerta_g;
	
	/// <summary>
	/// Read only at indices 0 to 17, so the list needs at least 18 textures; a shorter list throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public List<Texture2D> texturas;
	
	public GameObject condensado_hnd;
	
	/// <summary>
	/// One generator is kept for the component's lifetime. Each door draws independently, so two
	/// doors can get the same texture.
	/// </summary>
	private System.Random r = new System.Random();
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Takes no Collider argument, so any collider that enters runs the full reset.
	/// </summary>
	void OnTriggerEnter () {
		// cerrar puertas
		trigger_a.SendMessage("RewindAnimacion");
		BoxCollider ba = trigger_a.GetComponent<BoxCollider>();
		ba.enabled = true;
		
		trigger_b.SendMessage("RewindAnimacion");
		BoxCollider bb = trigger_b.GetComponent<BoxCollider>();
		bb.enabled = true;
		
		trigger_c.SendMessage("RewindAnimacion");
		BoxCollider bc = trigger_c.GetComponent<BoxCollider>();
		bc.enabled = true;
		
		trigger_d.SendMessage("RewindAnimacion");
		BoxCollider bd = trigger_d.GetComponent<BoxCollider>();
		bd.enabled = true;
		
		trigger_e.SendMessage("RewindAnimacion");
		BoxCollider be = trigger_e.GetComponent<BoxCollider>();
		be.enabled = true;
		
		trigger_f.SendMessage("RewindAnimacion");
		BoxCollider bf = trigger_f.GetComponent<BoxCollider>();
		bf.enabled = true;
		
		trigger_g.SendMessage("RewindAnimacion");
		BoxCollider bg = trigger_g.GetComponent<BoxCollider>();
		bg.enabled = true;
		
		trigger_h.SendMessage("RewindAnimacion");
		BoxCollider bh = trigger_h.GetComponent<BoxCollider>();
		bh.enabled = true;
		
		
		// cambio textura
		puerta_a.mainTexture = texturas[r.Next(0, 18)];
		puerta_b.mainTexture = texturas[r.Next(0, 18)];
		puerta_c.mainTexture = texturas[r.Next(0, 18)];
		puerta_d.mainTexture = texturas[r.Next(0, 18)];
		puerta_e.mainTexture = texturas[r.Next(0, 18)];
		puerta_f.mainTexture = texturas[r.Next(0, 18)];
		puerta_g.mainTexture = texturas[r.Next(0, 18)];
		
		condensado_hnd.SendMessage("ResetCondensado");
	}
	
}
