using UnityEngine;

/// <summary>
/// Follow camera behind the target; stays still while target is null.
/// </summary>
public class SceneCam : MonoBehaviour {

	/// <summary>
	/// Starts false; only the characterCam branch runs while characterCam is true.
	/// </summary>
	private bool cutSceneCam;
	public Transform target;
	private bool characterCam = true;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	void LateUpdate ()
	{
		if (!target)
			return;
	
		// Calculate the current rotation angles
		float wantedRotationAngle = 0f;
		float wantedHeight = 0f;
		float currentRotationAngle = 0f;
		float currentHeight = 0f;
		
		if(characterCam){
			// Matches the target's yaw and sits height units above it; the cutscene branch uses no
			// height offset.
			wantedRotationAngle = target.eulerAngles.y;
			wantedHeight = target.position.y + height;
			
			currentRotationAngle = transform.eulerAngles.y;
			currentHeight = transform.position.y;
		
			// Dampen the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
			// Dampen the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			// Placed distance units behind the damped yaw, then its height is replaced with the
			// damped value.
			transform.position -= currentRotation * Vector3.forward * distance;
		
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
			// Always look at the target
			transform.LookAt(target);
		}else if(cutSceneCam){
			wantedRotationAngle = target.eulerAngles.y;
			wantedHeight = target.position.y;
			
			currentRotationAngle = transform.eulerAngles.y;
			currentHeight = transform.position.y;
		
			// Dampen the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
			// Dampen the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		
			// Convert the angle into a rotation
			Quaternion currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
		
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
		
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
			// Always look at the target
			transform.LookAt(target);
		}
	}
	
	//Set Target
	public void SetTarget(Transform newTarget){
		target = newTarget;
	}
}
