// The start: a console program that does the engine's part. It builds the two scenes from the
// game's scripts, runs the frames, turns typed commands into clicks, contacts and key presses, and
// prints what the screen would show.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Setup();
		Console.WriteLine("Commands: click OBJECT METHOD [ARG], wait SECONDS, touch OBJECT OTHER, move OBJECT X Y Z, key NAME, pause, resume, show");
		for (string line; (line = Console.ReadLine()) != null;)
			if (!Do(line)) break;
	}

	/// <summary>Registers the scenes, loads the main menu and runs its first frame.</summary>
	public static void Setup()
	{
		Host.AddScene("MainMenuScene", 0, Scenes.MainMenu);
		Host.AddScene("GamePlayScene", 1, Scenes.GamePlay);
		Host.AddScene("MainMenu", 0, Scenes.MainMenu);
		Host.AddScene("MissionSelection", 0, Scenes.MainMenu);
		Host.AddScene("PlayScene", 1, Scenes.GamePlay);
		Host.Start("MainMenuScene");
		Host.Frame();
	}

	/// <summary>Runs one command, after the pending Starts; false once the game has quit.</summary>
	public static bool Do(string line)
	{
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return true;
		Console.WriteLine("> " + line);
		try
		{
			if (w[0] != "show") Host.StartPending();
			switch (w[0])
			{
				case "click" when w.Length >= 3: Click(Find(w[1]), w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
				case "wait" when w.Length == 2:
					for (int n = (int)Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / Host.Step); n > 0 && !Host.QuitRequested; n--) Host.Frame();
					break;
				case "touch" when w.Length == 3: Host.Touch(Find(w[1]), Find(w[2])); break;
				case "move" when w.Length == 5:
					Find(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
					break;
				case "key" when w.Length == 2: Host.Press(Enum.Parse<KeyCode>(w[1], true)); break;
				case "pause": Host.Pause(true); break;
				case "resume": Host.Pause(false); break;
				case "show": Show(); return true;
				default: Console.WriteLine("Unknown command: " + line); return true;
			}
			if (w[0] != "wait") Host.Frame();
		}
		catch (ArgumentException e) { Console.WriteLine(e.Message); }
		catch (FormatException e) { Console.WriteLine(e.Message); }
		if (Host.QuitRequested) Console.WriteLine("The game quit.");
		return !Host.QuitRequested;
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>The object of that name, with or without "(Clone)", active ones first.</summary>
	public static GameObject Find(string name) =>
		Host.Objects().Where(g => g.name == name || g.name == name + "(Clone)").OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault()
		?? throw new ArgumentException("No object named " + name);

	/// <summary>What a button does: calls that public method on the object's scripts, or SetActive on the object.</summary>
	static void Click(GameObject go, string method, string arg)
	{
		if (method == "SetActive") { go.SetActive(bool.Parse(arg)); return; }
		bool found = false;
		foreach (var mb in go.GetComponents<MonoBehaviour>())
		{
			var m = mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			found = true;
			Host.Run(mb, method, arg == null ? new object[0] : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) }, out _);
		}
		if (!found) Console.WriteLine(go.name + " has no method " + method + (arg == null ? "()" : "(ARG)"));
	}

	/// <summary>Prints the active objects as a tree with each text, button state, fill and sprite, bar size and playing clip.</summary>
	public static void Show()
	{
		foreach (var g in Host.Objects().Where(g => g.transform.parent == null && g.activeSelf)) Show(g, "");
	}

	static void Show(GameObject g, string indent)
	{
		var parts = g.GetComponents<Component>().Select(c => c switch
		{
			Text t => "\"" + t.text.Replace("\n", "\\n") + "\"",
			Button b => b.interactable ? "[button]" : "[button, disabled]",
			Image i => "fill " + i.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + ((i.overrideSprite ?? i.sprite) is Sprite p ? " sprite " + p.name : ""),
			AudioSource a when a.isPlaying => "playing " + a.clip.name,
			Scrollbar s => "bar " + s.size.ToString("0.##", CultureInfo.InvariantCulture),
			_ => null,
		}).Where(p => p != null);
		Console.WriteLine(indent + g.name + (parts.Any() ? ": " + string.Join(" ", parts) : ""));
		foreach (Transform c in g.transform) if (c.gameObject.activeSelf) Show(c.gameObject, indent + "  ");
	}
}
