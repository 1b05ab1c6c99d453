// Does the engine's part, in place of Unity and the game's scenes, which can't be had here: builds
// each level's objects with the game's real scripts on them, runs frames and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each level's objects by name, wires the game's scripts to them and then drives frames. A
/// command first changes input or state, then runs a frame. After every frame, Settle carries out
/// any level load that was requested. The built map is rebuilt for each level, so fields in
/// different scripts that name the same object share one instance within a level.
/// </summary>
public class Host {

	// Fields whose object has another name; every other field holds an object named after it.
	static Dictionary<string, string> holders = new Dictionary<string, string> {
		{ "PlayerObject", "Oyuncu" }, { "PlayerBody", "Oyuncu" }, { "kamera", "Kamera" },
		{ "helikopterbuyuk", "VariantOneLarge" }, { "helikopterkucuk", "VariantOneSmall" },
		{ "butonpause", "pauseobject" }, { "butonresume", "resumeobject" }, { "butonhome", "homeobject" },
		{ "audiobutton1", "audio1object" }, { "audiobutton2", "audio2object" },
		{ "onemorechancebutton", "onemorechance" }, { "rewardbuton", "rewardbuttonobject" },
		{ "giftcode", "giftcodeobje" }
	};

	/// <summary>
	/// Objects with these names start inactive when Obj first creates them, so only the game's
	/// scripts can show them. GameObject.Find does not see them until then.
	/// </summary>
	static List<string> inactive = new List<string> {
		"VariantOneLarge", "VariantOneSmall", "VariantTwoLarge", "VariantTwoSmall", "VariantThreeLarge",
		"VariantThreeSmall", "VariantFourLarge", "VariantFourSmall", "VariantFiveLarge", "VariantFiveSmall",
		"resumeobject", "homeobject", "phonerotate", "firsttouch", "odulaltinobje", "freeze", "shock",
		"fire", "electricity", "smoke", "rain"
	};

	/// <summary>
	/// These are the only names the key command accepts. Each one is down for a single frame,
	/// because Engine.Frame clears Input.keys at its end.
	/// </summary>
	static List<string> keys = new List<string> { "up", "down", "left", "right", "space", "escape" };

	/// <summary>
	/// Settle sets this from Application.levelToLoad. It stays at the last level loaded, and the
	/// tests read it.
	/// </summary>
	public int level;
	/// <summary>
	/// Maps an object name to its object for the current level. Build replaces it for each level,
	/// so no object from an earlier level is handed out again.
	/// </summary>
	Dictionary<string, GameObject> built;

	/// <summary>
	/// A fresh game: empty scene and PlayerPrefs, online, no input.
	/// </summary>
	public Host () {
		// Engine, PlayerPrefs, Input and Application are static. A new Host must therefore clear
		// whatever an earlier Host left behind. Unload also sends OnDestroy to every object still
		// in the scene.
		Engine.Unload ();
		PlayerPrefs.DeleteAll ();
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Application.quitRequested = false;
		Input.acceleration = new Vector3 (0, 0, 0);
		// A fixed seed makes Random.Range give the same spawn positions on every run.
		UnityEngine.Random.InitState (0);
	}

