/*
 * Switches off all eight trigger objects at once when a door is reported open, and clears that
 * state again when reset calls ResetCondensado through SendMessage, which also plays this object's
 * AudioSource.
 */
using UnityEngine;

public class condensadoHandler : MonoBehaviour {
	
	public GameObject trigger_a;
	public GameObject trigger_b;
	public GameObject trigger_c;
	public GameObject trigger_d;
	public GameObject trigger_e;
	public GameObject trigger_f;
	public GameObject trigger_g;
	public GameObject trigger_h;
	
	private bool una_abierta = false;
	
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void PuertaAbierta() {
		una_abierta = true;
		
		// Each trigger needs a BoxCollider, since a missing one makes GetComponent return null and
		// the next line throw, leaving the remaining triggers enabled; the colliders stay off
		// until reset turns them back on.
		BoxCollider ba = trigger_a.GetComponent<BoxCollider>();
		ba.enabled = false;
		BoxCollider bb = trigger_b.GetComponent<BoxCollider>();
		bb.enabled = false;
		BoxCollider bc = trigger_c.GetComponent<BoxCollider>();
		bc.enabled = false;
		BoxCollider bd = trigger_d.GetComponent<BoxCollider>();
		bd.enabled = false;
		BoxCollider be = trigger_e.GetComponent<BoxCollider>();
		be.enabled = false;
		BoxCollider bf = trigger_f.GetComponent<BoxCollider>();
		bf.enabled = false;
		BoxCollider bg = trigger_g.GetComponent<BoxCollider>();
		bg.enabled = false;
		BoxCollider bh = trigger_h.GetComponent<BoxCollider>();
		bh.enabled = false;
	}
	
	public void ResetCondensado() {
		una_abierta = false;
		audio.Play();
	}
	
}
