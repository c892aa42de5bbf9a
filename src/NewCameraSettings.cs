/*
 * Holds a vehicle's camera poses and their modes, with an index that NextCam advances cyclically.
 * GetFixed, run from the editor context menu, appends a Fixed setting for each child of
 * "CameraPoses" whose name contains "fixed" and that no setting already uses. An empty list
 * destroys the component in Start.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewCameraSettings : MonoBehaviour 
{
	public CameraSetting[] settings;
	int currindex;
	void Start()
	{
		if(settings.Length==0)
		{
			Destroy(this);
		}
	}
	void Update()
	{

	}
	public CameraSetting NextCam()
	{
		currindex++;
		// The index wraps, e.g. with three settings it goes 1, 2, 0.
		if(currindex>=settings.Length)
		{
			currindex = 0;
		}
		return settings[currindex];
	}
	public CameraSetting GetCam()
	{
		return settings[currindex];
	}
	[ContextMenu("setfixed")]
	public void GetFixed()
	{
		Transform poses = transform.Find("CameraPoses");
		List<Transform> fixedposes = new List<Transform>();
		if(poses)
		{
			foreach(Transform c in poses)
			{
				if(c.name.Contains("fixed"))
				{
					fixedposes.Add(c);
				}
			}
		}
		foreach(CameraSetting t in settings)
		{
			if(fixedposes.Contains(t.container))
			{
				fixedposes.Remove(t.container);
			}
		}
		
		int len = settings.Length;
		CameraSetting[] lastCamSettings = new CameraSetting[len];
		for(int i =0 ; i < len ; i++)
		{
			lastCamSettings[i] = settings[i];
		}
		settings = new CameraSetting[settings.Length + fixedposes.Count];
		for(int i=0;i<len;i++)
		{
			settings[i] = lastCamSettings[i];
		}
		for(int i=len;i<len + fixedposes.Count;i++)
		{
			CameraSetting c = new CameraSetting();
			
			c.container = fixedposes[i-len];
			c.type =  CameraType.Fixed;
			settings[i] = c;
		}
	}
	[System.Serializable]
	public struct CameraSetting
	{
		public CameraType type;
		public Transform container;
	}
}
