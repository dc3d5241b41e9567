/*
 * Drives the game from a console in place of a player. Start registers the three scene builders,
 * loads the splash scene and steps frames until the menus are active, capped at 600 steps. Main
 * then feeds each input line to Execute until input ends or quit arrives. Execute routes taps
 * through reflection to a public method on a named active object and prints state through Show and
 * ShowObject. Keys pressed with key stay held only until the next wait finishes; heldKeys carries
 * that state between commands.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The console start: plays the engine's part. Registers the scenes, runs the frames at the fixed
// step and takes typed commands from standard input, one a line.
public static class Host
{
	static readonly CultureInfo inv = CultureInfo.InvariantCulture;
	static readonly List<KeyCode> heldKeys = new List<KeyCode>();

	public static void Main(string[] args)
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Execute(line, Console.Out)) { }
	}

	public static void Start()
	{
		Engine.Reset();
		heldKeys.Clear();
		Engine.RegisterScene(GameConstants.SceneName.Splash, SplashScene.Build);
		Engine.RegisterScene(GameConstants.SceneName.Menus, MenusScene.Build);
		Engine.RegisterScene(GameConstants.SceneName.Gameplay, GameplayScene.Build);
		SceneManager.LoadScene(GameConstants.SceneName.Splash);
		// Stops after 600 steps even if Menus never becomes active, so a stuck splash cannot hang
		// startup.
		for (int i = 0; i < 600 && SceneManager.GetActiveScene().name != GameConstants.SceneName.Menus; i++)
			Engine.Step();
	}

	// Runs one command; false on quit.
	public static bool Execute(string line, TextWriter output)
	{
		// A null separator splits on any whitespace and empty entries are dropped, so a blank line
		// does nothing.
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		try
		{
			switch (w[0])
			{
				case "quit": return false;
				// The when guards send a wrong word count to the default branch, which prints the
				// usage text.
				case "tap" when w.Length == 3 || w.Length == 4: Tap(w[1], w[2], w.Length == 4 ? w[3] : null, output); break;
				case "key" when w.Length == 2:
					// Key names are matched case-insensitively.
					if (!Enum.TryParse(w[1], true, out KeyCode key)) { output.WriteLine("unknown key: " + w[1]); break; }
					Input.SetKey(key, true);
					heldKeys.Add(key);
					output.WriteLine("key " + key + " held through the next wait");
					break;
				case "mouse" when w.Length == 4 && (w[3] == "down" || w[3] == "up"):
					// Coordinates parse with the invariant culture, so the decimal separator is a
					// dot.
					Input.SetMouse(new Vector3(float.Parse(w[1], inv), float.Parse(w[2], inv), 0), w[3] == "down");
					output.WriteLine("mouse " + w[1] + " " + w[2] + " " + w[3]);
					break;
				case "wait" when w.Length == 2:
					float seconds = float.Parse(w[1], inv);
					// The finally block releases held keys even if the run throws, so no key stays
					// down into later commands.
					try { Engine.Run(seconds); }
					finally
					{
						foreach (KeyCode k in heldKeys) Input.SetKey(k, false);
						heldKeys.Clear();
					}
					output.WriteLine("time " + Time.time.ToString("0.00", inv) + " scene " + SceneManager.GetActiveScene().name);
					break;
				case "show" when w.Length == 1: Show(output); break;
				// show with arguments joins the remaining words with single spaces, so object
				// names may contain spaces.
				case "show": ShowObject(string.Join(" ", w.Skip(1)), output); break;
				default:
					output.WriteLine("unknown command: " + line.Trim() + " (tap <object> <method> [arg], key <KeyCode>, mouse <x> <y> down|up, wait <seconds>, show [<object>], quit)");
					break;
			}
		}
		catch (Exception e)
		{
			// Reflection wraps errors thrown by a tapped method, and unwrapping reports the
			// method's own exception. The command loop keeps going after any error.
			if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
			output.WriteLine("error: " + e.GetType().Name + ": " + e.Message);
		}
		return true;
	}

	static void Tap(string objectName, string method, string arg, TextWriter output)
	{
		// Takes the first active match by name or full path, in the engine's object order. A path
		// such as MainMenu/GunsMenu/BackButton picks out one of several objects with the same
		// name.
		GameObject go = Engine.SceneObjects.FirstOrDefault(g => g && g.activeInHierarchy && (g.name == objectName || PathOf(g) == objectName));
		if (go == null) { output.WriteLine("unknown object: " + objectName + " (no active object of that name)"); return; }
		foreach (Component c in go.GetComponents<Component>())
		{
			// Among methods with the right parameter count, OrderBy puts false keys first. For arg
			// true, a bool parameter sorts ahead of a string one; for arg 3, a non-bool parameter
			// does. With no arg the condition short-circuits before it reads a parameter that does
			// not exist.
			MethodInfo m = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.Where(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1))
				.OrderBy(x => arg != null && bool.TryParse(arg, out _) != (x.GetParameters()[0].ParameterType == typeof(bool))).FirstOrDefault();
			if (m == null) continue;
			object[] args = arg == null ? new object[0] : new[] { Parse(arg, m.GetParameters()[0].ParameterType) };
			m.Invoke(c, args);
			output.WriteLine("tapped " + objectName + " " + c.GetType().Name + "." + method + (arg == null ? "()" : "(" + arg + ")"));
			return;
		}
		// Reached only when no component has a matching public method.
		output.WriteLine("unknown method: " + objectName + " has no component with a public " + method + (arg == null ? "()" : "(arg)"));
	}

	static object Parse(string arg, Type type)
	{
		// Enum values parse case-insensitively; every other type goes through ChangeType with the
		// invariant culture.
		if (type.IsEnum) return Enum.Parse(type, arg, true);
		return Convert.ChangeType(arg, type, inv);
	}

	static void Show(TextWriter output)
	{
		output.WriteLine("scene " + SceneManager.GetActiveScene().name + " time " + Time.time.ToString("0.00", inv));
		// ToList takes a snapshot of the objects before printing; here only enabled Text and
		// GUIText components count.
		foreach (GameObject go in Engine.SceneObjects.Where(g => g && g.activeInHierarchy).ToList())
			foreach (string t in Texts(go, true))
				output.WriteLine(t);
		foreach (string label in GUI.Labels)
			output.WriteLine("GUI: " + label);
		foreach (GameObject go in Engine.SceneObjects.Where(g => g && g.activeInHierarchy).ToList())
		{
			TroopController troop = go.GetComponent<TroopController>();
			if (troop == null) continue;
			// Health prints as "-" when the unit has no info.
			output.WriteLine("unit " + go.name + " [" + go.tag + "] pos " + V(go.transform.position) + " health " +
				(troop.info == null ? "-" : troop.info.current_health.ToString("0.#", inv)));
		}
	}

	static void ShowObject(string objectName, TextWriter output)
	{
		List<GameObject> all = Engine.SceneObjects.Where(g => g && (g.name == objectName || PathOf(g) == objectName)).ToList();
		// Inactive objects can be shown too, but an active match is preferred.
		GameObject go = all.FirstOrDefault(g => g.activeInHierarchy) ?? all.FirstOrDefault();
		if (go == null) { output.WriteLine("unknown object: " + objectName); return; }
		Transform t = go.transform;
		// activeSelf true with activeInHierarchy false means an ancestor is switched off.
		output.WriteLine(PathOf(go) + " [" + go.tag + "] " + (go.activeInHierarchy ? "active" : go.activeSelf ? "inactive (parent inactive)" : "inactive"));
		output.WriteLine("  position " + V(t.position) + " rotation " + V(t.eulerAngles) + " scale " + V(t.localScale));
		foreach (Animator a in go.GetComponents<Animator>())
			output.WriteLine("  animator " + (a.ParameterValues.Count == 0 ? "(no parameters set)" : string.Join(" ", a.ParameterValues.Select(p => p.Key + "=" + Convert.ToString(p.Value, inv)))));
		foreach (RawImage r in go.GetComponents<RawImage>())
			output.WriteLine("  texture " + (r.texture ? r.texture.name : "none"));
		foreach (Image i in go.GetComponents<Image>())
			output.WriteLine("  image " + (i.sprite ? i.sprite.name : "-") + " color (" + F(i.color.r) + ", " + F(i.color.g) + ", " + F(i.color.b) + ", " + F(i.color.a) + ") fill " + F(i.fillAmount) + (i.enabled ? "" : " (hidden)"));
		foreach (Slider s in go.GetComponents<Slider>())
			output.WriteLine("  slider " + F(s.value) + " of " + F(s.maxValue));
		// Includes the object itself and its inactive descendants, and marks each hidden line.
		foreach (Transform child in go.GetComponentsInChildren<Transform>(true))
			foreach (string text in Texts(child.gameObject, false))
				output.WriteLine("  " + text + (child.gameObject.activeInHierarchy ? "" : " (hidden)"));
	}

	// The object's UI Text, TextMesh and GUIText lines as "<object path>: <text>".
	static IEnumerable<string> Texts(GameObject go, bool enabledOnly)
	{
		var texts = new List<string>();
		texts.AddRange(go.GetComponents<Text>().Where(x => !enabledOnly || x.enabled).Select(x => x.text));
		texts.AddRange(go.GetComponents<TextMesh>().Select(x => x.text));
		texts.AddRange(go.GetComponents<GUIText>().Where(x => !enabledOnly || x.enabled).Select(x => x.text));
		// Empty texts are skipped and line breaks become " / ", so each text stays on one output
		// line.
		return texts.Where(s => !string.IsNullOrEmpty(s)).Select(s => PathOf(go) + ": " + s.Replace("\n", " / "));
	}

	static string PathOf(GameObject go)
	{
		string path = go.name;
		// Builds the path from the root down, for example MainMenu/MainMenuPanel/PlayButton.
		for (Transform p = go.transform.parent; p != null; p = p.parent) path = p.name + "/" + path;
		return path;
	}

	static string V(Vector3 v)
	{
		return "(" + F(v.x) + ", " + F(v.y) + ", " + F(v.z) + ")";
	}

	static string F(float f)
	{
		// Values under 0.005 in magnitude print as 0, which avoids "-0"; other values keep up to
		// two decimals, so 1.234 gives 1.23.
		return (Mathf.Abs(f) < 0.005f ? 0f : f).ToString("0.##", inv);
	}
}
