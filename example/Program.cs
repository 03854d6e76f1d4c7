using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: registers the scenes, loads "Menu", and plays the commands read from standard
/// input, one a line. Options: --platform NAME (a RuntimePlatform, as IPhonePlayer) and
/// --prefs FILE (where the progress is kept between runs, pancakes.prefs by default).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string prefs = "pancakes.prefs";
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
			if (args[i] == "--prefs") prefs = args[i + 1];
		}
		PlayerPrefs.Open(prefs);
		Scenes.Register();
		Engine.LoadLevel("Menu");
		Engine.Frame();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Command(line);
		}
		PlayerPrefs.Save();
	}

	/// <summary>click NAME, key Escape, wait SECONDS, show or quit.</summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		KeyCode key;
		float seconds;
		if (words[0] == "click") Click(arg);
		else if (words[0] == "key" && Enum.TryParse(arg, out key)) { Engine.PressKey(key); Engine.Frame(); }
		else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) Engine.Run(seconds);
		else if (words[0] == "show") Show();
		else if (words[0] == "quit") Application.Quit();
		else if (words[0] != "") Console.WriteLine("Commands: click NAME, key Escape, wait SECONDS, show, quit");
	}

	/// <summary>A click on an active object's Button, or on a Toggle, as the player's pointer gives it.</summary>
	static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		GameObject cover;
		if (go == null) Console.WriteLine("No active object " + name);
		else if (Scenes.Covers.TryGetValue(go, out cover) && cover.activeInHierarchy) Console.WriteLine(name + " is covered by " + cover.name);
		else if (go.GetComponent<Button>() != null) Engine.Safely(go.GetComponent<Button>().onClick.Invoke);
		else if (go.GetComponent<Toggle>() != null) go.GetComponent<Toggle>().isOn = !go.GetComponent<Toggle>().isOn;
		else Console.WriteLine(name + " is not a button");
		Engine.Frame();
	}

	/// <summary>The active objects, indented under their parents, with what they show.</summary>
	static void Show()
	{
		foreach (GameObject go in Engine.All().Where(g => g.activeInHierarchy))
		{
			string line = go.name;
			for (Transform t = go.transform.parent; t != null; t = t.parent) line = "  " + line;
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Toggle toggle = go.GetComponent<Toggle>();
			if (text != null) line += " \"" + text.text + "\"";
			if (image != null && !image.enabled) line += " (off)";
			else if (image != null && image.overrideSprite != null) line += " [" + image.overrideSprite.name + "]";
			if (image != null && image.fillAmount < 1) line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
			if (toggle != null) line += toggle.isOn ? " [x]" : " [ ]";
			if (go.GetComponent<Button>() != null) line += " (button)";
			Console.WriteLine(line);
		}
	}
}
