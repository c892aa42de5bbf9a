/*
 * Turns device tilt into the Horizontal axis and, depending on vert, the Vertical or Pitch axis,
 * measured against a neutral pose. Start captures that pose and the "calibrateac" GUI event can
 * capture it again. "setaccelo" switches the component on or off from a saved preference. Each
 * frame the raw acceleration is rotated through the stored inverse matrix, then doubled and
 * clamped.
 */
using UnityEngine;

public class AcceleroInput : MonoBehaviour
{
	public float xcal;
	public float ycal;
	public float x;
	public bool vert = true;
	// Use this for initialization
	void Awake()
	{
		GameGUI.RegisterP("calibrateac",calibrateAccelerometer);
		GameGUI.RegisterP("setaccelo",setaccelo);
	}
	public void calibarate(object[] o)
	{
		xcal = Input.acceleration.x;
		ycal = Input.acceleration.y;
	}
	Vector3 neutralTilt = Vector3.zero;
	void calibrateAccelerometer (object[] o)
	{
		neutralTilt = Input.acceleration;
		
		// Inverting this rotation maps the held tilt back onto (0,0,-1), so the calibration pose
		// reads zero on x and y.
		Quaternion rotateQuaternion = Quaternion.FromToRotation( Vector3.back, neutralTilt );
		
		//Create identity matrix ... rotate our matrix to match up with down vec
		Matrix4x4 matrix = Matrix4x4.TRS( Vector3.zero, rotateQuaternion, Vector3.one);
		
		//Get the inverse of the matrix
		calibrationMatrix = matrix.inverse;
		Debug.Log("calibarating");
	}
	void setaccelo(object[] o)
	{
		this.enabled = PlayerPrefs.GetInt("accelero") == 1;
	}
	
	Matrix4x4 calibrationMatrix;
	Vector3 getAccelerometer (Vector3 acceleration)
	{
		return calibrationMatrix.MultiplyVector(acceleration);
	}
	void Start ()
	{
		calibrateAccelerometer(null);
		if(!GetComponent<PrefObj>())
		{
			setaccelo(null);
		}
	}
	
	Vector3 val;
	// Update is called once per frame
	void Update ()
	{

		val = getAccelerometer (Input.acceleration);
		// Doubling means a tilt of 0.5 already gives full deflection, and 0.3 gives 0.6.
		CrossInput.SetAxis("Horizontal",Mathf.Clamp(val.x *2,-1,1));
		if(vert)
		{
			CrossInput.SetAxis("Vertical",Mathf.Clamp(val.y*2,-1,1));
		}else{
			CrossInput.SetAxis("Pitch",Mathf.Clamp(val.y*2,-1,1));
		}

	}
}
