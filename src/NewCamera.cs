/*
 * Moves the camera rig around the player in one of several modes taken from the player's
 * NewCameraSettings, cycled by the "cameraswitch" GUI event. SetCam places the child offset from
 * the chosen pose. Each LateUpdate then moves the rig as a smooth follow, a damped chase with a
 * rolled up vector, a rigid mount, a drift along a captured velocity, or a mouse orbit. When set,
 * t_target replaces the player as the followed transform.
 */
using UnityEngine;
using EVP;

public class NewCamera : MonoBehaviour
{
	private Transform c_target;
	[System.NonSerialized]
	public Transform t_target;
	Rigidbody rigidbody;
	private Vector3 m_RollUp;//Prevent camera rolling

	private CameraType type;
	private NewCameraSettings settings;
	public Transform offset;
	private float time;

	public float xSpeed = 120.0f;
	public float ySpeed = 120.0f;
	
	[Header("Mouse Orbit")]
	float x;
	float y;
//velos
	Vector3 velocitypos;
	Vector3 velocity;
	[SerializeField] private float m_TurnSpeed = 1.0f;

	public static NewCamera instance = null;
	EVP.CameraSmoothFollow foll = new EVP.CameraSmoothFollow();
	void Awake()
	{
		GameGUI.RegisterP("cameraswitch",switchcam);
	}
	void Start()
	{
		c_target = GameManager.GetPlayer().transform;
		rigidbody = c_target.GetComponent<Rigidbody>();
		settings = c_target.GetComponent<NewCameraSettings>();
		instance = this;
		offset = transform.GetChild(0);
		SetCam(settings.GetCam());
	}
	public void switchcam(object[] v)
	{
		if(settings)
		{
			NewCameraSettings.CameraSetting set = settings.NextCam();
			SetCam(set);
		}
	}
	public void SetCam(NewCameraSettings.CameraSetting c)
	{
		type = c.type;
		// Velocity mode needs a start point and velocity before its first LateUpdate.
		if(type == CameraType.Velocity)
		{
			repos(c_target);
		}
		if(type == CameraType.SmoothFollow)
		{
			// The pose in the player's local space gives the follow distance from negated z and
			// the height from y, e.g. (0,2,-6) gives distance 6 and height 2.
			Vector3 rp = c_target.InverseTransformPoint(c.container.position);
			foll.distance = -rp.z;
			foll.height = rp.y;
			foll.heightDamping = 4;
			offset.localPosition = Vector3.zero;
			offset.localRotation = Quaternion.identity;
		}else{
			Vector3 rp = c_target.InverseTransformPoint(c.container.position);
			// Multiplying by localScale undoes the scale division of InverseTransformPoint, so the
			// offset keeps the pose's distance.
			rp.Scale(c_target.localScale);
			offset.localPosition = rp;
			offset.localRotation = c.container.localRotation;
		}

	}
	public void repos(Transform Target)
	{
		velocitypos = Target.position;
		velocity = rigidbody.velocity;
		velocity.y = 0;
		time = 0;
	}
	void LateUpdate()
	{
		float delta = Time.deltaTime;
		
		Transform target;
		if(t_target)
		{
			target = t_target;
		}else{
			target = c_target;
		}
		if(type==CameraType.SmoothFollow)
		{
			foll.Update(transform,target,Vector3.zero);

		}else if(type == CameraType.SmoothFollow2)
		{
			//Slerp the up vectoro using the speed value
			transform.position = target.position;
			Vector3 lookdir = target.forward;
			// Reducing the look direction's y to 30% keeps the camera from following the target's
			// full pitch.
			lookdir.y*= 0.3f;
			m_RollUp = Vector3.Slerp(m_RollUp, target.up, 5*delta);
			Quaternion xRotation = Quaternion.LookRotation(lookdir, m_RollUp);
			transform.rotation = Quaternion.Lerp(transform.rotation, xRotation, m_TurnSpeed * delta);
		}else if(type == CameraType.Fixed)

		{
			transform.position = target.position;
			transform.rotation = target.rotation;
		}else if(type == CameraType.Velocity)
		{
			time+=Time.deltaTime;
			// Every three seconds the drift point snaps back to the target and takes its current
			// horizontal velocity.
			if(time > 3)
			{
				repos(target);
				
			} 
			velocitypos += velocity * Time.deltaTime;
			transform.position = velocitypos ;
			offset.LookAt(target);
		}else if(type==CameraType.Orbit)
		{
			transform.position = target.position;
			x += CrossInput.GetAxis("Mouse X") * xSpeed * delta;
			y -= CrossInput.GetAxis("Mouse Y") * ySpeed * delta;
			
			Quaternion rotation = Quaternion.Euler(y, x, 0);
			
			transform.rotation = rotation;
		}
	}
}
