// Stand-in for the first-person CharacterMotor of Unity's Standard Assets, written from its callers:
// while controllable, it moves the CharacterController by the input axes at maxForwardSpeed.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {

	public class CharacterMotorMovement {
		public float maxForwardSpeed = 10;
	}

	public CharacterMotorMovement movement = new CharacterMotorMovement();
	private bool canControl = true;

	public bool grounded {
		get { return GetComponent<CharacterController>().isGrounded; }
	}

	public void SetControllable(bool controllable) {
		canControl = controllable;
	}

	void Update() {
		if (canControl) {
			Vector3 direccion = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			GetComponent<CharacterController>().Move(transform.rotation * direccion * (movement.maxForwardSpeed * Time.deltaTime));
		}
	}
}
