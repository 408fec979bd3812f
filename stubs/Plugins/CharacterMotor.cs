// Stand-in for the first-person CharacterMotor of Unity's Standard Assets, written from its callers:
// while controllable, it moves the CharacterController along the ground by the input axes at
// maxForwardSpeed.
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
			// Along the ground, turned by the heading alone, however the player is tilted.
			Vector3 direccion = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			Quaternion rumbo = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0);
			GetComponent<CharacterController>().Move(rumbo * direccion * (movement.maxForwardSpeed * Time.deltaTime));
		}
	}
}
