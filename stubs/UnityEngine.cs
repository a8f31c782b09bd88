// Stand-in for the Unity engine's core types (UnityEngine), written from the calls that the scripts in src/
// make: only those members, plus what PlayerLoop needs to run them. It draws, plays and simulates nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in the engine, a destroyed object tests false and compares equal to null.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return (!a || !b) ? (!a && !b) : ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			PlayerLoop.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour b) PlayerLoop.behaviours.Add(b);
			return c;
		}

		public T GetComponent<T> () where T : class {
			foreach (Component c in components) if (c is T t) return t;
			return null;
		}

		public void SetActive (bool value) {
			active = value;
			PlayerLoop.Refresh(transform);
		}

		// Delivers a message, such as a physics callback, to every script on this object.
		public void SendMessage (string methodName, object value) {
			foreach (Component c in components.ToArray()) if (c is MonoBehaviour b) b.Call(methodName, value);
		}

		public static GameObject Find (string name) {
			return PlayerLoop.objects.Find(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		bool on = true;
		public bool enabled {
			get { return on; }
			set { on = value; if (this is MonoBehaviour b) PlayerLoop.Refresh(b); }
		}
	}

	public class Transform : Component {
		public Vector3 position, eulerAngles;
		internal readonly List<Transform> children = new List<Transform>();
		Transform up;

		public Transform parent {
			get { return up; }
			set { if (up) up.children.Remove(this); up = value; if (value) value.children.Add(this); }
		}
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children[index]; }

		// Unity's rotation order: yaw (y) after pitch (x); roll does not move the forward axis.
		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
				return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
			}
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator * (Vector3 v, float f) { return new Vector3(v.x * f, v.y * f, v.z * f); }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
	}

	public struct Color {
		public float r, g, b, a;
		public static readonly Color red = new Color { r = 1, a = 1 };
		public static readonly Color white = new Color { r = 1, g = 1, b = 1, a = 1 };
		public static readonly Color green = new Color { g = 1, a = 1 };
	}

	public static class Time {
		public static float timeScale = 1;
		// 0 while timeScale is 0; invokes and WaitForSeconds run on the scaled clock in now.
		public static float deltaTime { get; internal set; }
		internal static double now;
	}

	// Kept in memory for the process's life, as the device keeps them across scenes.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		static T Get<T> (string key, T otherwise) { return values.TryGetValue(key, out object v) && v is T t ? t : otherwise; }
		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static int GetInt (string key) { return Get(key, 0); }
		public static float GetFloat (string key) { return Get(key, 0f); }
		public static string GetString (string key) { return Get(key, ""); }
		public static string GetString (string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }
		public static void SetString (string key, string value) { values[key] = value; }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine(message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	public static class Application {
		public static int loadedLevel { get { return PlayerLoop.scenes.FindIndex(s => s.Key == PlayerLoop.sceneName); } }
		public static string loadedLevelName { get { return PlayerLoop.sceneName; } }
		public static void LoadLevel (string name) { PlayerLoop.pending = name; }
		public static void LoadLevel (int index) { PlayerLoop.pending = PlayerLoop.scenes[index].Key; }

		public static AsyncOperation LoadLevelAsync (string name) {
			AsyncOperation op = new AsyncOperation { scene = name };
			PlayerLoop.loads.Add(op);
			return op;
		}

		// The stand-in for the device's browser: the link is kept and logged, nothing opens.
		public static void OpenURL (string url) {
			PlayerLoop.openedUrl = url;
			Debug.Log("OpenURL " + url);
		}
	}

	// The load itself is instant here; activation waits for allowSceneActivation and the next frame.
	public class AsyncOperation {
		internal string scene;
		public bool allowSceneActivation = true;
		public bool isDone { get; internal set; }
		public float progress { get { return isDone ? 1f : 0.9f; } }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// Every collider is taken as a sphere of radius 0.5 round its object's position; a ray that
		// starts inside one does not hit it.
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			Vector3 d = direction * (1 / length);
			float best = maxDistance;
			foreach (GameObject go in PlayerLoop.objects) {
				Collider c = go.GetComponent<Collider>();
				if (!c || !c.enabled || !go.activeInHierarchy) continue;
				Vector3 p = go.transform.position;
				float ox = p.x - origin.x, oy = p.y - origin.y, oz = p.z - origin.z;
				float along = ox * d.x + oy * d.y + oz * d.z;
				float miss = ox * ox + oy * oy + oz * oz - along * along;
				if (miss > 0.25f) continue;
				float enter = along - (float)Math.Sqrt(0.25f - miss);
				if (enter < 0 || enter > best) continue;
				best = enter;
				hitInfo.transform = go.transform;
			}
			return hitInfo.transform;
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject go = PlayerLoop.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy && o.GetComponent<Camera>());
				return go ? go.GetComponent<Camera>() : null;
			}
		}
	}

	public class Collider : Behaviour { }
	public class CapsuleCollider : Collider { }

	public class GUITexture : Behaviour {
		public Color color;
	}

	// The stand-in for the sound device: each one-shot clip is recorded in played, nothing sounds.
	public class AudioSource : Behaviour {
		public float volume = 1;
		public readonly List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot (AudioClip clip) { played.Add(clip); }
	}

	public class AudioClip : Object {
		public AudioClip (string name) { this.name = name; }
	}
}
