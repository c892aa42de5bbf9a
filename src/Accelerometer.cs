using UnityEngine;

public class Accelerometer : MonoBehaviour
{

	// Use this for initialization
	void Awake()
	{
	}
	// Update is called once per frame
	void Update ()
	{
		float ac = Input.acceleration.x;
		// Readings below 0.03 g count as level, so a resting phone does not steer.
		if(Mathf.Abs(ac)<0.03f)
		{
			CrossInput.SetAxis("Horizontal",0);
		}else{
			// Not clamped: a full tilt of 1 g gives an axis value of 2.
			CrossInput.SetAxis("Horizontal",ac*2);
		}
	}
}
