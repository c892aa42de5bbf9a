/*
 * Checks edge cases of the same components: a tilt input kept on by a PrefObj, colours and specs
 * that arrive early or fail to parse, lift while upside down, and empty camera settings.
 */
using UnityEngine;
using Xunit;

public class RuleTests : Scene
{
	[Fact]
	public void TiltInputIsOffWithoutTheSettingUnlessAPrefObjTakesOver()
	{
		AcceleroInput alone = Make("a").AddComponent<AcceleroInput>();
		GameObject o = Make("b");
		AcceleroInput held = o.AddComponent<AcceleroInput>();
		held.vert = false;
		o.AddComponent<PrefObj>().key = "on";
		PlayerPrefs.SetInt("on", 1);
		Input.acceleration = new Vector3(0, 0, -1);
		Run(1);
		Input.acceleration = new Vector3(0, 0.1f, -1);
		CrossInput.SetAxis("Vertical", 0);
		Run(1);
		Assert.False(alone.enabled);
		// Without the accelero pref the lone input turns off, but the one whose PrefObj key is set
		// stays on.
		Assert.True(held.enabled);
		Assert.Equal(0.2f, CrossInput.GetAxis("Pitch"), 2);
		// With vert false, the 0.1 y change drives Pitch at 0.2 and leaves Vertical at zero.
		Assert.Equal(0, CrossInput.GetAxis("Vertical"));
	}

	[Fact]
	public void KeptColourReachesACarThatStartsLaterAndBadSpecsFallBack()
	{
		GameGUI.Call("carcolor", new Color(0.1f, 0.2f, 0.3f));
		GameObject car = Make("car");
		car.AddComponent<CarPaint>();
		Material[] m = Painted(car.transform, false, "Body");
		Run(1);
		Assert.Equal(0.3f, m[0].color.b);
		// Too few or non-numeric parts give back the fallback, and three parts get alpha 1 even
		// over a zero fallback.
		Assert.Equal(1, Utility.Parsecolor(new Color(1, 1, 1), "0,1").r);
		Assert.Equal(1, Utility.Parsecolor(new Color(1, 1, 1), "a,b,c").g);
		Assert.Equal(1, Utility.Parsecolor(default(Color), "0.5,0.5,0.5").a);
	}

	[Fact]
	public void LiftTurnsOverUpsideDownAndWheelsHoldWithoutStabilize()
	{
		HeliCar heli = Heli();
		heli.transform.localRotation = Quaternion.Euler(0, 0, 180);
		heli.stabilize = false;
		CrossInput.SetAxis("Throttle", 0);
		Run(1);
		// Upside down on the ground with no throttle, the wheels brake at Torque times 50.
		Assert.Equal(heli.Torque * 50, heli.wheels[0].collider.brakeTorque);
		heli.SetFly(true);
		CrossInput.SetAxis("Throttle", 1);
		Run(1);
		Assert.Equal(0, heli.wheels[0].collider.brakeTorque);
		Assert.Equal(heli.Torque, heli.wheels[0].collider.motorTorque);
		// Flying releases the brake, and lift still pushes upward while upside down.
		Assert.True(heli.GetComponent<Rigidbody>().velocity.y > 0);
	}

	[Fact]
	public void EmptyCameraSettingsRemoveThemselves()
	{
		GameObject car = Make("car");
		car.AddComponent<NewCameraSettings>().settings = new NewCameraSettings.CameraSetting[0];
		Run(1);
		Assert.Null(car.GetComponent<NewCameraSettings>());
	}
}
