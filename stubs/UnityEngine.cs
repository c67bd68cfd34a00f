// Stand-in for the Unity engine, which is not rebuilt: only the members that the scripts and the
// example call, in one process with no renderer. OpenURL, LoadLevel and PlayOneShot print what they
// were asked (no browser, scene file or sound). engine_loop does the engine's frames for the start.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>
		/// Any non-null object is true here, including one passed to Destroy; in Unity a destroyed
		/// object tests false.
		/// </summary>
		public static implicit operator bool (Object obj) { return obj is not null; }

		public static Object FindObjectOfType (Type type) {
			return engine_loop.scene.Where (obj => obj.activeSelf).SelectMany (obj => obj.GetComponents<Component> ()).FirstOrDefault (type.IsInstanceOfType);
		}

		public static void Destroy (Object obj) {
			// Removes the object from the scene at once, and a component passed here is ignored.
			// Unity destroys at the end of the frame and can remove a single component.
			engine_loop.scene.Remove (obj as GameObject);
		}
	}

	public class GameObject : Object {
		private readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject (string name) {
			this.name = name;
			engine_loop.scene.Add (this);
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () { return components.OfType<T> ().FirstOrDefault (); }

		public T[] GetComponents<T> () { return components.OfType<T> ().ToArray (); }

		public static GameObject Find (string name) {
			return engine_loop.scene.FirstOrDefault (obj => obj.activeSelf && obj.name == name);
		}

		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return engine_loop.scene.Where (obj => obj.activeSelf && obj.tag == tag).ToArray ();
		}

		public void SendMessage (string method_name, SendMessageOptions options) { SendMessage (method_name, null, options); }

		/// <summary>
		/// Calls the method on every component of this object, as the engine does for an active one.
		/// </summary>
		public void SendMessage (string method_name, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (Component component in activeSelf ? GetComponents<Component> () : new Component[0]) {
				MethodInfo method = component.GetType ().GetMethod (method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method != null) {
					method.Invoke (component, method.GetParameters ().Length == 0 ? null : new[] { value });
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Console.WriteLine ("SendMessage " + method_name + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }

		public void SendMessage (string method_name, SendMessageOptions options) { gameObject.SendMessage (method_name, options); }

		public void SendMessage (string method_name) { gameObject.SendMessage (method_name); }
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public static void print (object message) { Console.WriteLine (message); }

		public void Invoke (string method_name, float time) { StartCoroutine (invoke_after (method_name, time)); }

		private IEnumerator invoke_after (string method_name, float time) {
			yield return new WaitForSeconds (time);
			GetType ().GetMethod (method_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
		}

		public void StartCoroutine (IEnumerator routine) { engine_loop.resume (routine); }
	}

	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot (AudioClip clip) { Console.WriteLine ("PlayOneShot " + clip.name); }
	}

	public class Sprite : Object {
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum RuntimePlatform { Android, IPhonePlayer }

	public enum ScreenOrientation { Unknown, LandscapeLeft }

	public class HideInInspector : Attribute {
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public static class Screen {
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
	}

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
	}

	public static class Mathf {
		public static float Clamp01 (float value) { return Math.Clamp (value, 0f, 1f); }
	}

	public static class Random {
		private static readonly System.Random random = new System.Random ();

		public static int Range (int min, int max) { return random.Next (min, max); }
	}

	/// <summary>
	/// Saved values, kept in memory for the one run.
	/// </summary>
	public static class PlayerPrefs {
		private static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static int GetInt (string key, int default_value = 0) {
			return prefs.TryGetValue (key, out object value) && value is int saved ? saved : default_value;
		}

		public static void SetInt (string key, int value) { prefs[key] = value; }

		public static void SetString (string key, string value) { prefs[key] = value; }

		public static bool HasKey (string key) { return prefs.ContainsKey (key); }

		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Application {
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int loadedLevel;

		public static void OpenURL (string url) { Console.WriteLine ("OpenURL " + url); }

		public static void LoadLevel (int index) { Console.WriteLine ("LoadLevel " + index); }

		public static void LoadLevel (string name) { Console.WriteLine ("LoadLevel " + name); }
	}

	/// <summary>
	/// The engine's part: the loaded scene's objects, and its frames in scaled time.
	/// </summary>
	public static class engine_loop {
		public const float frame = 0.02f;
		public static readonly List<GameObject> scene = new List<GameObject> ();
		private static readonly List<Tuple<double, IEnumerator>> waiting = new List<Tuple<double, IEnumerator>> ();
		private static double now;

		public static void reset () {
			scene.Clear ();
			waiting.Clear ();
			PlayerPrefs.DeleteAll ();
		}

		/// <summary>
		/// Awake on every component of the active objects, then Start, once each.
		/// </summary>
		public static void start () {
			foreach (string message in new[] { "Awake", "Start" }) {
				foreach (GameObject obj in scene.ToArray ()) obj.SendMessage (message, SendMessageOptions.DontRequireReceiver);
			}
		}

		/// <summary>
		/// Update on the active objects each frame, then the due Invoke calls and coroutines; a time
		/// scale of 0 freezes them.
		/// </summary>
		public static void play (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frame); i++) {
				Time.deltaTime = frame * Time.timeScale;
				now += Time.deltaTime;
				foreach (GameObject obj in scene.ToArray ()) obj.SendMessage ("Update", SendMessageOptions.DontRequireReceiver);
				foreach (var due in waiting.Where (due => due.Item1 <= now + 1e-6).ToList ()) {
					waiting.Remove (due);
					resume (due.Item2);
				}
			}
		}

		internal static void resume (IEnumerator routine) {
			if (routine.MoveNext ()) {
				// Anything a routine yields other than WaitForSeconds, a nested IEnumerator
				// included, only delays it to a later frame; Unity waits for a nested routine to
				// finish.
				waiting.Add (Tuple.Create (now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), routine));
			}
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text;
	}

	public class Image : Behaviour {
		private float fill_amount = 1f;

		public float fillAmount {
			get { return fill_amount; }
			set { fill_amount = Mathf.Clamp01 (value); }
		}
	}

	public class Button : Behaviour {
	}
}
