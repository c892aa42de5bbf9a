// Replacement for Edy's Vehicle Physics' CameraSmoothFollow (an asset-store package): only what NewCamera calls.
using UnityEngine;

namespace EVP
{
	public class CameraSmoothFollow
	{
		public float distance = 10, height = 5, heightDamping = 2;
		public void Update(Transform camera, Transform target, Vector3 lookOffset)
		{
			Vector3 heading = target.forward;
			heading.y = 0;
			heading.Normalize();
			Vector3 pos = target.position - heading * distance;
			pos.y = Mathf.Lerp(camera.position.y, target.position.y + height, heightDamping * Time.deltaTime);
			camera.position = pos;
			camera.LookAt(target.position + lookOffset);
		}
	}
}
