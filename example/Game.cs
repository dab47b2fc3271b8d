/*
 * Turns each typed command line into simulated input for the game and then advances frames. Run
 * splits the line into a verb and its arguments, and acts on the current scene through
 * GameObject.Find, Engine.Send, Input or a field's text. It then runs frames until any pending
 * level load has settled. Start must run once before Run, because it gives Engine the build list
 * and the scene builder. Show and Write print the active object tree and the saved prefs.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's commands: each typed line becomes a tap, swipe, key or time, then one frame runs.
/// The program and the tests both drive the game through Run.
/// </summary>
public static class Game
{
	/// <summary>
	/// Set by quit, or whenever Application.quitRequested holds after the frames a command runs;
	/// the host loop stops once it is true.
	/// </summary>
	public static bool Over;

	// Clears all state and opens SCENE, then runs its first frame.
	public static void Start(string scene)
	{
		// Both must be set before Open, because Load looks the scene up in levels and builds it
		// through builder.
		Engine.levels = Scenes.Levels;
		Engine.builder = Scenes.Build;
		Engine.Reset();
		Over = false;
		Engine.Open(scene);
		Engine.Frame();
	}

	public static string Run(string line)
	{
		// Splits into at most two parts, so rest keeps its inner spaces: "click Button Stage"
		// looks for an object named "Button Stage".
		string[] w = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return "";
		string rest = w.Length > 1 ? w[1] : "";
		string[] a = rest.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string answer = "";
		try
		{
			switch (w[0])
			{
				case "click":
					GameObject go = GameObject.Find(rest);
					// Early returns like this one run no frame at all.
					if (go == null || go.GetComponent<Button>() == null) return "no active button: " + rest;
					go.GetComponent<Button>().onClick.Invoke();
					break;
				case "send":
					if (a.Length < 2) return "usage: send OBJECT METHOD [ARG]";
					go = GameObject.Find(a[0]);
					if (go == null) return "no active object: " + a[0];
					// A third word is passed as a string, which Engine.Call converts to the
					// receiving method's parameter type.
					if (!Engine.Send(go, a[1], a.Length > 2 ? a[2] : null)) answer = "no receiver: " + a[1];
					break;
				case "hit":
					if (a.Length < 2) return "usage: hit OBJECT OTHER";
					go = GameObject.Find(a[0]);
					GameObject other = GameObject.Find(a[1]);
					if (go == null || other == null) return "no active object: " + (go == null ? a[0] : a[1]);
					// Passes null when OTHER has no Collider2D.
					Engine.Send(go, "OnTriggerEnter2D", other.GetComponent<Collider2D>());
					break;
				case "swipe":
					float dx, dy;
					if (a.Length < 2 || !float.TryParse(a[0], NumberStyles.Float, CultureInfo.InvariantCulture, out dx)
						|| !float.TryParse(a[1], NumberStyles.Float, CultureInfo.InvariantCulture, out dy))
						return "usage: swipe DX DY";
					// The swipe starts at the centre of the 1080x1920 stub screen, and its Began
					// frame runs here. The Ended touch is read by the frame run after the switch,
					// so "swipe -300 0" ends at (240, 960).
					Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(540f, 960f) } };
					Engine.Frame();
					Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(540f + dx, 960f + dy) } };
					break;
				case "key":
					KeyCode key;
					if (!Enum.TryParse(rest, true, out key)) return "unknown key: " + rest;
					// Frame clears held keys, so a key counts as held for exactly one frame.
					Input.held.Add(key);
					break;
				case "type":
					// Picks the first active object, in creation order, that has an InputField.
					InputField field = Engine.objects.Where(g => g.activeInHierarchy)
						.Select(g => g.GetComponent<InputField>()).FirstOrDefault(f => f != null);
					if (field == null) return "no active input field";
					field.text = rest;
					break;
				case "pause":
				case "resume":
					foreach (GameObject g in Engine.objects.ToArray())
						if (g.activeInHierarchy) Engine.Send(g, "OnApplicationPause", w[0] == "pause");
					break;
				case "wait":
					float seconds;
					if (!float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) return "usage: wait SECONDS";
					// Runs seconds times 60 frames, rounded, and stops early on quit: "wait 0.5"
					// runs 30 frames. It then returns without the trailing frame below.
					for (int i = 0; i < Math.Round(seconds * 60f) && !Application.quitRequested; i++) Engine.Frame();
					Over = Application.quitRequested;
					return "";
				case "show":
					answer = Show();
					break;
				case "quit":
					Over = true;
					return "";
				default:
					return "unknown command: " + w[0];
			}
		}
		catch (Exception e)
		{
			// A thrown command is only logged; the frame below still runs.
			Console.Error.WriteLine(e);
		}
		// A load also runs the new scene's first frame.
		do Engine.Frame(); while (Application.isLoadingLevel && !Application.quitRequested);
		Over = Application.quitRequested;
		return answer;
	}

	// The scene's name and index, each active object with its position and components, then the
	// saved prefs.
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevelName + " (" + Application.loadedLevel + ")");
		foreach (GameObject go in Engine.objects.ToArray())
			if (go.transform.parent == null) Write(sb, go, "");
		sb.Append("PlayerPrefs:");
		foreach (var p in PlayerPrefs.All) sb.Append(" " + p.Key + "=" + Engine.Format(p.Value));
		return sb.ToString();
	}

	static void Write(StringBuilder sb, GameObject go, string indent)
	{
		// An inactive object is skipped together with all of its children.
		if (!go.activeInHierarchy) return;
		Transform t = go.transform;
		sb.Append(indent + go.name + " " + t.position);
		Quaternion r = t.rotation;
		// Rotation and scale are printed only when they differ from identity and one.
		if (r.x != 0 || r.y != 0 || r.z != 0 || r.w != 1) sb.Append(" rot" + r);
		if (t.localScale != Vector3.one) sb.Append(" scale" + t.localScale);
		if (go.tag != "Untagged") sb.Append(" #" + go.tag);
		foreach (Component c in go.GetComponents<Component>()) sb.Append(" " + c);
		sb.AppendLine();
		for (int i = 0; i < t.childCount; i++) Write(sb, t.GetChild(i).gameObject, indent + "  ");
	}
}
