using UnityEngine;

/// <summary>
/// Looks around with the mouse: the vertical movement tilts the object within minimumY..maximumY and,
/// with MouseXAndY, the horizontal movement turns it about y within minimumX..maximumX.
/// </summary>
public class MouseLook : MonoBehaviour {

	public enum RotationAxes { MouseXAndY, MouseY }
	public RotationAxes axes = RotationAxes.MouseXAndY;
	public float sensitivityX = 2f;
	public float sensitivityY = 2f;
	public float minimumX = 0f;
	public float maximumX = 360f;
	public float minimumY = -45f;
	public float maximumY = 60f;
	public bool scriptEnabled = true;
	
	private float rotacionY;
	
	// Update is called once per frame
	void Update () {
		if(scriptEnabled){
			rotacionY = Mathf.Clamp(rotacionY + Input.GetAxis("Mouse Y") * sensitivityY, minimumY, maximumY);
			float rotacionX = transform.rotation.eulerAngles.y;
			if(axes == RotationAxes.MouseXAndY){
				// The turn is taken back into 0..360 before it is held within its range.
				rotacionX = (rotacionX + Input.GetAxis("Mouse X") * sensitivityX) % 360f;
				if(rotacionX < 0) rotacionX += 360f;
				rotacionX = Mathf.Clamp(rotacionX, minimumX, maximumX);
			}
			transform.rotation = Quaternion.Euler(-rotacionY, rotacionX, 0);
		}
	}
	
	/// <summary>
	/// Sets the tilt that the next updates go on from.
	/// </summary>
	void SettearY(float y){
		rotacionY = y;
	}
}
