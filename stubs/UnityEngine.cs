// Stand-in for the Unity engine: the members the scripts call, and Engine.Frame, a plain player loop.
// No collision detection, rendering or real physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool (Object o) { return o != null && !o.destroyed; }
		/// <summary>
		/// This marks the object at once; Unity defers Destroy to the end of the frame.
		/// </summary>
		public static void Destroy (Object o) {
			o.destroyed = true;
			GameObject g = o as GameObject;
			if (g == null)
				return;
			g.parts.ForEach(c => c.destroyed = true);
			g.transform.children.ForEach(c => Destroy(c.gameObject));
		}
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> parts = new List<Component>();
		public string tag;
		public Transform transform;
		public bool activeSelf = true;
		public GameObject (string name) { this.name = name; all.Add(this); transform = AddComponent<Transform>(); }
		internal bool live { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.live); } }
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new() { T c = new T(); c.gameObject = this; parts.Add(c); return c; }
		public T GetComponent<T> () where T : class { return parts.OfType<T>().FirstOrDefault(); }
		public T GetComponentInChildren<T> () where T : class {
			return GetComponent<T>() ?? transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
		}
		public static GameObject Find (string name) { return all.FirstOrDefault(g => g.live && g.name == name); }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public void SendMessage (string method, object value = null) {
			foreach (MonoBehaviour m in parts.OfType<MonoBehaviour>().ToList()) if (m.live) m.Call(method, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T> () where T : class { return gameObject.GetComponentInChildren<T>(); }
		public bool CompareTag (string tag) { return gameObject.tag == tag; }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, begun;
		internal bool live { get { return !destroyed && gameObject.live; } }
		public void StartCoroutine (IEnumerator routine) { Engine.Resume(this, routine); }
		public void InvokeRepeating (string method, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Routine { owner = this, method = method, until = Time.time + time, rate = repeatRate });
		}
		internal void Call (string method, object value = null) {
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	// The player loop: Awake, Start, Update, then due coroutines and invokes, then rigidbodies move.
	public static class Engine {
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public string method; public int frame; public float until, rate; }
		internal static List<Routine> routines = new List<Routine>(), invokes = new List<Routine>();
		static int frames;

		internal static void Resume (MonoBehaviour owner, IEnumerator body) {
			if (!body.MoveNext())
				return;
			// Here WaitForEndOfFrame, like null, resumes on the next frame; Unity resumes it at
			// the end of the current one.
			WaitForSeconds wait = body.Current as WaitForSeconds;
			routines.Add(new Routine { owner = owner, body = body, frame = frames, until = Time.time + (wait == null ? 0 : wait.seconds) });
		}
		public static void Frame (float deltaTime) {
			frames++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			// Here Awake waits for the next frame; Unity calls it inside AddComponent.
			foreach (MonoBehaviour m in Scripts()) if (m.live && !m.awoken) { m.awoken = true; m.Call("Awake"); }
			foreach (MonoBehaviour m in Scripts()) if (m.live && m.enabled && !m.begun) { m.begun = true; m.Call("Start"); }
			foreach (MonoBehaviour m in Scripts()) if (m.live && m.enabled) m.Call("Update");
			foreach (Routine r in routines.ToList()) {
				if (!r.owner.live)
					routines.Remove(r);
				else if (frames > r.frame && Time.time >= r.until) {
					routines.Remove(r);
					Resume(r.owner, r.body);
				}
			}
			invokes.RemoveAll(r => !r.owner);
			foreach (Routine r in invokes.ToList()) if (r.owner.live && Time.time >= r.until) { r.until += r.rate; r.owner.Call(r.method); }
			foreach (GameObject g in GameObject.all.ToList()) {
				Rigidbody body = g.rigidbody;
				if (g.live && body != null && body.constraints != RigidbodyConstraints.FreezeAll)
					g.transform.position += body.velocity * deltaTime;
			}
		}
		static List<MonoBehaviour> Scripts () { return GameObject.all.SelectMany(g => g.parts.OfType<MonoBehaviour>()).ToList(); }
	}

	public class Transform : Component {
		public Vector3 position, localScale = Vector3.one;
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Transform parent {
			get { return up; }
			set { if (up != null) up.children.Remove(this); up = value; if (value != null) value.children.Add(this); }
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { t = Math.Clamp(t, 0, 1); return a * (1 - t) + b * t; }
	}

	public struct Color { public float r, g, b, a; }
	public class Material { public Color color = new Color { r = 1, g = 1, b = 1, a = 1 }; }
	public class Renderer : Component { public bool enabled = true; public Material material = new Material(); }
	public class Collider : Component { public bool enabled = true; }
	public enum RigidbodyConstraints { None, FreezePositionX, FreezeAll }
	public enum ForceMode { Acceleration }

	public class Rigidbody : Component {
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
		/// <summary>
		/// This ignores the mode and scales by Time.deltaTime; Unity applies ForceMode.Acceleration
		/// over the fixed physics step.
		/// </summary>
		public void AddForce (float x, float y, float z, ForceMode mode) { velocity += new Vector3(x, y, z) * Time.deltaTime; }
	}

	public class AudioSource : Component { public float volume = 1; }
	public class AnimationState { public float length, speed = 1; }

	public class Animation : Component {
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		float end;
		public AnimationState this[string name] {
			// An unknown name gets a new state of length 0 here; Unity returns null.
			get { if (!states.ContainsKey(name)) states[name] = new AnimationState(); return states[name]; }
		}
		public bool isPlaying { get { return Time.time < end; } }
		public void Play (string name) { end = Time.time + this[name].length / this[name].speed; }
	}

	public class Sprite : Object { }
	public class WaitForSeconds { internal float seconds; public WaitForSeconds (float seconds) { this.seconds = seconds; } }
	public class WaitForEndOfFrame { }
	/// <summary>
	/// These are settable here; in Unity both are read-only.
	/// </summary>
	public static class Screen { public static int width, height; }
	public static class Time { public static float time, deltaTime; }

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs are kept in memory only here; Unity saves them between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt (string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
	}

	public static class Application {
		public static int loadedLevel;
		/// <summary>
		/// No scene is loaded here: the index is stored, and every object is destroyed and
		/// forgotten.
		/// </summary>
		public static void LoadLevel (int index) {
			loadedLevel = index;
			GameObject.all.ForEach(Object.Destroy);
			GameObject.all.Clear();
		}
	}
}
