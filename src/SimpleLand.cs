using UnityEngine;

[System.Serializable]
public struct Wheel
{
	public WheelCollider collider;
	// The wheel's visual, put at the collider's pose.
	public Transform transform;
}

/// <summary>
/// Ground vehicle: drives and steers its wheels from the input axes.
/// </summary>
public class SimpleLand : MonoBehaviour
{
	public Wheel[] wheels;
	public Transform com;
	public float Torque = 100;
	public bool stabilize = true;
	[HideInInspector]
	public bool allstab = false;
	[HideInInspector]
	public float speed;
	protected Rigidbody rigidbody;
	public virtual void Awake()
	{
		rigidbody = GetComponent<Rigidbody>();
	}
	public virtual void Start()
	{
		rigidbody.centerOfMass = transform.InverseTransformPoint(com.position);
	}
	public virtual void Update()
	{
		// Signed forward speed in km/h.
		speed = Vector3.Dot(rigidbody.velocity, transform.forward) * 3.6f;
	}
	public virtual void FixedUpdate()
	{
		for(int i = 0; i < wheels.Length; i++)
		{
			UpdateWheel(ref wheels[i]);
		}
		if(allstab)
		{
			// Turns the car's up back toward world up.
			rigidbody.AddTorque(Vector3.Cross(transform.up, Vector3.up) * rigidbody.mass * 10);
		}
	}
	public virtual void UpdateWheel(ref Wheel w)
	{
		Vector3 pos;
		Quaternion quat;
		w.collider.GetWorldPose(out pos, out quat);
		w.transform.position = pos;
		w.transform.rotation = quat;
		w.collider.motorTorque = CrossInput.GetAxis("Vertical") * Torque;
		// Wheels ahead of the centre are the front ones.
		if(transform.InverseTransformPoint(w.collider.transform.position).z > 0)
		{
			w.collider.steerAngle = CrossInput.GetAxis("Horizontal") * 30;
		}
	}
}
