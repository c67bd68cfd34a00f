// The engine's part for one level: builds the scene that the HUD scripts expect (art stays blank),
// applies settings, turns typed lines into button presses and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class level_scene {
	/// <summary>
	/// PlayerPrefs keys that show prints on every call; a key never saved prints 0, the GetInt
	/// default.
	/// </summary>
	private static readonly string[] saved_counts = { "total_coins", "levels_unlocked", "air_strike_count", "medic_pack_count", "shield_count", "rocket_count", "saved_missiles" };
	/// <summary>
	/// Values of the writable statics in the assembly that holds InGameGUI. They are captured only
	/// while this is null and written back on every build.
	/// </summary>
	private static Dictionary<FieldInfo, object> first_statics;
	public static InGameGUI gui;

	/// <summary>
	/// A fresh scene, with empty PlayerPrefs and every static at its first value, as a new run has.
	/// </summary>
	public static InGameGUI build () {
		// Const and readonly statics are left out, since they cannot be written back.
		first_statics ??= typeof(InGameGUI).Assembly.GetTypes ()
			.SelectMany (type => type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where (field => !field.IsInitOnly && !field.IsLiteral).ToDictionary (field => field, field => field.GetValue (null));
		foreach (var first in first_statics) {
			first.Key.SetValue (null, first.Value);
		}
		// Clears the scene list, the waiting coroutines and PlayerPrefs before any object exists,
		// because every GameObject constructor adds itself to that list.
		engine_loop.reset ();
		gui = new GameObject ("gui").AddComponent<InGameGUI> ();
		gui.gameObject.AddComponent<GameManager> ();
		// Every public field declared on InGameGUI gets an object named after the field. A
		// GameObject field gets a panel, hidden except hud_canvas and game_starter, and a
		// Component field gets a new object carrying that type. Typed lines and tests find these
		// objects by those names.
		foreach (FieldInfo field in typeof(InGameGUI).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue (gui, panel (field.Name, field.Name == "hud_canvas" || field.Name == "game_starter"));
			} else if (field.FieldType.IsSubclassOf (typeof(Component))) {
				field.SetValue (gui, new GameObject (field.Name).AddComponent (field.FieldType));
			}
		}
		// Four hidden item panels, store_item_0 to store_item_3, of which open_store_panel_no
		// shows only the one at its index.
		gui.store_panel.AddComponent<store> ().item_panels = Enumerable.Range (0, 4).Select (i => panel ("store_item_" + i, false)).ToArray ();
		gui.game_starter.AddComponent<game_starter> ();
		gui.loading_obj.AddComponent<loading_screen> ();
		gui.not_enough_panel.AddComponent<not_enough_coins> ();
		// The MainCamera tag lets Camera.main find it.
		GameObject camera = new GameObject ("camera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		camera.AddComponent<AudioSource> ();
		sound_controller sounds = camera.AddComponent<sound_controller> ();
		// Each clip is named after its field, so a played sound prints as, for example,
		// PlayOneShot click_sound.
		foreach (FieldInfo clip in typeof(sound_controller).GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)) {
			clip.SetValue (sounds, new AudioClip { name = clip.Name });
		}
		new GameObject ("store_item_controller") { tag = "store_item_controller" }.AddComponent<store_item_controller> ();
		new GameObject ("gun") { tag = "gun" }.AddComponent<Gun> ();
		new GameObject ("player") { tag = "Player" }.AddComponent<player_controller> ();
		new GameObject ("ads") { tag = "ads_obj" }.AddComponent<ads_manager> ();
		// Three enemy-tagged objects with no components, for the air strike to find and destroy.
		for (int i = 0; i < 3; i++) {
			new GameObject ("enemy_" + i) { tag = "enemy" };
		}
		new GameObject ("share").AddComponent<Share> ();
		new GameObject ("links").AddComponent<links> ();
		return gui;
	}

	private static GameObject panel (string name, bool shown) {
		GameObject obj = new GameObject (name);
		obj.SetActive (shown);
		return obj;
	}

	/// <summary>
	/// Applies the settings, runs Awake and Start and half a second of play.
	/// </summary>
	public static void start (params string[] settings) {
		foreach (string setting in settings) {
			act (setting);
		}
		// Settings run first so that Awake and Start see them; the half second outlasts the 0.3 s
		// the first test waits for can_fire.
		engine_loop.start ();
		engine_loop.play (0.5f);
		show ();
	}

	public static void run (string line) {
		act (line);
		show ();
	}

	private static void act (string line) {
		try {
			// For gui.health_changes 30, words are gui.health_changes and 30, and target is gui
			// and health_changes. For GameManager.level_no=9, the part before = gives GameManager
			// and level_no.
			string[] words = line.Trim ().Split (' ', 2);
			string[] target = words[0].Split ('=')[0].Split ('.', 2);
			if (words[0] == "wait") {
				engine_loop.play (float.Parse (words[1], CultureInfo.InvariantCulture));
			} else if (target.Length < 2) {
				throw new FormatException ("type OBJECT.METHOD [ARGUMENT], NAME.MEMBER=VALUE or wait SECONDS");
			} else if (line.Contains ('=')) {
				set (target[0], target[1], line.Split ('=', 2)[1].Trim ());
			} else {
				press (target[0], target[1], words.Length > 1 ? words[1] : null);
			}
		} catch (Exception e) {
			// Errors are printed, not thrown, so one bad line leaves the loop running. The inner
			// exception is shown because reflection wraps what a called method throws in
			// TargetInvocationException.
			Console.WriteLine ("error: " + (e.InnerException ?? e).Message);
		}
	}

	/// <summary>
	/// A button on a shown object; the argument fills the method's parameter.
	/// </summary>
	private static void press (string object_name, string method_name, string argument) {
		// Find sees only active objects, so a button on a hidden panel cannot be pressed.
		GameObject obj = GameObject.Find (object_name) ?? throw new ArgumentException (object_name + " is not shown");
		MonoBehaviour script = obj.GetComponents<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetMethod (method_name) != null)
			?? throw new MissingMethodException (object_name, method_name);
		MethodInfo method = script.GetType ().GetMethod (method_name);
		// The one argument is converted for every parameter; a method with no parameters gets an
		// empty array and the argument is ignored.
		method.Invoke (script, method.GetParameters ().Select (parameter => convert (argument, parameter.ParameterType)).ToArray ());
	}

	/// <summary>
	/// A saved int, a field of a shown object's script, or a static of a class.
	/// </summary>
	private static void set (string name, string member, string value) {
		if (name == "PlayerPrefs") {
			PlayerPrefs.SetInt (member, int.Parse (value));
			return;
		}
		// An active object whose script has the public field comes first. Failing that, any type
		// in InGameGUI's assembly with that simple name is used, and its field is set as a static
		// with a null target, as in Application.platform=IPhonePlayer.
		object target = GameObject.Find (name)?.GetComponents<MonoBehaviour> ().FirstOrDefault (s => s.GetType ().GetField (member) != null);
		Type type = target?.GetType () ?? typeof(InGameGUI).Assembly.GetTypes ().FirstOrDefault (t => t.Name == name);
		FieldInfo field = type?.GetField (member) ?? throw new MissingFieldException (name, member);
		field.SetValue (target, convert (value, field.FieldType));
	}

	/// <summary>
	/// A Text field gets a new, unattached Text holding the value. Enums parse by member name, and
	/// ChangeType with the invariant culture reads true or 0.5 the same on any machine.
	/// </summary>
	private static object convert (string value, Type type) {
		if (type == typeof(Text)) {
			return new Text { text = value };
		}
		return type.IsEnum ? Enum.Parse (type, value) : Convert.ChangeType (value, type, CultureInfo.InvariantCulture);
	}

	public static void show () {
		// Uses each object's own active flag. Active objects with neither Text nor Image are
		// listed as shown, and the active Text ones as labels with their text.
		GameObject[] shown = engine_loop.scene.Where (obj => obj.activeSelf).ToArray ();
		Console.WriteLine ("shown: " + string.Join (" ", shown.Where (obj => !obj.GetComponent<Text> () && !obj.GetComponent<Image> ()).Select (obj => obj.name)));
		Console.WriteLine ("labels: " + string.Join (", ", shown.Select (obj => obj.GetComponent<Text> ()).Where (text => text).Select (text => text.gameObject.name + " " + text.text)));
		Console.WriteLine ("health fill " + gui.health_img.fillAmount + ", respawn fill " + gui.respwan_image_fill.fillAmount + ", "
			+ string.Join (", ", saved_counts.Select (key => key + " " + PlayerPrefs.GetInt (key))) + ", time scale " + Time.timeScale
			+ ", Mode " + gui.Mode + ", can_fire " + gui.can_fire + ", ads_counter " + InGameGUI.ads_counter + ", level_no " + GameManager.level_no
			+ ", make_weapon_selection " + GameManager1.make_weapon_selection + ", screen " + Screen.sleepTimeout + " " + Screen.orientation);
	}
}
