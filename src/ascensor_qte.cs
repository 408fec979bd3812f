/*
 * Relays an elevator state to the object named plataforma. Each frame, Update sends it the message
 * matching the current state. The public methods only change that state, so the same message
 * repeats every frame until another state is set.
 */
using UnityEngine;

public class ascensor_qte : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Locks and hides the cursor once at startup.
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
		GameObject targetGo = GameObject.Find("plataforma");
		switch (estado)
		{
			case ElevatorState.sube:
				targetGo.SendMessage("MoverArriba");
				break;
			case ElevatorState.shake_arriba: 
				targetGo.SendMessage("ShakeArriba");
				break;
			case ElevatorState.detenido_arriba:
				targetGo.SendMessage ("DetieneArriba");
				break;
			case ElevatorState.cae: 
				targetGo.SendMessage("MoverAbajo");
				break;
			case ElevatorState.shake_abajo:
				targetGo.SendMessage ("ShakeAbajo");
				break;
			case ElevatorState.detenido_abajo: 
				targetGo.SendMessage("DetieneAbajo");
				break;
			case ElevatorState.final:
				targetGo.SendMessage("Terminado");
				break;
			default:
				break;
		}
	
	}
	
	public void Caer()
	{
		estado = ElevatorState.cae;
	}
	
	public void DetenerAbajo()
	{
		estado = ElevatorState.detenido_abajo;
	}
	
	public void DetenerArriba()
	{
		estado = ElevatorState.detenido_arriba;
	}
	
	public void SacudeArriba()
	{
		estado = ElevatorState.shake_arriba;
	}
	
	public void SacudeAbajo()
	{
		estado = ElevatorState.shake_abajo;

	}
	
	public void Final()
	{
		estado = ElevatorState.final;
	}
	
	bool sinMovimiento;
	public float tiempo = 0.5F;
	/// <summary>
	/// Left unassigned, it starts as sube, the first enum value, so MoverArriba is sent until a
	/// method changes it.
	/// </summary>
	private ElevatorState estado;

	private enum ElevatorState {
	sube,
	cae,
	shake_arriba,
	shake_abajo,
	detenido_arriba,
	detenido_abajo,
	final
	}
	public float speed = 0.3f;
}
