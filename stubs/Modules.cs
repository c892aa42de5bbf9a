// Stand-in for the Unity engine (not Unity itself): time, input, prefs, rendering, audio, physics, particles, scenes and UI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime, time, unscaledDeltaTime, timeScale = 1;
	}

	public static class Input
	{
		public static Vector3 acceleration;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object>();
		public static int GetInt(string key, int fallback = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : fallback;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static string GetString(string key) => prefs.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public class Material : Object
	{
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetColor(string property, Color value) => colors[property] = value;
		public Color GetColor(string property) { colors.TryGetValue(property, out Color c); return c; }
	}

	public class Renderer : Component { public Material[] materials = new Material[0]; }
	public class MeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject o in Engine.objects)
					if (o.activeInHierarchy && o.GetComponent<Camera>() is Camera c && c.enabled) return c;
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		float v = 1;
		public bool isPlaying { get; private set; }
		public float volume { get => v; set => v = Mathf.Clamp(value, 0, 1); }
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class Gizmos
	{
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}

	public enum ForceMode { Force, VelocityChange }

	public class Rigidbody : Component
	{
		public float mass = 1, drag = 0, angularDrag = 0.05f;
		public Vector3 velocity, angularVelocity, centerOfMass;
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += mode == ForceMode.Force ? force / mass * Time.deltaTime : force;
		public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += mode == ForceMode.Force ? torque / mass * Time.deltaTime : torque;
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			AddForce(force, mode);
			AddTorque(Vector3.Cross(position - transform.TransformPoint(centerOfMass), force), mode);
		}
		internal void Step(float dt)
		{
			velocity = velocity / (1 + drag * dt);
			angularVelocity = angularVelocity / (1 + angularDrag * dt);
			transform.position += velocity * dt;
			transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
	}

	public class WheelCollider : Collider
	{
		public float motorTorque, brakeTorque, steerAngle;
		public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.position; quat = transform.rotation; }
	}

	public class ParticleSystem : Component
	{
		bool emitting;
		public bool isPlaying { get; private set; }
		public float time { get; private set; }
		public EmissionModule emission { get { return new EmissionModule { system = this }; } }
		public void Play() => isPlaying = true;
		public void Simulate(float t, bool withChildren, bool restart) => time = (restart ? 0 : time) + t;
		public struct EmissionModule
		{
			internal ParticleSystem system;
			public bool enabled { get => system.emitting; set => system.emitting = value; }
		}
	}

	public class HideInInspectorAttribute : Attribute { }
	public class SerializeFieldAttribute : Attribute { }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class ContextMenuAttribute : Attribute { public ContextMenuAttribute(string item) { } }
}

namespace UnityEngine.SceneManagement
{
	public struct Scene { public int buildIndex; }
	public static class SceneManager
	{
		static int active;
		public static Scene GetActiveScene() { return new Scene { buildIndex = active }; }
		public static void LoadScene(int buildIndex) => active = buildIndex;
	}
}

namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour { public Vector2 normalizedPosition; }
	public class Button : MonoBehaviour { public bool interactable = true; }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}
