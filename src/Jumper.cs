/*
 * A trigger pad: once something has stayed inside longer than time seconds, it tilts to jangle
 * degrees and launches that body along its up axis on every stay callback.
 */
using UnityEngine;

public class Jumper : MonoBehaviour
{

	private float coltime;
	public float time = 1;
	public float force = 500;
	public int jangle = 30;
	// Use this for initialization
	void Start ()
	{
	
	}
	void OnTriggerEnter(Collider col)
	{
		coltime = Time.time;
		Debug.Log("Jumper Enter");
	}
	void OnTriggerStay(Collider col)
	{
		if(Time.time - coltime>time)
		{
			transform.localEulerAngles = Vector3.right * jangle;
			col.attachedRigidbody.AddForce(transform.up * force, ForceMode.VelocityChange);
		}
	}
}