	static void Main () {
		Host host = new Host ();
		host.Launch ();
		string line;
		// The quit check comes first, so no further line is read once a script has called
		// Application.Quit.
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			host.Command (line);
		}
		if (Application.quitRequested) Console.WriteLine ("quit");
	}

	public void Launch () {
		// LoadLevel only records the index. Settle then builds level 0 and runs its first frame.
		Application.LoadLevel (0);
		Settle ();
	}

	/// <summary>
	/// Applies one command's input, then runs one frame.
	/// </summary>
	public void Command (string line) {
		// The line is split into at most three words so that the third keeps its spaces. For
		// example, "type giftcode a b" gives the name giftcode and the text "a b". An empty line
		// leaves words[0] empty and falls to unknown command.
		string[] words = line.Trim ().Split (new char[] { ' ' }, 3);
		string name = words.Length > 1 ? words[1] : "";
		string rest = words.Length > 2 ? words[2] : "";
		// The player is looked up by exact name, even while inactive, so touch and move can tell a
		// missing player from a hidden one.
		GameObject player = Find ("Oyuncu", false);
		switch (words[0]) {
		case "click":
			Button button = Part<Button> (name);
			if (button == null) return;
			// A button that is disabled or on an inactive object is skipped without a message. The
			// frame after the switch still runs.
			if (button.enabled && button.gameObject.activeSelf) button.onClick.Invoke ();
			break;
		case "key":
			if (!keys.Contains (name)) {
				Console.WriteLine ("unknown key " + name);
				return;
			}
			Input.keys.Add (name);
			break;
		case "tilt":
			// Only x is set. The tilt stays in effect for later frames until another tilt command
			// replaces it.
			Input.acceleration = new Vector3 (Number (name), 0, 0);
			break;
		case "type":
			InputField field = Part<InputField> (name);
			if (field == null) return;
			field.text = rest;
			break;
		case "slide":
			Slider slider = Part<Slider> (name);
			if (slider == null) return;
			slider.value = Number (rest);
			break;
		case "touch":
		case "leave":
			// Touching matches by prefix among active objects with a collider, and the newest
			// match wins. So "Top" would pick the latest "Top(Clone)" over the template "Top".
			GameObject other = Find (name, true);
			if (player == null || other == null) {
				Console.WriteLine ("nothing to " + words[0] + " named " + name);
				return;
			}
			Meet (player, other, words[0] == "leave");
			break;
		case "move":
			if (player == null) {
				Console.WriteLine ("no Oyuncu in this level");
				return;
			}
			// The position is set directly with z at 0, and the Rigidbody's velocity is left as it
			// was.
			player.transform.position = new Vector3 (Number (name), Number (rest), 0);
			break;
		case "net":
			if (name != "on" && name != "off") {
				Console.WriteLine ("unknown net " + name);
				return;
			}
			Application.internetReachability = name == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
			break;
		case "wait":
			// Seconds become fixed frames: "wait 4" runs round(4 / 0.02) = 200 frames and "wait
			// 0.02" runs one. While the time scale is 0, these frames still run Update but game
			// time does not advance.
			Frames ((int) Math.Round (Number (name) / Time.fixedDeltaTime));
			return;
		case "show":
			Show (name);
			return;
		default:
			Console.WriteLine ("unknown command " + words[0]);
			return;
		}
		// Each input command that succeeds runs exactly one frame. Wait runs its own count, while
		// show and rejected commands run none.
		Frames (1);
	}

	void Frames (int count) {
		// The loop stops early once a script calls Quit. Settle runs after every frame, so a load
		// requested in one frame is built before the next.
		for (int i = 0; i < count && !Application.quitRequested; i++) {
			Engine.Frame ();
			Settle ();
		}
	}

	/// <summary>
	/// Loads the level that Application.LoadLevel asked for and runs its first frame, while a load is pending.
	/// </summary>
	void Settle () {
		// This is a loop because the first frame of a freshly built level can itself call
		// LoadLevel. That load is then carried out at once, before control returns.
		while (Application.levelToLoad >= 0 && !Application.quitRequested) {
			level = Application.levelToLoad;
			// The request is cleared before Build and the first frame, so a LoadLevel made during
			// them is seen as a new request.
			Application.levelToLoad = -1;
			// The old level is removed first. This sends OnDestroy to each object and drops its
			// pending Invokes and coroutines, so none of them fire in the new level.
			Engine.Unload ();
			Build ();
			Console.WriteLine ("level " + level);
			// This frame runs Start on the new scripts. Their FixedUpdate and Update do not run
			// until the following frame.
			Engine.Frame ();
		}
	}

	void Build () {
		built = new Dictionary<string, GameObject> ();
		// Only the Play script is added here. Every menu object comes from Wire filling Play's
		// public fields.
		if (level == 0) Make ("Play", "Untagged", 0, typeof (Play));
		if (level == 1) {
			// The scripts on one object are added and wired in this order. An object already
			// created through an earlier script's field is reused by Make rather than duplicated.
			GameObject oyuncu = Make ("Oyuncu", "Untagged", 0, typeof (Rigidbody), typeof (Collider), typeof (Halo), typeof (AudioSource), typeof (oyuncuHareket));
			// The tests expect a revived player back at this position and scale.
			oyuncu.transform.position = new Vector3 (0, 1, 0);
			oyuncu.transform.localScale = new Vector3 (0.6f, 0.6f, 0.6f);
			GameObject ball = Make ("Top", "top", 100, typeof (Rigidbody), typeof (Collider), typeof (Renderer), typeof (Halo), typeof (AudioSource), typeof (top));
			ball.GetComponent<Renderer> ().material = new Material { name = "Top" };
			// Setting isTrigger makes Meet send OnTriggerEnter and OnTriggerStay for these
			// objects. Touching Top, which has no trigger, sends OnCollisionEnter instead.
			GameObject[] triggers = {
				Make ("Altın", "altin", 100, typeof (Collider), typeof (Altin)),
				Make ("TopDurdur", "topdurdur", 100, typeof (Collider), typeof (topDurdur)),
				Make ("TopYoket", "topyoket", 100, typeof (Collider), typeof (topYoket)),
				Make ("buyumeizni", "buyumeizni", 0, typeof (Collider))
			};
			foreach (GameObject t in triggers) t.GetComponent<Collider> ().isTrigger = true;
			Make ("oyunSonu", "Untagged", 0, typeof (oyunSonu));
		}
		if (level == 2) {
			Make ("SaveSettings", "Untagged", 0, typeof (SaveSettings));
			// The object and its Slider exist only through Wire filling a SaveSettings field with
			// this name. The range is set before the first frame, so values below 1 or above 10
			// are clamped.
			Slider sensitivity = Obj ("sensitivity").GetComponent<Slider> ();
			sensitivity.minValue = 1;
			sensitivity.maxValue = 10;
		}
	}

	/// <summary>
	/// Make reuses an object that a field already created, then overwrites its tag and sets its
	/// position to (x, 0, 0).
	/// </summary>
	GameObject Make (string name, string tag, float x, params Type[] parts) {
		GameObject o = Obj (name);
		o.tag = tag;
		o.transform.position = new Vector3 (x, 0, 0);
		foreach (Type t in parts) {
			Component part = o.AddComponent (t);
			// Each script is wired as soon as it is added. Its fields are filled before any later
			// component goes on.
			if (part is MonoBehaviour) Wire (part);
		}
		return o;
	}

	/// <summary>
	/// Fills the script's public fields as the scene would.
	/// </summary>
	void Wire (Component script) {
		// Only public instance fields declared by the script's own class are filled. Fields of
		// other types keep their default values.
		foreach (FieldInfo f in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
			Type t = f.FieldType;
			if (t == typeof (GameObject)) {
				f.SetValue (script, Obj (f.Name));
			} else if (t == typeof (AudioClip)) {
				f.SetValue (script, new AudioClip ());
			} else if (t == typeof (Material[])) {
				// Eight materials named after the field, from field+"0" to field+"7". The ball
				// test expects "material4" from a field named material.
				Material[] materials = new Material[8];
				for (int i = 0; i < materials.Length; i++) materials[i] = new Material { name = f.Name + i };
				f.SetValue (script, materials);
			} else if (t == typeof (GameObject[])) {
				// Thirteen objects named field+"0" to field+"12", all of them hidden.
				GameObject[] all = new GameObject[13];
				for (int i = 0; i < all.Length; i++) {
					all[i] = Obj (f.Name + i);
					all[i].SetActive (false);
				}
				f.SetValue (script, all);
			} else if (t.IsSubclassOf (typeof (Component))) {
				GameObject o = Obj (f.Name);
				// A component already on the holder, found by type name, is shared. Otherwise a
				// new one is added unwired, so a script added this way keeps its own fields unset.
				f.SetValue (script, o.GetComponent (t.Name) ?? o.AddComponent (t));
			}
		}
	}

	static string Holder (string field) {
		// For example, "kamera" gives "Kamera", while an unlisted field such as "altin" stays
		// "altin".
		return holders.ContainsKey (field) ? holders[field] : field;
	}

	GameObject Obj (string field) {
		string name = Holder (field);
		GameObject o;
		if (!built.TryGetValue (name, out o)) {
			o = new GameObject (name);
			// The object joins Engine.objects in its constructor, so it is part of the scene even
			// before Build returns.
			o.SetActive (!inactive.Contains (name));
			built[name] = o;
		}
		return o;
	}

	T Part<T> (string field) where T : Component {
		// The field is mapped to its holder and found by exact name, including inactive objects. A
		// missing object or component prints a message and gives null.
		GameObject o = Find (Holder (field), false);
		T part = o == null ? null : o.GetComponent<T> ();
		if (part == null) Console.WriteLine ("no " + typeof (T).Name + " in field " + field);
		return part;
	}

	/// <summary>
	/// The newest object of exactly that name, or when touching, the newest active one with a
	/// collider whose name starts with it.
	/// </summary>
	static GameObject Find (string name, bool touching) {
		GameObject found = null;
		foreach (GameObject o in Engine.objects) {
			// The loop runs to the end, so the last match in Engine.objects wins. Exact matching
			// also accepts inactive objects, but touching does not.
			if (touching ? o.activeSelf && o.GetComponent<Collider> () != null && o.name.StartsWith (name, StringComparison.Ordinal) : o.name == name) found = o;
		}
		return found;
	}

	static void Meet (GameObject player, GameObject other, bool leaving) {
		Collider a = player.GetComponent<Collider> ();
		Collider b = other.GetComponent<Collider> ();
		// Leaving sends OnTriggerExit both ways whether or not either side is a trigger. Entering
		// sends Enter and then Stay to each side, in the same frame.
		if (leaving) {
			player.SendMessage ("OnTriggerExit", b);
			other.SendMessage ("OnTriggerExit", a);
		} else if (a.isTrigger || b.isTrigger) {
			foreach (string message in new string[] { "OnTriggerEnter", "OnTriggerStay" }) {
				player.SendMessage (message, b);
				other.SendMessage (message, a);
			}
		} else {
			player.SendMessage ("OnCollisionEnter", new Collision (other));
			other.SendMessage ("OnCollisionEnter", new Collision (player));
		}
	}

	static float Number (string text) {
		// Parsing uses the invariant culture, so "3.7" reads the same on every machine. Text that
		// is not a number throws a FormatException out of Command.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	void Show (string name) {
		if (name != "") {
			GameObject o = Find (name, false);
			if (o == null) {
				Console.WriteLine ("no object named " + name);
				return;
			}
			Console.WriteLine (o.name + (o.activeSelf ? " active" : " inactive") + " at " + o.transform.position + " scale " + o.transform.localScale);
			// Each component prints its own ToString, which the stubs extend with state such as
			// velocity, material or volume.
			foreach (Component c in o.components) Console.WriteLine ("  " + c);
			return;
		}
		// Without a name, it prints every Text label, the player's details, a count of active
		// objects per tag and the saved values, with tags and keys sorted.
		Console.WriteLine ("level " + level + ", time scale " + Time.timeScale + ", time " + Time.time.ToString ("0.##", CultureInfo.InvariantCulture));
		SortedDictionary<string, int> tags = new SortedDictionary<string, int> ();
		foreach (GameObject o in Engine.objects) {
			Text text = o.GetComponent<Text> ();
			if (text != null) Console.WriteLine (o.name + ": " + text.text);
			if (o.activeSelf) tags[o.tag] = (tags.ContainsKey (o.tag) ? tags[o.tag] : 0) + 1;
		}
		if (Find ("Oyuncu", false) != null) Show ("Oyuncu");
		foreach (KeyValuePair<string, int> t in tags) Console.WriteLine ("active tagged " + t.Key + ": " + t.Value);
		foreach (KeyValuePair<string, int> p in PlayerPrefs.values) Console.WriteLine ("saved " + p.Key + " = " + p.Value);
	}
}
