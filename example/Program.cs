/*
 * Runs a text console over the game: it registers the scene builders, restores PlayerPrefs
 * integers from a key=value file, starts MainMenu, then reads one command per line until input
 * ends or a line reads quit. Run splits each line into words and sends them either to Engine calls
 * (click, wait, fly) or to printers of the scene tree and the prefs. The prefs file is rewritten
 * after every line, unknown commands included, so it follows PlayerPrefs.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game console: loads MainMenu and runs the player's commands, one a line, until the input ends
/// or "quit". PlayerPrefs are kept in playerprefs.txt in the working folder.
/// </summary>
public static class Program
{
	const string PrefsFile = "playerprefs.txt";

	public static void Main ()
	{
		Scenes.Register ();
		// A line is kept only when it splits into exactly two parts on '=' and the second is an
		// integer: "a=3" sets a to 3, while "a=b" or "a=1=2" are skipped.
		if (File.Exists (PrefsFile))
			foreach (string[] pair in File.ReadAllLines (PrefsFile).Select (l => l.Split ('=')))
				if (pair.Length == 2 && int.TryParse (pair [1], out int value))
					PlayerPrefs.SetInt (pair [0], value);
		Engine.Start ("MainMenu");
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			Run (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
			File.WriteAllLines (PrefsFile, Prefs ());
		}
	}

	static string[] Prefs () => PlayerPrefs.Ints.Select (p => p.Key + "=" + p.Value).ToArray ();

	static void Run (string[] words)
	{
		if (words.Length == 0)
			return;
		string name = string.Join (" ", words.Skip (1));
		// Each word after the command becomes a float read with the invariant culture, or NaN when
		// it is not a number, so given is false if any word fails; "fly 1 2 x 4" therefore falls
		// through to the usage message.
		float[] numbers = words.Skip (1).Select (w => float.TryParse (w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray ();
		bool given = numbers.Length > 0 && !numbers.Any (float.IsNaN);
		switch (words [0]) {
		case "click":
			if (!Engine.Click (name))
				Console.WriteLine ("no active button " + name);
			break;
		// When a case's when clause fails, matching moves on to the later labels, which is how a
		// wait or fly with the wrong count of numbers reaches the usage message.
		case "wait" when given && numbers.Length == 1:
			Engine.Wait (numbers [0]);
			break;
		case "fly" when given && numbers.Length == 4:
			string stopped = Engine.Fly (new Vector3 (numbers [0], numbers [1], numbers [2]), numbers [3]);
			if (stopped != null)
				Console.WriteLine ("fly: " + stopped);
			break;
		case "wait":
		case "fly":
			Console.WriteLine ("usage: wait SECONDS, fly X Y Z SECONDS");
			break;
		case "show":
			if (name == "")
				ShowScene ();
			else
				ShowObject (name);
			break;
		case "prefs":
			foreach (string pref in Prefs ())
				Console.WriteLine (pref);
			break;
		default:
			Console.WriteLine ("unknown command " + words [0]);
			break;
		}
	}

	static void ShowScene ()
	{
		Console.WriteLine ($"scene {Engine.Scene}, timeScale {Time.timeScale}, skybox {RenderSettings.skybox?.name ?? "none"}, fog {RenderSettings.fog}");
		// Only root objects start a walk, and Show reaches the rest through children; the list is
		// snapshotted first.
		foreach (GameObject go in Engine.Objects.Where (o => o.transform.parent == null).ToList ())
			Show (go.transform, 0);
	}

	static void Show (Transform t, int depth)
	{
		GameObject go = t.gameObject;
		// An inactive object is skipped with its whole subtree, because the return comes before
		// its children are visited.
		if (!go.activeSelf)
			return;
		string line = new string (' ', 2 * depth) + go.name;
		if (go.GetComponent<Text> () is Text text)
			line += " text \"" + text.text + "\"";
		if (go.GetComponent<Image> ()?.sprite is Sprite sprite)
			line += " sprite " + sprite.name;
		if (go.GetComponent<Renderer> () is Renderer renderer)
			line += " textures " + string.Join (", ", renderer.materials.Select (m => m.name + "=" + (m.mainTexture?.name ?? "none")));
		if (go.GetComponent<Animation> ()?.playing is string clip)
			line += " playing " + clip;
		if (go.GetComponent<Animator> () is Animator animator)
			line += animator.enabled ? $" animator {animator.clipTime:0.0}/{animator.length:0}s" : " animator off";
		Console.WriteLine (line);
		foreach (Transform child in t.children)
			Show (child, depth + 1);
	}

	static void ShowObject (string name)
	{
		GameObject go = Engine.Find (name);
		if (go == null) {
			Console.WriteLine ("no object " + name);
			return;
		}
		Transform t = go.transform;
		Console.WriteLine ($"{go.name}: position {t.position}, angles {t.eulerAngles}, tag {go.tag}, {(go.activeInHierarchy ? "active" : "inactive")}, components {string.Join (", ", go.components.Select (c => c.GetType ().Name))}");
	}
}
