// The player's side of the start: follows one typed action a line (see README) and prints what changed
// on screen. Physics is the host's part too: it delivers the triggers and hits that a line names.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps no state between lines: each action reads and changes the scene through Host, and every
/// listing is built afresh by Screen.
/// </summary>
public class Player
{
	/// <summary>
	/// These values are left out when an entry has no earlier value to compare with, so a freshly
	/// loaded scene or a newly shown object lists only what stands out; once an earlier value
	/// exists, a change to one of these is still printed.
	/// </summary>
	static readonly string[] Unchanged = { "hidden", "\"\"", "1", "0 0 0", "1 1 1", "silent", "" };

	/// <summary>
	/// A blank line does nothing. A refused action prints its reason and reports no screen changes,
	/// and an accepted one reports only the differences its frames produced.
	/// </summary>
	public void Do (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		Console.WriteLine ("> " + line.Trim ());
		var scene = Host.scene;
		var before = Screen ();
		var why = Act (words);
		if (why != null)
		{
			Console.WriteLine ("  cannot: " + why);
			return;
		}
		// Host.Load puts a new list in Host.scene, so a different reference means another scene
		// was loaded and the old snapshot's paths no longer apply; Print then lists the new scene
		// in full.
		Print (Host.scene == scene ? before : null);
	}

	/// <summary>Prints what changed since before; with no before, the scene's name and all it shows.</summary>
	public void Print (Dictionary<(string path, string kind), string> before = null)
	{
		if (before == null)
			Console.WriteLine ("== " + Application.loadedLevelName);
		var after = Screen ();
		// With an earlier value for the key, an entry prints only on change; with none, because
		// there is no before or the key is new, it prints unless it is one of Unchanged. Example:
		// a dialog switched on goes from "hidden" to "shown" and prints, and its text entry,
		// absent while hidden, prints unless it is empty.
		foreach (var (key, value) in after)
			if (before != null && before.TryGetValue (key, out var was) ? was != value : !Unchanged.Contains (value))
				Console.WriteLine ("  " + key.path + (key.kind == "" ? "" : " " + key.kind) + ": " + value);
		// Only the visibility entries, one per object, are checked, so a destroyed object is
		// reported once as gone rather than once for each property.
		foreach (var key in before?.Keys.Where (k => k.kind == "" && !after.ContainsKey (k)) ?? [])
			Console.WriteLine ("  " + key.path + ": gone");
	}

