// The start: plays the engine's part for one scene of the game's classes and prints what each job did.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

GameObject Make(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
{
	GameObject o = new GameObject(name);
	o.transform.parent = parent;
	o.transform.localPosition = new Vector3(x, y, z);
	return o;
}
void Run(int frames)
{
	for(int i = 0; i < frames; i++)
	{
		Engine.Frame(0.02f);
	}
}
string Axis(string name)
{
	return CrossInput.GetAxis(name).ToString("F2");
}

// Saved settings: tilt input on, level 2 unlocked; the phone is held tilted toward the player.
PlayerPrefs.SetInt("accelero", 1);
PlayerPrefs.SetInt("lvl2", 1);
Input.acceleration = new Vector3(0, -0.5f, -0.87f);

GameObject player = Make("Player");
player.AddComponent<Rigidbody>().mass = 1200;
player.AddComponent<CarPaint>();
Material[] paint = { new Material { name = "Glass" }, new Material { name = "Body" } };
GameObject mesh = Make("BodyMesh", player.transform);
mesh.AddComponent<MeshRenderer>().materials = paint;
mesh.AddComponent<CarPaint>().ikirenk = true;
Transform poses = Make("CameraPoses", player.transform).transform;
Make("hood fixed", poses, 0, 1, 1);
Wheel[] wheels = new Wheel[4];
for(int i = 0; i < 4; i++)
{
	wheels[i].collider = Make("WheelCollider", player.transform, i % 2 * 2 - 1, 0, i < 2 ? 1.3f : -1.3f).AddComponent<WheelCollider>();
	wheels[i].transform = Make("Wheel", player.transform).transform;
}
NewCameraSettings cameras = player.AddComponent<NewCameraSettings>();
cameras.settings = new[]
{
	new NewCameraSettings.CameraSetting { type = CameraType.SmoothFollow, container = Make("chase", poses, 0, 2, -6).transform },
	new NewCameraSettings.CameraSetting { type = CameraType.Orbit, container = poses.Find("chase") }
};
cameras.GetFixed();
AcceleroInput tilt = player.AddComponent<AcceleroInput>();
HeliCar heli = player.AddComponent<HeliCar>();
heli.wheels = wheels;
heli.com = Make("COM", player.transform, 0, -0.3f, 0).transform;
heli.propeller = Make("Propeller", player.transform, 0, 1.5f, 0).transform;
heli.probvisual = Make("Blades", heli.propeller).transform;
heli.charge = player.AddComponent<AudioSource>();
Make("GameManager").AddComponent<GameManager>().player = player;

GameObject rig = Make("CameraRig");
rig.AddComponent<NewCamera>();
Make("Main Camera", Make("Offset", rig.transform).transform).AddComponent<Camera>();
Make("Shaker").AddComponent<CameraShake>();
StarterCam starter = Make("StarterCam").AddComponent<StarterCam>();
starter.poses = Make("StartPoses").transform;
Make("Default", starter.poses, 0, 10, -20);
Make("Tower", starter.poses, 30, 40, 0);
starter.gguievents = new[] { "setaccelo" };

GameObject menu = Make("Menu");
menu.AddComponent<NavigationManager>();
GameObject levels = Make("Levels", menu.transform);
GameObject loading = Make("Loading", menu.transform);
loading.SetActive(false);
GameObject scroll = Make("Scroll", levels.transform);
scroll.AddComponent<ScrollRect>();
LevelSelector selector = Make("List", scroll.transform).AddComponent<LevelSelector>();
selector.delay = 0.5f;
LevelSelectorHelper[] buttons = new LevelSelectorHelper[2];
for(int i = 0; i < 2; i++)
{
	GameObject button = Make("Level" + (i + 2), selector.transform);
	button.AddComponent<Button>();
	buttons[i] = button.AddComponent<LevelSelectorHelper>();
	buttons[i].level = i + 2;
	buttons[i].selector = selector;
}
Jumper pad = Make("JumpPad").AddComponent<Jumper>();
pad.force = 8;
Hitable crate = Make("Crate").AddComponent<Hitable>();
GameObject sparks = Make("Sparks");
ParticleSystem particles = sparks.AddComponent<ParticleSystem>();
UnscaledTimeParticle unscaled = sparks.AddComponent<UnscaledTimeParticle>();

Run(1);
bool startedOn = tilt.enabled;
Input.acceleration = new Vector3(0.2f, -0.3f, -0.93f);
Run(1);
string tipped = Axis("Horizontal") + "/" + Axis("Vertical");
GameGUI.Call("calibrateac");
Run(1);
PlayerPrefs.SetInt("accelero", 0);
GameGUI.Call("setaccelo");
Console.WriteLine("1 Tilt: tipped H/V " + tipped + ", after calibrateac " + Axis("Horizontal") + "/" + Axis("Vertical") + ", on after setaccelo with 0: " + tilt.enabled);

Accelerometer simple = Make("SimpleTilt").AddComponent<Accelerometer>();
Input.acceleration = new Vector3(0.3f, 0, -1);
Run(1);
simple.enabled = false;
Console.WriteLine("2 Simple tilt: x 0.3 g gives Horizontal " + Axis("Horizontal"));
Console.WriteLine("3 Camera shake: camera under " + Camera.main.transform.parent.name + ", shake left " + CameraShake.instance.shake.ToString("F2"));

GameGUI.Call("carcolor", new Color(0, 0.7f, 0.4f));
GameGUI.Call("carcolor2", new Color(1, 1, 1));
Console.WriteLine("4 Car paint: Body " + paint[1].color + ", reflection " + paint[1].GetColor("_ReflectColor") + ", second " + paint[1].GetColor("_Color2") + ", Glass " + paint[0].color + ", saved " + GameData.GetCarSpec("Color", "none"));

CrossInput.SetAxis("Vertical", 1);
CrossInput.SetAxis("Horizontal", 0.5f);
Run(1);
string ground = wheels[0].collider.motorTorque + ", steer front " + wheels[0].collider.steerAngle + " rear " + wheels[2].collider.steerAngle;
heli.SetFly(true);
CrossInput.SetAxis("Throttle", 1);
CrossInput.SetAxis("Pitch", 0.3f);
Run(100);
string flight = player.transform.position + " heading " + player.transform.eulerAngles.y.ToString("F0");
heli.stabilize = false;
CrossInput.SetAxis("Throttle", 0);
Run(1);
heli.SetFly(false);
Console.WriteLine("5 Flying car: ground torque " + ground + "; 2 s of flight: at " + flight + "; stabilize off: brake " + wheels[0].collider.brakeTorque);

crate.Hit(100);
bool alive = !crate.Dead;
crate.Hit(1);
Console.WriteLine("6 Damage: alive at HP 0: " + alive + ", after 1 more HP " + crate.HP + " dead " + crate.Dead);

Rigidbody body = player.GetComponent<Rigidbody>();
body.velocity = Vector3.zero;
pad.gameObject.SendMessage("OnTriggerEnter", wheels[0].collider);
int frames = 0;
for(; body.velocity.magnitude == 0; frames++)
{
	pad.gameObject.SendMessage("OnTriggerStay", wheels[0].collider);
	Run(1);
}
Console.WriteLine("7 Jump pad: pushed after " + frames + " frames on the pad, velocity " + body.velocity);

buttons[1].OnPointerClick(new PointerEventData());
int locked = GameManager.level;
buttons[0].OnPointerClick(new PointerEventData());
string shown = "Levels " + levels.activeSelf + ", Loading " + loading.activeSelf + ", scene " + SceneManager.GetActiveScene().buildIndex;
Run(30);
Console.WriteLine("8 Level select: locked 3 gives level " + locked + ", 2 gives level " + GameManager.level + ", " + shown + ", after the delay scene " + SceneManager.GetActiveScene().buildIndex);

string follow = cameras.GetCam().type + " at " + rig.transform.position + " for car at " + player.transform.position;
GameGUI.Call("cameraswitch");
CrossInput.SetAxis("Mouse X", 1);
Run(10);
Console.WriteLine("9 Chase camera: " + follow + "; cameraswitch: " + cameras.GetCam().type + ", turned to " + rig.transform.eulerAngles);
Console.WriteLine("10 Fixed poses: appended " + cameras.settings[2].type + " " + cameras.settings[2].container.name);

StarterCam.SetCam("Tower");
Run(50);
Console.WriteLine("11 Opening camera: setaccelo at start turned tilt on " + startedOn + ", riding to Tower at " + starter.transform.position + " looking " + starter.transform.forward);

Time.timeScale = 0;
float before = particles.time;
Run(50);
unscaled.DisableEmit();
Console.WriteLine("12 Unscaled particles: 50 frames at timeScale 0 give particle time +" + (particles.time - before).ToString("F2") + ", emission " + particles.emission.enabled);
