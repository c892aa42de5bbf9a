/*
 * A land vehicle with a flying mode. While flyit is set, FixedUpdate raises drag with speed, yaws
 * from the horizontal axis, removes part of the sideways velocity and pushes lift along the
 * propeller's up axis in proportion to throttle. Update tilts the propeller from the pitch axis
 * plus a self-levelling term and spins its visual. SetFly toggles the mode and its charge sound.
 * UpdateWheel replaces the base wheel logic with throttle drive and hard braking unless stabilize
 * is set.
 */
using UnityEngine;

public class HeliCar : SimpleLand
{

	public AudioSource gears;
	public AudioSource charge;
	[HideInInspector]
	public bool flyit = false;
	public Transform propeller;
	public Transform probback;
	public Transform probvisual;
	float wheelangle = 0;
	float twheelangle = 0;
	float wheelvel = 0;
	bool changing = false;
	public float angle = 45;
	bool flying = false;
	public override void Awake()
	{
		base.Awake();
		// A saved car colour is reapplied to every CarPaint on the vehicle.
		if(GameData.GetCarSpec("Color",string.Empty)!=string.Empty)
		{
			CarPaint[] paints = GetComponentsInChildren<CarPaint>();
			foreach(CarPaint pt in paints)
			{
				pt.SetColor(Utility.Parsecolor(default(Color),GameData.GetCarSpec("Color","0,0.7,0.4")));
			}
		}
	}
	public override void Start()
	{
		base.Start();
		// The base drag values are stored so flight adds to them each step instead of compounding.
		defdrag = rigidbody.drag;
		defangulardrag = rigidbody.angularDrag;

		allstab = true;
	}
	public void SetFly(bool fly)
	{
		flyit = fly;
		if(flyit)
		{
			if(charge)
			{
				charge.Play();
			}
		}else{
			if(charge&&charge.isPlaying)
			{
				charge.Stop();
			}
		}
		if(!fly)
		{
			propspeed = 0;
			propupspeed = 0;
		}
	}
	float pitchfix;
	float proprot = 0;
	float defdrag;float defangulardrag;
	public override void Update ()
	{
		base.Update();
		throttle = CrossInput.GetAxis("Throttle");
		// Propeller speed eases toward 2000 times throttle over about a second; propupspeed is the
		// damping velocity SmoothDamp keeps, and SetFly clears it together with propspeed.
		propspeed = Mathf.SmoothDamp(propspeed,throttle*2000,ref propupspeed, 1);

		if(flyit)
		{
			// pitchfix leans the propeller against nose tilt, pitch rate and forward speed,
			// limited to ±0.1; with a Pitch axis of 1 the tilt is at most (0.2+0.1)*30 = 9
			// degrees.
			pitchfix = Mathf.Clamp(transform.forward.y - angular.x * 0.8f + vectorel.z * 0.1f, -0.1f, 0.1f);
			int f = 1;
			if(transform.up.y < -0.3f)
			{
				f = -1;
			}
			propeller.localEulerAngles = Vector3.right * (CrossInput.GetAxis("Pitch") * 0.2f + pitchfix) * 30;
			probvisual.Rotate(0,  propspeed * Time.deltaTime,0);
			if(charge)
			{
				charge.volume = propspeed * 0.0008f;
			}
		}
	}
	Vector3 angular;
	Vector3 vectorel;
	void OnDrawGizmos()
	{
		Gizmos.DrawLine(com.position + transform.up, com.position + transform.up + liftgizmo);
	}
	float throttle;
	float propspeed = 0;
	float propupspeed = 0;
	Vector3 liftgizmo = Vector3.zero;
	bool ggg = true;
	public override void FixedUpdate ()
	{
		base.FixedUpdate();
		if(flyit)
		{
			float application = 30;
			float view = 75;
			float extra = rigidbody.velocity.magnitude * 0.001f;
			rigidbody.drag = defdrag + extra;
			// Angular drag scales with speed/3.6, e.g. a speed of 36 gives ten times the default.
			rigidbody.angularDrag = defangulardrag * Mathf.Abs(speed)/3.6f;
			Vector3 predictedup = Quaternion.AngleAxis(rigidbody.angularVelocity.magnitude*Mathf.Rad2Deg * application / view, rigidbody.angularVelocity) * transform.up;
			Vector3 aligningTorque = Vector3.Cross(predictedup, Vector3.up); 
			float liftsign = 1;
			// When upside down (up.y below -0.3), lift is flipped so it still pushes skyward.
			if(transform.up.y < -0.3f)
			{
				aligningTorque *= -1;
				liftsign = -1;
			}
			rigidbody.AddTorque(Vector3.up * CrossInput.horizontal * Time.deltaTime * rigidbody.mass * 50);
			angular = transform.InverseTransformVector(rigidbody.angularVelocity);
			vectorel = transform.InverseTransformVector(rigidbody.velocity);
			float stabilizeforce = 0.3f;
			// VelocityChange removes 30% of the sideways velocity each physics step, whatever the
			// mass.
			rigidbody.AddForce(transform.right * -vectorel.x * stabilizeforce,ForceMode.VelocityChange);
			vectorel.Normalize();
			angular = transform.InverseTransformVector(rigidbody.angularVelocity);
			Vector3 liftdir = propeller.up * liftsign;
			float lift = 15 * throttle;
			
			liftgizmo = liftdir * lift;
			// Scaling by mass makes a throttle of 1 give 15 units of acceleration, applied two
			// units above the centre of mass.
			rigidbody.AddForceAtPosition(liftdir * rigidbody.mass * lift, com.position + transform.up * 2);
		}
	}
	public override void UpdateWheel (ref Wheel w)
	{
		if(stabilize)
		{
			base.UpdateWheel (ref w);
			return;
		}
		Vector3 pos = w.collider.transform.position;Quaternion quat;
		w.collider.GetWorldPose(out pos, out quat);
		w.transform.rotation = quat;
		w.transform.position = pos;
		throttle = CrossInput.GetAxis("Throttle");
		// The brake is cleared first so that drive torque never fights a leftover brake.
		w.collider.brakeTorque = 0;
		if(throttle>0)
		{
			w.collider.motorTorque = throttle * Torque;
		}else{
			// Without positive throttle, the wheel brakes at 50 times the drive torque.
			w.collider.brakeTorque = Torque * 50;
			w.collider.motorTorque = 0;
		}
	}
}
