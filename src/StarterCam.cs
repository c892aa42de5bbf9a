using UnityEngine;

/// <summary>
/// Opening camera that rides to a named pose and looks 50 units along its forward.
/// </summary>
public class StarterCam : MonoBehaviour
{
	public Transform poses;
	static StarterCam instance;
	Transform target;
	public string[] gguievents;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	void Start()
	{
		instance = this;
		// Fires each listed GUI event with true when the scene starts.
		foreach(string s in gguievents)
		{
			GameGUI.Call(s,true);
		}
	}
	void LateUpdate()
	{
		
		// Does nothing until SetCam picks a pose.
		if (target == null)
			return;
		
		// Calculate the current rotation angles
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y;
		
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);
		
		// Convert the angle into a rotation
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		
		transform.position = target.position;
		
		// Set the height of the camera
		transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);
		
		// Look ahead of the target
		transform.LookAt (target.position + target.forward * 50);
	}
	public static void SetCam(string name)
	{
		if(!instance)return;
		Transform ct = instance.poses.Find(name);
		if(ct)
		{
			instance.target = ct;
		}else{
			// Unknown names fall back to the pose named Default.
			instance.target = instance.poses.Find("Default");
		}
	}
}
