// Stand-in for the Unity engine's player loop and scene manager: MonoBehaviour's messages, Invoke and
// coroutines, run frame by frame by the host that calls Frame or Run. Scene files are not read: the host
// registers a builder for each scene name, in build order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started, live;

		public void Invoke (string methodName, float time) {
			PlayerLoop.invokes.Add(new PlayerLoop.Wait { owner = this, method = methodName, due = Time.now + time });
		}

		public void StartCoroutine (string methodName) { StartCoroutine((IEnumerator)Call(methodName, null)); }

		public void StartCoroutine (IEnumerator routine) {
			PlayerLoop.Step(new PlayerLoop.Wait { owner = this, routine = routine });
		}

		// Calls a message such as Start or Update, private or not, when this script has it; what it
		// throws reaches the host unwrapped.
		internal object Call (string methodName, object value) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class PlayerLoop {
		internal class Wait {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public Func<bool> ready;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Wait> invokes = new List<Wait>(), routines = new List<Wait>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		internal static string sceneName = "", pending;
		internal static string openedUrl;
		static int frameCount;
		// Frame lengths are floats: a wait that is due within this much counts as due.
		const double Slack = 1e-5;

		// The last link that a script opened with Application.OpenURL.
		public static string OpenedUrl { get { return openedUrl; } }

		// Lists a scene in build order; a null builder makes an empty scene.
		public static void AddScene (string name, Action build) {
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		// A fresh process: no scene, no saved prefs, time running, nothing recorded.
		public static void Reset () {
			Unload();
			scenes.Clear();
			PlayerPrefs.values.Clear();
			sceneName = "";
			pending = openedUrl = null;
			Time.timeScale = 1;
			Time.now = 0;
			AdsNetwork.requests.Clear();
			iTween.fadedTo = 0;
		}

		public static void Run (float seconds, float step = 0.02f) {
			for (float t = 0; t < seconds; t += step) Frame(step);
		}

		public static void Frame (float seconds) {
			AsyncOperation op = loads.Find(l => l.allowSceneActivation);
			if (op != null) {
				op.isDone = true;
				pending = op.scene;
			}
			if (pending != null) Load();
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.now += Time.deltaTime;

			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) continue;
				b.awoken = true;
				b.Call("Awake", null);
				Refresh(b);
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) {
				if (!b.live || b.started) continue;
				b.started = true;
				b.Call("Start", null);
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) if (b.live && b.started) b.Call("Update", null);

			foreach (Wait w in invokes.FindAll(i => i.due <= Time.now + Slack)) {
				invokes.Remove(w);
				if (w.owner) w.owner.Call(w.method, null);
			}
			foreach (Wait w in routines.ToArray()) {
				if (!w.owner || !w.owner.gameObject.activeInHierarchy) routines.Remove(w);
				else if (w.ready()) {
					routines.Remove(w);
					Step(w);
				}
			}
		}

		// Runs a coroutine to its next yield and decides when it goes on.
		internal static void Step (Wait w) {
			if (!w.routine.MoveNext()) return;
			object y = w.routine.Current;
			int frame = frameCount;
			double due = Time.now + (y is WaitForSeconds s ? s.seconds : 0);
			if (y is AsyncOperation op) w.ready = () => op.isDone;
			else if (y is WaitForSeconds) w.ready = () => Time.now + Slack >= due;
			else w.ready = () => frameCount > frame;
			routines.Add(w);
		}

		// Sends OnEnable or OnDisable to each script under t whose live state has changed.
		internal static void Refresh (Transform t) {
			foreach (Component c in t.gameObject.components) if (c is MonoBehaviour b) Refresh(b);
			foreach (Transform child in t.children.ToArray()) Refresh(child);
		}

		internal static void Refresh (MonoBehaviour b) {
			bool live = b.awoken && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
			if (live == b.live) return;
			b.live = live;
			b.Call(live ? "OnEnable" : "OnDisable", null);
		}

		static void Load () {
			Unload();
			sceneName = pending;
			pending = null;
			Action build = scenes.Find(s => s.Key == sceneName).Value;
			if (build != null) build();
		}

		static void Unload () {
			foreach (GameObject go in objects.ToArray()) {
				go.destroyed = true;
				foreach (Component c in go.components) {
					c.destroyed = true;
					if (c is MonoBehaviour b) Refresh(b);
				}
			}
			objects.Clear();
			behaviours.Clear();
			invokes.Clear();
			routines.Clear();
			loads.Clear();
		}
	}
}
