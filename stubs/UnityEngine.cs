// A plain stand-in for the game engine, not the engine itself: only the members that the scripts in
// src/ and the example host call, with a frame loop that sends the engine's messages by name.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public float magnitude => (float)System.Math.Sqrt(x * x + y * y + z * z);
		/// <summary>
		/// A zero vector gives NaN components here, where Unity's normalized returns the zero
		/// vector.
		/// </summary>
		public Vector3 normalized => this * (1 / magnitude);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	/// <summary>A rotation, held as the three world axes that it turns x, y and z into.</summary>
	public struct Quaternion {
		public Vector3 right, up, forward;
		public static Quaternion identity => new Quaternion { right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1) };
		public static Vector3 operator *(Quaternion q, Vector3 v) => q.right * v.x + q.up * v.y + q.forward * v.z;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public enum Space { World, Self }
	public enum KeyCode { Space, Q, E }

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	public static class Random {
		static readonly System.Random source = new System.Random();
		public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
		public static int Range(int min, int max) => source.Next(min, max);
	}

	/// <summary>Keys held in this frame and in the last; the host sets the held ones.</summary>
	public static class Input {
		public static HashSet<KeyCode> held = new HashSet<KeyCode>(), last = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && last.Contains(key);
	}

	public class Object {
		public static void Destroy(GameObject obj) => Application.destroyed.Add(obj);

		/// <summary>Puts a copy of a prefab and of its components into the scene and wakes them.</summary>
		public static Object Instantiate(Object original) {
			var prefab = (GameObject)original;
			var copy = new GameObject(prefab.name) { tag = prefab.tag };
			copy.transform.position = prefab.transform.position;
			copy.transform.rotation = prefab.transform.rotation;
			foreach (var component in prefab.components) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			Application.objects.Add(copy);
			foreach (var component in copy.components) Application.Send(component, "Awake");
			return copy;
		}
	}

	public class GameObject : Object {
		public string name, tag = "Untagged";
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; }
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);
		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour { }

	public class GUITexture : Behaviour {
		public Color color = new Color(1, 1, 1, 1);
	}

	/// <summary>A sphere around the object's position.</summary>
	public class Collider : Component {
		public bool isTrigger;
		/// <summary>
		/// Unity's base Collider class has no radius; here every collider, CharacterController
		/// included, is tested with this one, 0.5 unless set.
		/// </summary>
		public float radius = 0.5f;
	}

	public class CharacterController : Collider {
		/// <summary>
		/// Move only translates here, while Unity's CharacterController.Move also stops or slides
		/// the motion against other colliders and returns collision flags.
		/// </summary>
		public void Move(Vector3 motion) => transform.Translate(motion, Space.World);
	}

	public class Collision {
		public Collider collider;
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 forward => rotation.forward;
		public Vector3 up => rotation.up;

		public void Translate(Vector3 translation, Space relativeTo = Space.Self) =>
			position = position + (relativeTo == Space.World ? translation : rotation * translation);

		public void LookAt(Vector3 worldPosition) {
			Vector3 f = (worldPosition - position).normalized, r = Vector3.Cross(new Vector3(0, 1, 0), f).normalized;
			rotation = new Quaternion { right = r, up = Vector3.Cross(f, r), forward = f };
		}

		/// <summary>Turns by angle radians about an axis through this object's own position.</summary>
		public void RotateAround(Vector3 axis, float angle) {
			Vector3 k = axis.normalized;
			float c = (float)System.Math.Cos(angle), s = (float)System.Math.Sin(angle);
			Vector3 Turn(Vector3 v) => v * c + Vector3.Cross(k, v) * s + k * ((k.x * v.x + k.y * v.y + k.z * v.z) * (1 - c));
			rotation = new Quaternion { right = Turn(rotation.right), up = Turn(rotation.up), forward = Turn(rotation.forward) };
		}
	}

	public static class Resources {
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		/// <summary>
		/// A path with no registered prefab throws KeyNotFoundException here, where Unity's
		/// Resources.Load returns null.
		/// </summary>
		public static Object Load(string path) => prefabs[path];
	}

	/// <summary>The scene, the host's scene builders and the frame loop.</summary>
	public static class Application {
		public static string loadedLevelName;
		public static Dictionary<string, System.Action> levels = new Dictionary<string, System.Action>();
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static string next;

		public static void LoadLevel(string name) => next = name;

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var script in scripts.Where(s => s.enabled && !s.started)) {
				script.started = true;
				Send(script, "Start");
			}
			// FixedUpdate is sent exactly once per frame here, with the frame's own deltaTime,
			// whereas Unity runs it on its fixed timestep, zero or more times per rendered frame.
			foreach (var message in new[] { "FixedUpdate", "Update" })
				foreach (var script in scripts.Where(s => s.enabled)) Send(script, message);

			var colliders = objects.SelectMany(o => o.components).OfType<Collider>().ToList();
			for (int i = 0; i < colliders.Count; i++) for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				bool near = Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;
				if (a.gameObject == b.gameObject || near == touching.Contains((a, b))) continue;
				if (near) touching.Add((a, b)); else touching.Remove((a, b));
				Touch(a, b, near);
				Touch(b, a, near);
			}

			objects.RemoveAll(destroyed.Contains);
			destroyed.Clear();
			Input.last = new HashSet<KeyCode>(Input.held);
			if (next == null) return;
			objects.Clear();
			touching.Clear();
			loadedLevelName = next;
			next = null;
			levels[loadedLevelName]();
			foreach (var component in objects.SelectMany(o => o.components).ToList()) Send(component, "Awake");
		}

		static void Touch(Collider self, Collider other, bool near) {
			foreach (var component in self.gameObject.components.ToList())
				if (self.isTrigger || other.isTrigger) Send(component, near ? "OnTriggerEnter" : "OnTriggerExit", other);
				else if (near) Send(component, "OnCollisionEnter", new Collision { collider = other });
		}

		internal static void Send(Component component, string message, params object[] args) =>
			component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
	}
}
