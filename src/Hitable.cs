/*
 * When damage takes HP below zero, the object is marked dead just once and OnDead is called.
 */
using UnityEngine;

public class Hitable : MonoBehaviour
{

	public float HP = 100;
	public bool Dead = false;
	public virtual void Hit(float val)
	{
		if(Dead)
			return;
		HP-=val;
		if(HP<0)
		{
			Dead=true;
			OnDead();
		}
	}
	public virtual void OnDead()
	{
	}
}
