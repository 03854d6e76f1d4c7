/*
 * Drives the main menu through the GameTest helpers. Each test seeds PlayerPrefs or static SDK
 * flags, builds the menu with Menu(), and feeds Do() scripted clicks, key presses and waits. It
 * then checks named objects with Find, label text with Text, the captured console output and
 * Engine.QuitRequested. The exit popup test adds a static onClose handler and removes it in
 * finally, so later tests do not keep counting through it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void StartUp_HidesCupOffIPhone_OpensConfirmPanelOnceAfterALevel()
	{
		PlayerPrefs.SetInt("fl1", 1);
		Menu();
		Assert.Null(Find("B_cup"));
		Assert.NotNull(Find("ConfirmPanel"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		// A second Menu() call must not reopen ConfirmPanel, so the panel opens once, not on every
		// start.
		Menu();
		Assert.Null(Find("ConfirmPanel"));
	}

	[Fact]
	public void Escape_QuitsOnlyWithNoPanelOpen()
	{
		PlayerPrefs.SetInt("fl1", 1);
		Menu();
		// Escape is ignored while ConfirmPanel is open. After b_ok closes the panel, the same key
		// quits.
		Do("key Escape");
		Assert.False(Engine.QuitRequested);
		Do("click b_ok", "key Escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void LevelSelect_HidesLocksUpToStoredLevel_ShowsRecords()
	{
		PlayerPrefs.SetInt("level", 3);
		PlayerPrefs.SetInt("rec_2", 120);
		Menu();
		// With level 3 stored, lock3 is gone and lock4 remains, so locks are hidden up to and
		// including the stored level.
		Assert.Null(Find("lock3"));
		Assert.NotNull(Find("lock4"));
		Assert.Equal("120", Text("score_2"));
		Assert.NotNull(Find("b_bg_f"));
		// Clicking a still-locked level leaves the level list on screen.
		Do("click level4");
		Assert.NotNull(Find("levels"));
	}

	[Theory]
	[InlineData(10, false)]
	[InlineData(1, true)]
	public void LevelSelect_PastLevel9OrUnlocked_OpensEveryLevel(int level, bool unlock)
	{
		PlayerPrefs.SetInt("level", level);
		AMConfigsParser.AMBuildParamsInside.unlock = unlock;
		Menu();
		// Range(2, 8) yields 2 through 9, so lock2 to lock9 must all be absent in both data rows.
		Assert.DoesNotContain(Enumerable.Range(2, 8), i => Find("lock" + i) != null);
		Assert.Null(Find("b_bg_f"));
		Do("click level10");
		Assert.NotNull(Find("GameLevel"));
	}

	[Fact]
	public void LevelButton_StoresTheLevelAndLoadsGame()
	{
		PlayerPrefs.SetInt("level", 2);
		Menu();
		Do("click level2");
		Assert.Equal(2, PlayerPrefs.GetInt("current_level"));
		Assert.Equal("120", Text("score"));
	}

	[Fact]
	public void NewGame_ClearsRecordsAndRelocks()
	{
		PlayerPrefs.SetInt("level", 10);
		PlayerPrefs.SetInt("rec_5", 99);
		Menu();
		Do("click b_new_game");
		Assert.Equal(0, PlayerPrefs.GetInt("rec_5"));
		Assert.Equal("0", Text("score_5"));
		Assert.NotNull(Find("lock2"));
		Assert.NotNull(Find("b_bg_f"));
		Assert.NotNull(Find("ConfirmPanel"));
	}

	[Fact]
	public void Leaderboard_OnIPhone_ShowsTheBoardAndReportsBest()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("best", 300);
		Menu();
		Do("click B_cup");
		Assert.Contains("Game Center leaderboard", console.ToString());
		Assert.Contains("Game Center: score 300 reported", console.ToString());
	}

	[Fact]
	public void ExitPopup_NoAndEscapeClose_YesQuits()
	{
		int closed = 0;
		// Counts onClose calls: No and Escape should each raise it once, giving 2.
		ExitPopup.EmptyDelegate onClose = () => closed++;
		ExitPopup.onClose += onClose;
		try
		{
			Menu();
			Do("click b_exit", "click No");
			Assert.Null(Find("ExitPopup"));
			Assert.NotNull(Find("PauseObj"));
			Assert.False(Engine.QuitRequested);
			Do("click b_exit", "key Escape");
			Assert.Null(Find("ExitPopup"));
			Assert.Equal(2, closed);
			// Splitting on the phrase gives one more piece than it has matches, so Length - 1
			// counts the logged interstitials.
			Assert.Equal(2, console.ToString().Split("exit interstitial").Length - 1);
			Menu();
			Do("click b_exit", "click accept", "click Yes");
			Assert.True(Engine.QuitRequested);
			// The first accept-then-Yes quits without logging a new interstitial, so the count
			// stays at 2.
			Assert.Equal(2, console.ToString().Split("exit interstitial").Length - 1);
			// Reset so the next assertion proves that a fresh quit request was made.
			Engine.QuitRequested = false;
			Do("click accept", "click Yes");
			Assert.True(Engine.QuitRequested);
			// The second accept-then-Yes quits again, and this time it logs a third interstitial.
			Assert.Equal(3, console.ToString().Split("exit interstitial").Length - 1);
		}
		finally { ExitPopup.onClose -= onClose; }
	}

	[Fact]
	public void ExitButton_HiddenWhenTheSdkRefusesThePopup()
	{
		AMEvents.AMEvents.showExitPopup = false;
		Menu();
		Assert.Null(Find("b_exit"));
	}

	[Fact]
	public void StartPopup_ShowsEachStatusThenHides()
	{
		Menu();
		Assert.Equal("Load textures", Text("label"));
		// Waits of 2, 2.5 and 1 step through the status texts, then the popup closes.
		Do("wait 2");
		Assert.Equal("Building scenes", Text("label"));
		Do("wait 2.5");
		Assert.Equal("Success update!", Text("label"));
		Assert.Null(Find("Loading"));
		Do("wait 1");
		Assert.Null(Find("StartPopup"));
	}

	[Fact]
	public void StartPopup_HiddenAtOnceWhenTheSdkSaysSo()
	{
		AMEvents.AMEvents.showStartPopup = false;
		Menu();
		Assert.Null(Find("StartPopup"));
	}

	[Fact]
	public void BannerClick_TurnsPauseOn()
	{
		Menu();
		Assert.Null(Find("PauseObj"));
		Do("click banner");
		Assert.NotNull(Find("PauseObj"));
		// Still on after the handler's object is turned off and on again.
		Find("PauseObj").SetActive(false);
		GameObject handler = Find("AdHandler");
		handler.SetActive(false);
		handler.SetActive(true);
		Do("click banner");
		Assert.NotNull(Find("PauseObj"));
	}

	[Fact]
	public void OptionsBack_EscapeClosesOptionsAndResumesTime()
	{
		Menu();
		Do("click b_options");
		// Forced to 0 so the assertion below can show that Escape restores it to 1.
		Time.timeScale = 0;
		Do("key Escape");
		Assert.Null(Find("options"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(Engine.QuitRequested);
	}
}
