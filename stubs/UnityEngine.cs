// A plain stand-in for the Unity engine, which can't run here: the members the game calls, and
// Engine.Frame, the engine's part: it moves the clocks on and calls Start and Update on the behaviours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Only GameObjects can be copied here, keeping the same name and with no Awake on the
		/// copy; Unity also appends (Clone) to the name and awakens the copy.
		/// </summary>
		public static Object Instantiate(Object original) { return ((GameObject)original).Copy(); }

		/// <summary>
		/// Removal happens at once here, while Unity destroys objects at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is Component component) {
				component.gameObject.components.Remove(component);
			} else {
				((GameObject)obj).transform.parent = null;
				Engine.roots.Remove((GameObject)obj);
			}
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string _name) {
			name = _name;
			transform = AddComponent<Transform>();
			Engine.roots.Add(this);
		}

		/// <summary>
		/// This only sets the flag; Unity also calls OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			// Awake runs here even on an inactive object, while Unity waits until the object is
			// activated.
			component.Call("Awake");
			return component;
		}

		/// <summary>
		/// Inactive children are included here, while Unity leaves them out by default.
		/// </summary>
		public T[] GetComponentsInChildren<T>() { return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray(); }

		internal GameObject Copy() {
			var copy = new GameObject(name) { activeSelf = activeSelf };
			foreach (var component in components.Where(c => !(c is Transform))) {
				var clone = component.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			foreach (var child in transform.children) child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}

		internal void Collect(List<MonoBehaviour> behaviours) {
			if (!activeSelf) return;
			behaviours.AddRange(components.OfType<MonoBehaviour>());
			foreach (var child in transform.children) child.gameObject.Collect(behaviours);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() { return gameObject.components.OfType<T>().FirstOrDefault(); }

		internal Component Clone() { return (Component)MemberwiseClone(); }

		internal void Call(string method) {
			var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found != null) found.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Component { internal bool started; }

	public class Transform : Component, IEnumerable {
		internal List<Transform> children = new List<Transform>();
		private Transform parentTransform;
		public Vector3 position, localScale;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this); else Engine.roots.Remove(gameObject);
				parentTransform = value;
				if (value != null) value.children.Add(this); else Engine.roots.Add(gameObject);
			}
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}

	public static class Engine {
		internal static List<GameObject> roots = new List<GameObject>();

		public static void Frame(float seconds) {
			Time.deltaTime = seconds;
			Time.time += seconds;
			// The real clock moves on by the frame's seconds here, not with wall time as in Unity.
			Time.realtimeSinceStartup += seconds;
			var behaviours = new List<MonoBehaviour>();
			foreach (var root in roots.ToArray()) root.Collect(behaviours);
			foreach (var behaviour in behaviours) {
				if (!behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
				behaviour.Call("Update");
			}
		}
	}

	public class AudioSource : Component {
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color {
		public static readonly Color red = new Color(1, 0, 0, 1);
		public float r, g, b, a;

		public Color(float _r, float _g, float _b, float _a) { r = _r; g = _g; b = _b; a = _a; }

		public static Color Lerp(Color from, Color to, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}

	public static class Mathf {
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }

		public static float Repeat(float t, float length) { return t - (float)Math.Floor(t / length) * length; }
	}

	public static class Time { public static float time, deltaTime, realtimeSinceStartup; }

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory here, while Unity keeps them between runs.
		/// </summary>
		static Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key, int defaultValue) {
			return values.TryGetValue(key, out var value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld {
		static AndroidActivityIndicatorStyle style;

		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle _style) { style = _style; }

		public static void StartActivityIndicator() { Console.WriteLine("activity indicator started (" + style + ")"); }

		public static void StopActivityIndicator() { Console.WriteLine("activity indicator stopped"); }
	}
}