	string Act (string[] words)
	{
		// Null outside a level, which is why speed, tilt and a touch without a second object are
		// refused there.
		var vehicle = UnityEngine.Object.FindObjectOfType<BusSelectedScript> ()?.selectedBus;
		switch (words[0])
		{
			case "key":
				if (words.Length < 2 || !Enum.TryParse (words[1], out KeyCode key))
					return "key takes a key's name: " + string.Join (", ", Enum.GetNames<KeyCode> ().Skip (1));
				Host.Press (key);
				return null;
			case "wait":
				// Invariant culture makes "0.5" parse the same on every machine; Host.Run then
				// rounds the seconds to whole frames.
				if (words.Length < 2 || !float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds) || seconds < 0)
					return "wait takes seconds";
				Host.Run (seconds);
				return null;
			case "enter":
			case "exit":
			case "hit":
				// The default second object of a touch is the driven vehicle's collider tagged
				// Player.
				return Touch (words, vehicle?.GetComponentsInChildren<Collider> ().First (c => c.tag == "Player"));
			case "send":
				var target = words.Length > 2 ? GameObject.Find (words[1]) : null;
				// The message may be public or not, as Host.Method looks it up, but one of the
				// object's scripts must have it.
				if (target == null || !target.components.OfType<MonoBehaviour> ().Any (s => Host.Method (s, words[2]) != null))
					return "send takes a shown object and a message that one of its scripts has";
				// The words from the fourth on become one int or one string, as Argument decides.
				target.SendMessage (words[2], Argument (words, 3));
				break;
			case "type":
				var field = words.Length > 1 ? GameObject.Find (words[1])?.GetComponent<InputField> () : null;
				if (field == null)
					return "type takes a shown input field and the text";
				// The line was split on spaces with empty entries removed, so runs of spaces
				// collapse: "type Name  Al   Bo" sets the field to "Al Bo".
				field.text = string.Join (" ", words.Skip (2));
				break;
			case "speed":
			case "tilt":
				if (vehicle == null || words.Length < 2 || !float.TryParse (words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
					return words[0] + " takes a number, in a level";
				if (words[0] == "tilt")
					vehicle.transform.localEulerAngles = new Vector3 (value, vehicle.transform.localEulerAngles.y, vehicle.transform.localEulerAngles.z);
				else
				{
					// Example: 30 km/h is 500 metres a minute, and a one-metre wheel rolls pi
					// metres a turn, so the rpm is about 159.
					vehicle.GetComponent<RCC_CarControllerV3> ().speed = value;
					// Wheels one metre across: km/h to turns a minute.
					foreach (var wheel in vehicle.GetComponentsInChildren<WheelCollider> ())
						wheel.rpm = value * 1000 / 60 / MathF.PI;
				}
				break;
			default:
				return Tap (words);
		}
		// One frame lets the scripts react before the new snapshot; key and wait run their own
		// frames and return before this.
		Host.Frame ();
		return null;
	}

	/// <summary>A tap on the button wired to a public method: the first shown script that has it.</summary>
	static string Tap (string[] words)
	{
		// "Class.Method" limits the search to scripts of that class; a bare name matches any
		// script.
		var name = words[0].Split ('.');
		var argument = Argument (words, 1);
		// Scripts are tried in scene order. A match needs an enabled script on an active object
		// and a public instance method declared on its own class whose parameters are exactly
		// none, one int or one string, as the argument is. Example: "Open 2" finds only an
		// Open(int), not Open() or Open(string).
		var script = Host.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).FirstOrDefault (s =>
			s.enabled && (name.Length == 1 || s.GetType ().Name == name[0])
			&& s.GetType ().GetMethod (name[^1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.GetParameters ().Select (p => p.ParameterType)
				.SequenceEqual (argument == null ? Type.EmptyTypes : new[] { argument.GetType () }) == true);
		if (script == null)
			return "no button here calls " + words[0] + (argument == null ? "" : " with a " + (argument is int ? "number" : "text"));
		Host.Call (script, name[^1], argument);
		Host.Frame ();
		return null;
	}

	/// <summary>OnTriggerEnter, OnTriggerExit or OnCollisionEnter to both objects and their rigidbodies, as Unity's physics sends them.</summary>
	static string Touch (string[] words, Collider driven)
	{
		// With three words both objects are named; with two, the vehicle being driven is the
		// second. A named object needs the collider on itself, not on a child.
		var first = words.Length > 1 ? GameObject.Find (words[1])?.GetComponent<Collider> () : null;
		var second = words.Length > 2 ? GameObject.Find (words[2])?.GetComponent<Collider> () : driven;
		if (first == null || second == null)
			return words[0] + " takes a shown object with a collider, and another or the vehicle being driven";
		var message = words[0] == "enter" ? "OnTriggerEnter" : words[0] == "exit" ? "OnTriggerExit" : "OnCollisionEnter";
		// Both sides get the message, each with the other's collider, or for a hit with a new
		// empty Collision.
		foreach (var (to, other) in new[] { (first, second), (second, first) })
		{
			object argument = words[0] == "hit" ? new Collision () : other;
			to.gameObject.SendMessage (message, argument);
			var body = to.attachedRigidbody;
			// A rigidbody on a parent also gets the message; when it sits on the same object, this
			// check stops a second delivery.
			if (body != null && body.gameObject != to.gameObject)
				body.gameObject.SendMessage (message, argument);
		}
		Host.Frame ();
		return null;
	}

	/// <summary>
	/// Example: in "send Menu Open 5", Argument(words, 3) is the int 5; in "Open hello world",
	/// Argument(words, 1) is "hello world"; with no words left it is null, which asks for a method
	/// without parameters.
	/// </summary>
	static object Argument (string[] words, int from) =>
		words.Length <= from ? null : int.TryParse (words[from], out var number) ? number : string.Join (" ", words.Skip (from));

	/// <summary>What the screen shows: each object shown or hidden, and a shown one's text, fill, picture, sound and place.</summary>
	static Dictionary<(string path, string kind), string> Screen ()
	{
		var shown = new Dictionary<(string, string), string> ();
		foreach (var o in Host.scene)
		{
			// Objects with the same path share keys, and the later one in scene order wins.
			var path = Path (o.transform);
			var image = o.GetComponent<Image> ();
			// The visibility entry is kept for every object, inactive or not, so Print can tell a
			// hidden object from a destroyed one.
			shown[(path, "")] = o.activeInHierarchy && image?.enabled != false && o.GetComponent<ParticleSystem> ()?.enableEmission != false ? "shown" : "hidden";
			// A hidden object records nothing else, so changes to its text or place are not
			// printed; once it is shown, its entries appear as new keys.
			if (!o.activeInHierarchy)
				continue;
			if (o.GetComponent<Text> () is Text text)
				shown[(path, "text")] = "\"" + text.text + "\"";
			if (image != null)
			{
				// At most two decimals: 0.456 gives "0.46", and a full bar gives "1", which is one
				// of the Unchanged values.
				shown[(path, "fill")] = image.fillAmount.ToString ("0.##", CultureInfo.InvariantCulture);
				shown[(path, "picture")] = image.sprite?.name ?? "";
			}
			if (o.GetComponent<Renderer> () is Renderer renderer)
				shown[(path, "material")] = renderer.sharedMaterial?.name ?? "";
			if (o.GetComponent<AudioSource> () is AudioSource sound)
				shown[(path, "sound")] = sound.isPlaying ? "playing" : "silent";
			if (o.GetComponent<Animator> () is Animator animator)
				shown[(path, "flags")] = string.Join (" ", animator.bools.Where (b => b.Value).Select (b => b.Key));
			shown[(path, "at")] = o.transform.position.ToString ();
			shown[(path, "turn")] = o.transform.eulerAngles.ToString ();
			shown[(path, "scale")] = o.transform.localScale.ToString ();
		}
		return shown;
	}

	/// <summary>
	/// Builds names such as "Canvas/ProfileDialog/Ok" from the root down.
	/// </summary>
	static string Path (Transform t) => t.parent == null ? t.name : Path (t.parent) + "/" + t.name;
}
