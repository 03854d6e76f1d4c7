using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the start's own scenes with the start's commands, and fails a test in which a script
/// threw (Unity would only have logged it).
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly StringWriter console = new StringWriter();
	readonly int errors = Engine.Errors;
	// The ingredients of pancake types 1 to 12, as Create matches them.
	static readonly int[][] recipes = { null, new[] { 1, 14 }, new[] { 1, 3, 9 }, new[] { 1, 4, 13 }, new[] { 1, 9, 10 }, new[] { 1, 9, 11 },
		new[] { 1, 2, 4, 13 }, new[] { 1, 7, 15 }, new[] { 1, 5, 14 }, new[] { 1, 12 }, new[] { 1, 6, 14 }, new[] { 1, 8, 15 }, new[] { 1, 12, 13 } };

	protected GameTest()
	{
		Console.SetOut(console);
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Time.timeScale = 1;
		Engine.QuitRequested = false;
		AMEvents.AMEvents.showStartPopup = AMEvents.AMEvents.showExitPopup = true;
		AMConfigsParser.AMBuildParamsInside.unlock = false;
		Scenes.Register();
	}

	public void Dispose() { Assert.Equal(errors, Engine.Errors); }

	protected static void Menu()
	{
		Engine.LoadLevel("Menu");
		Engine.Frame();
	}

	/// <summary>From the menu, with that level open, into the level.</summary>
	protected static void Play(int level)
	{
		PlayerPrefs.SetInt("level", level);
		Menu();
		Do("click level" + level);
	}

	protected static void Do(params string[] commands) { foreach (string c in commands) Program.Command(c); }
	protected static GameObject Find(string name) { return GameObject.Find(name); }
	protected static string Text(string name) { return Find(name).GetComponent<Text>().text; }
	protected static string Sprite(string name) { return Find(name).GetComponent<Image>().overrideSprite.name; }

	/// <summary>A slot field of allPotrebitelControl, as "tovar2".</summary>
	protected static int Slot(string field) { return (int)typeof(allPotrebitelControl).GetField(field).GetValue(Find("allPotrebitelControl").GetComponent<allPotrebitelControl>()); }
	protected static void SetSlot(string field, int value) { typeof(allPotrebitelControl).GetField(field).SetValue(Find("allPotrebitelControl").GetComponent<allPotrebitelControl>(), value); }

	/// <summary>Puts that pancake's ingredients on the plate and makes it.</summary>
	protected static void Make(int type)
	{
		foreach (int i in recipes[type]) Do("click add" + i);
		Do("click b_create");
	}

	/// <summary>Lets the level's time run out.</summary>
	protected static void TimeOut()
	{
		Find("GameLevel").GetComponent<GameLevel>().myTime = 0.01;
		Do("wait 0.1");
	}
}
