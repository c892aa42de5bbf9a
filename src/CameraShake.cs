/*
 * Shakes the main camera by making this object its parent, then jittering this object's local
 * position around its rest point while the shake amount decays.
 */
using UnityEngine;
using System.Linq;

public class CameraShake : MonoBehaviour
{

	public static CameraShake instance;
	public float shake = 0;
	public Vector3 lpos;
	// Use this for initialization
	void Start ()
	{
		instance = this;
		Shake(0.5f);
	}
	// Update is called once per frame
	void Update ()
	{

	}
	void LateUpdate()
	{
		if(shake>0)
		{
			transform.localPosition = lpos + Random.insideUnitSphere * shake * Time.deltaTime * 10;
			// Decay is 1.5 per second, so the 0.5 shake from Start lasts about a third of a
			// second.
			shake -= Time.deltaTime * 1.5f;
		}
	}
	public static void Shake(float d)
	{
		if(!instance)return;
		// Reparenting happens only on the first call: existing children are moved out and this
		// object takes the camera's place in the hierarchy.
		if(Camera.main.transform.parent != instance.transform)
		{
			foreach(Transform t in instance.transform.Cast<Transform>().ToArray())
			{
				t.parent = instance.transform.parent;
			}
			instance.lpos = Camera.main.transform.localPosition;
			instance.transform.position = Camera.main.transform.position;
			instance.transform.parent = Camera.main.transform.parent;
			Camera.main.transform.parent = instance.transform;
		}
		instance.shake = d;
	}
}
