using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCS : MonoBehaviour {
	
	// The target we are following
	public Transform target;
	// The distance in the x-z plane to the target
	public float distance = 10.0f;
	// the height we want the camera to be above the target
	public float height = 5.0f;
	// How much we
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;


	public void cameraview () {
		// A -270 degree turn about y is the same as +90.
		target.transform.Rotate (0, -270, 0);
		}
	void LateUpdate () {
		// The target is chosen again every frame. The tag for the current view must be on an
		// active object, because the lookup result is used directly.
		if (StaticVariables.camviewcount == 0) {
						target = GameObject.FindWithTag ("Pivot").transform;
				}
				if (StaticVariables.camviewcount == 1) {
						target = GameObject.FindWithTag ("Pivot1").transform;		
				}
				if (StaticVariables.camviewcount == 2) {
						target = GameObject.FindWithTag ("Pivot2").transform;		
				}

		// Early out if we don't have a target
		if (!target)
			return;
	
		// Calculate the current rotation angles

		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
	
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
	
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
	
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
	
		// Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
	
		// Set the position of the camera on the x-z plane to:
		// distance meters behind the target
		transform.position = target.position;
		// The camera sits distance units behind the target along the damped yaw. Height is set
		// separately, so it lags on its own.
		transform.position -= currentRotation * Vector3.forward * distance;
	
		// Set the height of the camera
		transform.position =  new Vector3(transform.position.x,currentHeight,transform.position.z);
	
		// Always look at the target
		transform.LookAt (target);
	}
}
