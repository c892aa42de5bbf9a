/*
 * Each test builds a small object tree with Make, adds one gameplay component, advances fixed
 * frames with Run and asserts on transforms, axes, materials, prefs or the active scene. Settings
 * and commands reach the components through the shared statics PlayerPrefs, GameGUI.Call and
 * CrossInput, which the tests also read back, so every test depends on the Scene constructor
 * having cleared them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

public class JobTests : Scene
{
	[Fact]
	public void TiltIsRelativeToCalibrationAndFollowsTheSetting()
	{
		PlayerPrefs.SetInt("accelero", 1);
		Input.acceleration = new Vector3(0, -0.6f, -0.8f);
		AcceleroInput tilt = Make("input").AddComponent<AcceleroInput>();
		Run(1);
		Input.acceleration = new Vector3(0.2f, -0.6f, -0.8f);
		Run(1);
		// The first frame took (0,-0.6,-0.8) as rest, so an x offset of 0.2 reads as 0.4, twice
		// the offset, and Vertical stays zero.
		Assert.Equal(0.4f, CrossInput.GetAxis("Horizontal"), 3);
		Assert.Equal(0, CrossInput.GetAxis("Vertical"), 3);
		Input.acceleration = new Vector3(0.7f, -0.6f, -0.8f);
		Run(1);
		// An offset of 0.7 would double to 1.4, so the axis is expected to clamp at 1.
		Assert.Equal(1, CrossInput.GetAxis("Horizontal"));
		// Recalibrating makes the current reading the new rest, so the same input now reads zero.
		GameGUI.Call("calibrateac");
		Run(1);
		Assert.Equal(0, CrossInput.GetAxis("Horizontal"), 3);
		PlayerPrefs.SetInt("accelero", 0);
		GameGUI.Call("setaccelo");
		Assert.False(tilt.enabled);
	}

	[Fact]
	public void SimpleTiltDoublesAboveTheDeadZone()
	{
		Make("input").AddComponent<Accelerometer>();
		Input.acceleration = new Vector3(0.6f, 0, -1);
		Run(1);
		// 0.6 doubles to 1.2 with no clamp at 1, while -0.029 falls inside the dead zone and reads
		// exactly zero.
		Assert.Equal(1.2f, CrossInput.horizontal, 3);
		Input.acceleration = new Vector3(-0.029f, 0, -1);
		Run(1);
		Assert.Equal(0, CrossInput.horizontal);
	}

	[Fact]
	public void ShakeHangsTheCameraUnderTheShakerAndDrains()
	{
		Transform rig = Make("rig").transform;
		Transform cam = Make("cam", rig, 0, 1, 0).transform;
		cam.gameObject.AddComponent<Camera>();
		Transform shaker = Make("shaker").transform;
		Transform old = Make("old", shaker).transform;
		shaker.gameObject.AddComponent<CameraShake>();
		Run(1);
		// The shaker takes the camera's place under the rig, the camera moves under it, and the
		// shaker's previous child is detached to the root.
		Assert.Same(shaker, cam.parent);
		Assert.Same(rig, shaker.parent);
		Assert.Null(old.parent);
		Assert.NotEqual(0, (shaker.localPosition - new Vector3(0, 1, 0)).magnitude);
		// Twenty more frames are 0.4 s, by which the shake amount should have run out.
		Run(20);
		Assert.True(CameraShake.instance.shake <= 0);
	}

	[Fact]
	public void PaintReachesTheCarAndIsSaved()
	{
		Transform car = Make("car").transform;
		car.gameObject.AddComponent<CarPaint>();
		Material[] one = Painted(car, false, "Glass", "Paint", "Body");
		Material[] two = Painted(car, true, "Glass", "CarPaint");
		Material[] three = Painted(car, true, "Glass", "Chrome");
		Run(1);
		GameGUI.Call("carcolor", new Color(0, 0.7f, 0.4f));
		GameGUI.Call("carcolor2", new Color(1, 0, 0));
		// Body on the single-tone mesh takes the first colour, while the material named Paint
		// keeps green at zero.
		Assert.Equal(0.7f, one[2].color.g);
		Assert.Equal(0.5f, one[2].GetColor("_ReflectColor").g, 3);
		Assert.Equal(0, one[1].color.g);
		Assert.Equal(0.7f, two[1].color.g);
		Assert.Equal(0.7f, three[0].color.g);
		Assert.Equal(0, one[2].GetColor("_Color2").r);
		// The second colour reaches _Color2 only on the two-tone mesh.
		Assert.Equal(1, two[1].GetColor("_Color2").r);
		// The first colour is saved as comma-separated r,g,b,a.
		Assert.Equal("0,0.7,0.4,1", GameData.GetCarSpec("Color", null));
		GameObject later = Make("later");
		later.AddComponent<CarPaint>();
		Material[] body = Painted(later.transform, false, "Body");
		later.AddComponent<HeliCar>();
		// A car made after the choice gets the saved blue of 0.4 with no frame run.
		Assert.Equal(0.4f, body[0].color.b);
	}

	[Fact]
	public void CarDrivesThenFliesAndYaws()
	{
		HeliCar heli = Heli();
		CrossInput.SetAxis("Vertical", 1);
		CrossInput.SetAxis("Horizontal", 0.5f);
		CrossInput.SetAxis("Throttle", 0);
		Run(1);
		Assert.Equal(heli.Torque, heli.wheels[0].collider.motorTorque);
		// Horizontal 0.5 steers only wheel 0, the one at z 1, by 15 degrees.
		Assert.Equal(15, heli.wheels[0].collider.steerAngle);
		Assert.Equal(0, heli.wheels[1].collider.steerAngle);
		heli.SetFly(true);
		CrossInput.SetAxis("Throttle", 1);
		// Fifty frames are one second of full throttle with Horizontal still 0.5, enough to climb
		// above 1 and yaw between 1 and 180 degrees.
		Run(50);
		Assert.True(heli.charge.isPlaying);
		Assert.True(heli.transform.position.y > 1);
		Assert.InRange(heli.transform.eulerAngles.y, 1, 180);
		heli.SetFly(false);
		Assert.False(heli.charge.isPlaying);
	}

	[Fact]
	public void HitKillsOnceBelowZero()
	{
		Counted target = Make("target").AddComponent<Counted>();
		target.Hit(100);
		Assert.False(target.Dead);
		target.Hit(1);
		target.Hit(1);
		// HP ends at -1 after the three hits and OnDead has run just once.
		Assert.Equal(-1, target.HP);
		Assert.Equal(1, target.deaths);
	}
	class Counted : Hitable
	{
		public int deaths;
		public override void OnDead()
		{
			deaths++;
		}
	}

	[Fact]
	public void PadPushesAfterTheWaitWhichANewEntryRestarts()
	{
		GameObject ball = Make("ball");
		ball.AddComponent<Rigidbody>().mass = 50;
		Collider col = ball.AddComponent<Collider>();
		GameObject pad = Make("pad");
		Jumper jumper = pad.AddComponent<Jumper>();
		// A zero angle makes the push straight up, so it shows in velocity.y alone.
		jumper.jangle = 0;
		pad.SendMessage("OnTriggerEnter", col);
		Run(40);
		// Entering again after 0.8 s restarts the wait.
		pad.SendMessage("OnTriggerEnter", col);
		Run(20);
		pad.SendMessage("OnTriggerStay", col);
		// At 0.4 s after the new entry the pad has not pushed yet.
		Assert.Equal(0, col.attachedRigidbody.velocity.y);
		Run(31);
		pad.SendMessage("OnTriggerStay", col);
		// At 1.02 s the vertical speed equals force even though the mass is 50.
		Assert.Equal(jumper.force, col.attachedRigidbody.velocity.y, 2);
	}

	[Fact]
	public void UnlockedLevelLoadsAfterTheDelay()
	{
		SceneManager.LoadScene(0);
		PlayerPrefs.SetInt("lvl2", 1);
		GameObject menu = Make("menu");
		menu.AddComponent<NavigationManager>();
		Transform levels = Make("Levels", menu.transform).transform;
		GameObject loading = Make("Loading", menu.transform);
		LevelSelector selector = Make("list", levels).AddComponent<LevelSelector>();
		selector.delay = 0.1f;
		LevelSelectorHelper[] buttons = new LevelSelectorHelper[3];
		for(int i = 0; i < 3; i++)
		{
			GameObject b = Make("level", selector.transform);
			b.AddComponent<Button>();
			buttons[i] = b.AddComponent<LevelSelectorHelper>();
			buttons[i].level = i + 1;
			buttons[i].selector = selector;
		}
		loading.SetActive(false);
		GameGUI.Call("kept");
		Run(1);
		// Only lvl2 is unlocked, so button three is not interactable and clicking it leaves the
		// list shown.
		Assert.False(buttons[2].GetComponent<Button>().interactable);
		buttons[2].OnPointerClick(new PointerEventData());
		Assert.True(levels.gameObject.activeSelf);
		buttons[1].OnPointerClick(new PointerEventData());
		Assert.Equal(2, GameManager.level);
		Assert.False(levels.gameObject.activeSelf);
		Assert.True(loading.activeSelf);
		// Five frames are exactly the 0.1 s delay and the scene has not changed yet; two more
		// frames complete the switch to build index 1.
		Run(5);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Run(2);
		Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
		Assert.Empty(GameGUI.values);
	}

	[Fact]
	public void ChaseCameraFollowsThePlayerInEachModeAndWraps()
	{
		Transform car = Make("car").transform;
		Make("manager").AddComponent<GameManager>().player = car.gameObject;
		Transform pose = Make("pose", car, 0, 2, -6).transform;
		NewCameraSettings settings = car.gameObject.AddComponent<NewCameraSettings>();
		settings.settings = new[]
		{
			new NewCameraSettings.CameraSetting { type = CameraType.SmoothFollow, container = pose },
			new NewCameraSettings.CameraSetting { type = CameraType.Fixed, container = pose }
		};
		Transform rig = Make("rig").transform;
		rig.gameObject.AddComponent<NewCamera>();
		Transform offset = Make("offset", rig).transform;
		// Yawing the car 90 degrees turns the pose's local (0,2,-6) into world (-6,2,0), which the
		// follow mode reaches within 200 frames.
		car.localRotation = Quaternion.Euler(0, 90, 0);
		Run(200);
		Assert.Equal(-6, rig.position.x, 2);
		Assert.Equal(2, rig.position.y, 2);
		// In Fixed mode the rig sits on the car and the offset child takes the pose's local
		// position.
		GameGUI.Call("cameraswitch");
		Run(1);
		Assert.Equal(0, (rig.position - car.position).magnitude, 3);
		Assert.Equal(0, (offset.localPosition - new Vector3(0, 2, -6)).magnitude, 3);
		NewCamera.instance.t_target = pose;
		Run(1);
		Assert.Equal(0, (rig.position - pose.position).magnitude, 3);
		// Switching from the last setting wraps back to the first.
		GameGUI.Call("cameraswitch");
		Assert.Equal(CameraType.SmoothFollow, settings.GetCam().type);
	}

	[Fact]
	public void FixedPosesAreAppendedOnce()
	{
		GameObject car = Make("car");
		Transform poses = Make("CameraPoses", car.transform).transform;
		Transform listed = Make("fixed1", poses).transform;
		Make("side", poses);
		Make("fixed2", poses);
		NewCameraSettings settings = car.AddComponent<NewCameraSettings>();
		settings.settings = new[] { new NewCameraSettings.CameraSetting { type = CameraType.Orbit, container = listed } };
		// fixed1 is already listed and side is not taken, so only fixed2 is appended, as a Fixed
		// setting.
		settings.GetFixed();
		Assert.Equal(2, settings.settings.Length);
		Assert.Equal(CameraType.Orbit, settings.settings[0].type);
		Assert.Equal("fixed2", settings.settings[1].container.name);
		Assert.Equal(CameraType.Fixed, settings.settings[1].type);
	}

	[Fact]
	public void OpeningCameraFiresItsEventsAndRidesToThePose()
	{
		object[] got = null;
		GameGUI.RegisterP("intro", o => got = o);
		StarterCam cam = Make("cam").AddComponent<StarterCam>();
		cam.gguievents = new[] { "intro" };
		cam.poses = Make("poses").transform;
		Make("Default", cam.poses, 5, 0, 0);
		Make("Tower", cam.poses, 0, 40, 10);
		Run(1);
		// On its first frame the camera fires each listed GameGUI event with true as the first
		// argument.
		Assert.Equal(true, got[0]);
		StarterCam.SetCam("Tower");
		Run(5);
		Assert.Equal(10, cam.transform.position.z);
		Assert.InRange(cam.transform.position.y, 1, 39);
		Assert.InRange(cam.transform.forward.z, 0.8f, 1);
		// An unknown pose name falls back to Default, at x 5.
		StarterCam.SetCam("nowhere");
		Run(1);
		Assert.Equal(5, cam.transform.position.x);
	}

	[Fact]
	public void ParticlesRunOnUnscaledTime()
	{
		GameObject fx = Make("fx");
		ParticleSystem ps = fx.AddComponent<ParticleSystem>();
		UnscaledTimeParticle unscaled = fx.AddComponent<UnscaledTimeParticle>();
		Assert.True(ps.isPlaying && ps.emission.enabled);
		Time.timeScale = 0;
		Run(10);
		// With timeScale 0, ten 0.02 s frames still advance the system by 0.2 s.
		Assert.Equal(0.2f, ps.time, 4);
		unscaled.DisableEmit();
		Assert.False(ps.emission.enabled);
	}
}
