// Stand-in for Unity: Engine, the driver that does the engine's part for the console and the tests:
// scenes, frames, Invokes, animator events, contacts, destroys, clicks and the player's flying.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float Step = 0.02f;

		// A builder for each scene name.
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();

		public static string Scene { get; private set; }

		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		internal static string PendingLevel;

		class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public double due;
			public float repeat;
		}

		static readonly List<Invocation> invokes = new List<Invocation> ();
		static readonly List<Object> destroys = new List<Object> ();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static double clock;

		// No scene, empty prefs, time at 0 and at scale 1: as a new install starts.
		public static void Reset ()
		{
			Drop ();
			Scene = PendingLevel = null;
			PlayerPrefs.Ints.Clear ();
			Time.timeScale = 1;
			Time.time = 0;
			clock = 0;
		}

		// Loads the scene and runs its first frame.
		public static void Start (string scene)
		{
			Load (scene);
			Frame ();
		}

		static void Drop ()
		{
			foreach (GameObject o in Objects) {
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
			}
			Objects.Clear ();
			invokes.Clear ();
			destroys.Clear ();
			touching.Clear ();
		}

		static void Load (string name)
		{
			if (!Scenes.TryGetValue (name, out Action build)) {
				Debug.Log ("scene " + name + " is missing");
				return;
			}
			Drop ();
			RenderSettings.skybox = null;
			RenderSettings.fog = false;
			Scene = name;
			build ();
		}

		public static void Frame ()
		{
			Time.deltaTime = Step * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = (float)clock;
			List<MonoBehaviour> behaviours = Objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
			foreach (MonoBehaviour b in behaviours)
				if (!b.started && Runs (b)) {
					b.started = true;
					Send (b, "Start");
				}
			Each (behaviours, "Update");
			RunAnimators ();
			RunInvokes ();
			RunContacts ();
			Each (behaviours, "LateUpdate");
			foreach (Object o in destroys.ToList ())
				DestroyNow (o);
			destroys.Clear ();
			if (PendingLevel != null) {
				string name = PendingLevel;
				PendingLevel = null;
				Start (name);
			}
		}

		// Runs frames for that many unscaled seconds.
		public static void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds / Step); i > 0; i--)
				Frame ();
		}

		static bool Runs (Behaviour b) => b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;

		static void Each (List<MonoBehaviour> behaviours, string method)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b.started && Runs (b))
					Send (b, method);
		}

		// Calls the behaviour's method of that name, private ones too; a missing one is skipped. An
		// exception is logged and the frame goes on, as in Unity.
		static void Send (MonoBehaviour b, string method, object arg = null)
		{
			if (!methods.TryGetValue ((b.GetType (), method), out MethodInfo m))
				methods [(b.GetType (), method)] = m = b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				m?.Invoke (b, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + " in " + b.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
		}

		static void SendAll (GameObject go, string method, object arg = null)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToList ())
				Send (b, method, arg);
		}

		internal static void AddInvoke (MonoBehaviour b, string method, float time, float repeat)
		{
			invokes.Add (new Invocation { behaviour = b, method = method, due = clock + time, repeat = repeat });
		}

		internal static void CancelInvoke (MonoBehaviour b, string method)
		{
			invokes.RemoveAll (i => ReferenceEquals (i.behaviour, b) && i.method == method);
		}

		static void RunInvokes ()
		{
			foreach (Invocation i in invokes.Where (i => i.due <= clock + 1e-4).OrderBy (i => i.due).ToList ()) {
				if (!invokes.Contains (i))
					continue;
				if (i.repeat > 0)
					i.due += i.repeat;
				else
					invokes.Remove (i);
				Send (i.behaviour, i.method);
			}
		}

		// An animator starts over whenever its object is inactive, so each activation plays the clip
		// from the start.
		static void RunAnimators ()
		{
			foreach (Animator a in Objects.SelectMany (o => o.components).OfType<Animator> ().ToList ()) {
				if (!a.gameObject.activeInHierarchy) {
					a.clipTime = 0;
				} else if (a.enabled && a.clipTime < a.length) {
					a.clipTime += Time.deltaTime;
					if (a.clipTime >= a.length && a.endEvent != null)
						SendAll (a.gameObject, a.endEvent);
				}
			}
		}

		static void RunContacts ()
		{
			List<Collider> colliders = Objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).OfType<Collider> ().ToList ();
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					Vector3 d = a.transform.position - b.transform.position, reach = (a.size + b.size) * 0.5f;
					if (Math.Abs (d.x) >= reach.x || Math.Abs (d.y) >= reach.y || Math.Abs (d.z) >= reach.z)
						continue;
					bool enter = now.Add ((a, b)) && !touching.Contains ((a, b));
					Touch (a, b, enter);
					Touch (b, a, enter);
				}
			touching = now;
		}

		static void Touch (Collider self, Collider other, bool enter)
		{
			if (enter)
				SendAll (self.gameObject, "OnTriggerEnter", other);
			SendAll (self.gameObject, "OnTriggerStay", other);
		}

		internal static void Destroy (Object o)
		{
			if (o)
				destroys.Add (o);
		}

		static void DestroyNow (Object o)
		{
			if (o is GameObject go) {
				foreach (Transform child in go.transform.children.ToList ())
					DestroyNow (child.gameObject);
				go.transform.parent?.children.Remove (go.transform);
				go.components.ForEach (c => c.destroyed = true);
				Objects.Remove (go);
			} else if (o is Component c) {
				c.gameObject.components.Remove (c);
			}
			o.destroyed = true;
			invokes.RemoveAll (i => i.behaviour.destroyed);
		}

		internal static GameObject Instantiate (GameObject original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject (original.name + "(Clone)") { tag = original.tag };
			foreach (Component c in original.components)
				if (!(c is Transform))
					copy.components.Add (c.CloneTo (copy));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// The active object of that name, else any.
		public static GameObject Find (string name)
		{
			return Objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy) ?? Objects.FirstOrDefault (o => o.name == name);
		}

		// Clicks the active Button on the object of that name, then runs one frame.
		public static bool Click (string name)
		{
			UI.Button button = Objects.Where (o => o.name == name && o.activeInHierarchy).Select (o => o.GetComponent<UI.Button> ()).FirstOrDefault (b => b != null);
			if (button == null)
				return false;
			button.onClick.Invoke ();
			Frame ();
			return true;
		}

		// The player steering and the physics: moves the Player in a straight line to the point,
		// facing where it goes, over that many seconds of scaled time. Returns what stopped it.
		public static string Fly (Vector3 to, float seconds)
		{
			GameObject plane = GameObject.FindGameObjectWithTag ("Player");
			if (plane == null)
				return "there is no plane";
			Vector3 from = plane.transform.position;
			for (double t = 0; t < seconds;) {
				if (Time.timeScale < 0.01f)
					return "time is stopped";
				if (plane == null)
					return "the plane is gone";
				t += Step * Time.timeScale;
				if (t > seconds - 1e-3)
					t = seconds;
				if ((to - from).magnitude > 0)
					plane.transform.rotation = Quaternion.LookRotation (to - from);
				plane.transform.position = Vector3.Lerp (from, to, (float)(t / seconds));
				Frame ();
			}
			return null;
		}
	}
}
