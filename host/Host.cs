using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays Unity's part: registers the scenes and prefabs, loads "Splash", then reads one command a
/// line (wait SECONDS, tap BUTTON, type INPUT TEXT, toggle TOGGLE, flick X1 Y1 X2 Y2, scene NAME,
/// show, quit) and runs the frames.
/// </summary>
public static class Host
{
	public static void Main()
	{
		Start();
		string line;
		while (!Runtime.quit && (line = Console.ReadLine()) != null) Command(line);
		if (!Runtime.quit) Application.Quit();
	}

	public static void Start()
	{
		Scenes.Register();
		Application.LoadLevel("Splash");
		Runtime.Frame();
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string rest = string.Join(" ", words.Skip(2));
		switch (words[0])
		{
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / Runtime.Step); i > 0 && !Runtime.quit; i--) Runtime.Frame();
				break;
			case "tap":
				Button button = Find<Button>(words[1]);
				if (button != null && button.interactable) InFrame(button.onClick.Invoke);
				else Console.WriteLine("no button " + words[1]);
				break;
			case "type":
				Find<InputField>(words[1]).text = rest;
				break;
			case "toggle":
				Toggle toggle = Find<Toggle>(words[1]);
				InFrame(() => toggle.isOn = !toggle.isOn);
				break;
			case "flick":
				Flick(words.Skip(1).Select(Number).ToArray());
				break;
			case "scene":
				Application.LoadLevel(words[1]);
				Runtime.Frame();
				break;
			case "show":
				Show();
				break;
			case "quit":
				Application.Quit();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	/// <summary>Runs a player's action inside the next frame, as Unity's event system does.</summary>
	static void InFrame(Action action)
	{
		Runtime.Later(action);
		Runtime.Frame();
	}

	/// <summary>The widget on the active object of that name; NAME#k is the k-th of that name.</summary>
	static T Find<T>(string name) where T : Behaviour
	{
		string[] parts = name.Split('#');
		int k = parts.Length > 1 ? int.Parse(parts[1]) : 1;
		return Runtime.Objects.Where(o => o.name == parts[0]).Select(o => o.GetComponent<T>()).Where(c => c != null && c.enabled).Skip(k - 1).FirstOrDefault();
	}

	/// <summary>A swipe in world units: Began at the first point, Moved over five frames, then Ended.</summary>
	static void Flick(float[] p)
	{
		const int steps = 5;
		for (int i = 0; i <= steps + 1; i++)
		{
			float t = Math.Min(i, steps) / (float)steps;
			Vector3 world = new Vector3(p[0] + (p[2] - p[0]) * t, p[1] + (p[3] - p[1]) * t, 0);
			TouchPhase phase = i == 0 ? TouchPhase.Began : i <= steps ? TouchPhase.Moved : TouchPhase.Ended;
			Input.SetTouch(phase, Camera.main.WorldToScreenPoint(world));
			Runtime.Frame();
		}
		Input.ClearTouch();
	}

	/// <summary>
	/// The screen as text: texts, buttons (a repeated name gets #2, #3...), toggles, pictures, stars,
	/// scrolled lists, moving pieces and the audio.
	/// </summary>
	static void Show()
	{
		Console.WriteLine("scene: " + Runtime.scene);
		var seen = new System.Collections.Generic.Dictionary<string, int>();
		foreach (GameObject o in Runtime.Objects.ToList())
		{
			foreach (Component c in o.GetComponents<Component>())
			{
				if (c is Text t && t.enabled) Console.WriteLine("text " + o.name + ": " + t.text.Replace("\n", "\\n"));
				else if (c is Toggle g) Console.WriteLine("toggle " + o.name + ": " + (g.isOn ? "on" : "off"));
				else if (c is Button b && b.enabled && b.interactable) Console.WriteLine("button " + Numbered(seen, o.name));
				else if (c is Image i && i.sprite != null && o.name != "Star" && o.GetComponent<Button>() == null) Console.WriteLine("image " + o.name + ": " + i.sprite.name);
				else if (c is StarsController s) Console.WriteLine("stars " + o.name + ": " + s.stars.Count(star => star.sprite == s.spriteOn));
				else if (c is RectTransform r && r.anchoredPosition.x != 0) Console.WriteLine("scroll " + o.name + ": " + r.anchoredPosition.x);
				else if (c is Rigidbody2D) Console.WriteLine("piece " + o.name + " " + (Vector2)o.transform.position + " " + o.GetComponent<SpriteRenderer>().sprite?.name);
				else if (c is AudioSource a && a.clip != null)
					Console.WriteLine("audio " + o.name + ": " + a.clip.name + (a.isPlaying ? " playing" : " stopped") + (a.mute ? " muted" : ""));
			}
		}
	}

	static string Numbered(System.Collections.Generic.Dictionary<string, int> seen, string name)
	{
		seen[name] = seen.TryGetValue(name, out int n) ? n + 1 : 1;
		return seen[name] == 1 ? name : name + "#" + seen[name];
	}
}
