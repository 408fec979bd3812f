using UnityEngine;

/// <summary>
/// This switches the legacy ParticleEmitter on this object on or off in response to sent messages.
/// </summary>
public class particle_emit : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}	
	// Update is called once per frame
	void Update () {
	
	}

	public void Emitir(){
		particleEmitter.emit=true;
	}

	public void NoEmitir(){
		particleEmitter.emit=false;
	}
}
