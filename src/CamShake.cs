/*
 * Drives a camera's shake and recovery. Each Shake method stores the current pose and intensity
 * and raises a shaking flag. The matching Desactivar method clears that flag, raises a finishing
 * flag and stores the rest position. Update then either eases back to rest or sinks into a tilted
 * pose, which can set fin; after that, PuertaAbierta lets the camera rise.
 */
using UnityEngine;

public class CamShake : MonoBehaviour {
	
	public Vector3 originPosition;
	public Quaternion originRotation;
	public float shake_decay;
	public float shake_intensity;
	
	public bool shake_up, shake_down, shake_final, shake_up_fin, shake_down_fin, shake_final_fin;
	private bool standup;
	public bool puerta_abierta;
	public bool fin;
	private Vector3 posicion_camara_original;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	
	void Update () {
		if (!this.fin)
		{
			if (shake_up || shake_down || shake_final)
			{
				// Jitter is re-rolled from the stored origin each frame, so it never drifts;
				// intensity 2 gives offsets up to 0.2 units.
				transform.position = originPosition + Random.insideUnitSphere * shake_intensity * 0.1f;
			}
			if (shake_up_fin)
			{
				transform.position = Vector3.Lerp(transform.position, posicion_camara_original, Time.deltaTime * 4);
			}
			if (shake_final_fin || shake_down_fin)
			{
				// The fallen pose sits (-2,-4,-2) from rest and is eased faster than the upward
				// return.
				transform.position = Vector3.Lerp(transform.position, posicion_camara_original + new Vector3(-2f, -4f, -2f), Time.deltaTime * 10);
				transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(-45f, 10f, 75f), Time.deltaTime * 10);

			}
			// Example: with rest y 10 the target y is 6, and fin flips once y rounds to 7 while
			// easing down, before the target is reached.
			if (Mathf.Round(transform.position.y) == Mathf.Round(posicion_camara_original.y) -3f && shake_final_fin)
			{
				fin = true;
			}
		}
		else if (puerta_abierta)
		{
			standup = true;
		}
		// This runs outside the fin guard; only position returns to rest, and the tilt stays.
		if (fin && standup)
		{
			transform.position = Vector3.Lerp(transform.position, posicion_camara_original, Time.deltaTime * 2);
		}
	}
	
	public void ShakeDown(float _shakeint){
		shake_down		= true;
		originPosition 	= transform.position;
		originRotation 	= transform.rotation;
		shake_intensity = _shakeint;
	}
	
	public void ShakeUp(float _shakeint){
		shake_up		= true;
		originPosition 	= transform.position;
		originRotation 	= transform.rotation;
		shake_intensity	= _shakeint;
	}
	
	public void ShakeFinal(float _shakeint){
		shake_final		= true;
		originPosition 	= transform.position;
		originRotation 	= transform.rotation;
		shake_intensity = _shakeint;
	}
	
	public void DesactivarShakeUp(Vector3 positionOriginal){
		shake_up = false;
		shake_up_fin = true;
		posicion_camara_original = positionOriginal;
	}
	
	public void DesactivarShakeDown(Vector3 positionOriginal){
		shake_down = false;
		shake_down_fin = true;
		posicion_camara_original = positionOriginal;
	}

	public void DesactivarShakeFinal(Vector3 positionOriginal){
		shake_final = false;
		shake_final_fin = true;
		posicion_camara_original = positionOriginal;
	}
	
	public void PuertaAbierta()
	{
		puerta_abierta = true;
	}

}
