/*
 * Base class for the test classes: its constructor clears engine state, prefs and GUI values
 * before each test, and its static helpers build objects, step frames, add painted meshes and
 * assemble a minimal HeliCar.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, as the engine's scene load would give it.
public class Scene
{
	public Scene()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		GameGUI.values.Clear();
	}
	protected static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		// Parent is set before localPosition so the coordinates are relative to the parent.
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}
	protected static void Run(int frames)
	{
		for(int i = 0; i < frames; i++)
		{
			// Each frame advances 0.02 s, so 50 frames make one second.
			Engine.Frame(0.02f);
		}
	}
	protected static Material[] Painted(Transform car, bool twoTone, params string[] materials)
	{
		GameObject mesh = Make("mesh", car);
		Material[] m = System.Array.ConvertAll(materials, n => new Material { name = n });
		mesh.AddComponent<MeshRenderer>().materials = m;
		mesh.AddComponent<CarPaint>().ikirenk = twoTone;
		return m;
	}
	protected static HeliCar Heli()
	{
		GameObject car = Make("car");
		car.AddComponent<Rigidbody>();
		HeliCar heli = car.AddComponent<HeliCar>();
		heli.com = Make("com", car.transform).transform;
		heli.propeller = Make("prop", car.transform, 0, 1, 0).transform;
		heli.probvisual = Make("blades", heli.propeller).transform;
		heli.charge = car.AddComponent<AudioSource>();
		heli.wheels = new Wheel[2];
		for(int i = 0; i < 2; i++)
		{
			// Wheel 0 sits at z 1 and wheel 1 at z -1.
			heli.wheels[i].collider = Make("wc", car.transform, 0, 0, 1 - 2 * i).AddComponent<WheelCollider>();
			heli.wheels[i].transform = Make("wheel", car.transform).transform;
		}
		return heli;
	}
}
