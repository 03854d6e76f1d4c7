/*
 * These tests play whole levels through the start's scenes and commands and check what the player
 * would see: texts, sprites, which objects are active, PlayerPrefs values and the console log.
 * Each test opens a level with Play, acts through Do commands such as clicks, key presses and
 * waits, and reads state back with Find, Text, Sprite and Slot. The lane table and the
 * pancake-type table let the theories check each lane and each type of pancake. The base class
 * resets the prefs, the platform and the time scale before each test, and fails the test if a
 * script threw.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
	// Where each lane's coin drops, and what each pancake type pays.
	static readonly float[] coinX = { -1700, -1000, -1400, -2000, -2300, -700 };
	/// <summary>
	/// Index 0 is unused because pancake types run from 1 to 12; for example, type 9 pays 10.
	/// </summary>
	static readonly int[] coinValue = { 0, 5, 8, 8, 8, 6, 8, 6, 6, 10, 6, 6, 11 };
	/// <summary>
	/// Gives lanes 0 to 5, each wrapped as the single argument of one theory case.
	/// </summary>
	public static IEnumerable<object[]> Lanes() { return Enumerable.Range(0, 6).Select(i => new object[] { i }); }

	[Fact]
	public void Level_TimerEmptiesAndTheResultOpensAtTimeOut()
	{
		Play(4);
		Do("wait 80");
		// At level 4, half the timer is left after 80 seconds, and the lose panel appears only
		// once 161 seconds have passed.
		Assert.InRange(Find("timer").GetComponent<Image>().fillAmount, 0.48f, 0.51f);
		Assert.Null(Find("lose"));
		Do("wait 81");
		Assert.NotNull(Find("lose"));
	}

	[Theory]
	[InlineData(1, 3, "85")]
	[InlineData(4, 4, "130")]
	[InlineData(7, 5, "175")]
	[InlineData(9, 6, "195")]
	[InlineData(10, 6, "9999")]
	public void Level_SetsLanesAndTarget(int level, int lanes, string target)
	{
		Play(level);
		Assert.Equal(target, Text("score"));
		// Find sees only active objects, so a lane whose object is inactive counts as absent.
		Assert.Equal(lanes, Enumerable.Range(0, 6).Count(i => Find("Lane" + i) != null));
	}

	[Fact]
	public void Customers_OrderFromTheStockAndShowTheOrder()
	{
		Play(9);
		// Level 9 opens six lanes, and each order takes one unit, so a stock of 60 drops to 54.
		Assert.Equal(60 - 6, Find("CustomerManager").GetComponent<potrebControl>().potreb.Sum());
		// Resources names each placeholder after its load path, so the sprite name is "Pincake/"
		// plus the ordered type.
		for (int i = 0; i < 6; i++) Assert.Equal("Pincake/" + Slot("tovar" + i), Sprite("order" + i));
	}

	[Theory]
	[MemberData(nameof(Lanes))]
	public void Customer_PatienceStagesThenTimeOutAndANewOrder(int lane)
	{
		Play(9);
		// The waits add up to 8, 18, 33, 38 and 39 seconds, which walks the customer through each
		// patience stage, the time-out and the next order.
		Do("wait 8");
		Assert.True(Find("icon" + lane + "_1").GetComponent<Image>().enabled);
		Assert.False(Find("icon" + lane + "_2").GetComponent<Image>().enabled);
		Assert.Equal(2, Slot("priority" + lane));
		Do("wait 10");
		Assert.EndsWith("_Face2", Sprite("face" + lane));
		Assert.Equal(4, Slot("priority" + lane));
		Do("wait 15");
		Assert.True(Find("icon" + lane + "_6").GetComponent<Image>().enabled);
		Assert.EndsWith("_Face3", Sprite("face" + lane));
		Assert.Equal(7, Slot("priority" + lane));
		Do("wait 5");
		Assert.Equal("6", Text("no_happy"));
		Assert.False(Find("icon" + lane + "_1").GetComponent<Image>().enabled);
		Do("wait 1");
		Assert.Equal(1, Slot("zadacha" + lane));
		Assert.NotEqual(0, Slot("tovar" + lane));
	}

	[Fact]
	public void NoStockLeft_TheBubbleHidesAndThePotFlagIsSet()
	{
		Play(1);
		potrebControl manager = Find("CustomerManager").GetComponent<potrebControl>();
		// Emptying every stock entry means the customer who is served next has nothing left to
		// order.
		for (int i = 0; i < manager.potreb.Count; i++) manager.potreb[i] = 0;
		Make(Slot("tovar0"));
		Do("wait 3");
		Assert.Equal("1", Text("happy"));
		Assert.Null(Find("doom0"));
		Assert.NotNull(Find("doom1"));
		Assert.Equal(1, manager.pot0);
	}

	[Fact]
	public void Ingredients_GoOnThePlateWhileInStock_BoughtWhenTheCoinsReachThePrice()
	{
		Play(1);
		IngridientControls controls = Find("IngrigientControls").GetComponent<IngridientControls>();
		Do("click add2");
		Assert.Equal("9", Text("Text2"));
		Assert.Equal("Ingridients/2", Sprite("ing0"));
		// One pancake on the plate moves one unit of ingredient 2 from stock (10 down to 9) into
		// the i2 pref.
		Assert.Equal(1, PlayerPrefs.GetInt("i2"));
		controls.ingri[3] = 0;
		Do("click add3");
		Assert.Null(Find("ing1"));
		// Four coins are not enough: the stock stays at 9. With five coins the purchase goes
		// through, adds 10 units (9 to 19) and spends all five coins.
		PlayerPrefs.SetInt("filochki", 4);
		Do("click buy2");
		Assert.Equal(9, controls.ingri[2]);
		PlayerPrefs.SetInt("filochki", 5);
		Do("click buy2");
		Assert.Equal(19, controls.ingri[2]);
		Assert.Equal("19", Text("Text2"));
		Assert.Equal("0", Text("filochki"));
	}

	[Fact]
	public void Cancel_EmptiesThePlateAndReturnsTheStock()
	{
		Play(1);
		Do("click add1", "click add14", "click b_cancel");
		Assert.Equal(0, Find("ingPull").transform.childCount);
		Assert.Equal("10", Text("Text14"));
		Assert.Equal(10, Find("IngrigientControls").GetComponent<IngridientControls>().ingri[1]);
		Assert.Equal(0, PlayerPrefs.GetInt("i1"));
	}

	[Fact]
	public void Create_SendsTheOrderedPancakeToItsCustomer()
	{
		Play(1);
		// Priority 9 makes lane 2 win over any other lane that wants the same pancake.
		SetSlot("priority2", 9);
		Make(Slot("tovar2"));
		Assert.NotNull(Find("tarelka2"));
		Assert.Equal(0, Find("ingPull").transform.childCount);
	}

	[Fact]
	public void Create_PicksTheHighestPriority_TheLowestLaneOnATie()
	{
		Play(1);
		// All three lanes want type 9; lanes 1 and 2 tie at priority 5, and the lower lane, 1, is
		// expected to get it.
		for (int i = 0; i < 3; i++) SetSlot("tovar" + i, 9);
		SetSlot("priority0", 2);
		SetSlot("priority1", 5);
		SetSlot("priority2", 5);
		Make(9);
		Assert.NotNull(Find("tarelka1"));
		Assert.Null(Find("tarelka2"));
	}

	[Fact]
	public void Create_APancakeNobodyOrderedSlidesAwayWithTheWrongSound()
	{
		Play(1);
		// This picks the first type that none of level 1's three lanes has ordered.
		int type = Enumerable.Range(1, 12).First(t => Enumerable.Range(0, 3).All(i => Slot("tovar" + i) != t));
		Make(type);
		// Index 1 is the second Image in depth-first order, after the first one that
		// GetComponentsInChildren returns.
		Assert.Equal("Pincake/" + type, Find("tarelka_rand").GetComponentsInChildren<Image>()[1].overrideSprite.name);
		Assert.Contains("Sound: Sounds/wrong", console.ToString());
		Assert.Equal(0, Find("ingPull").transform.childCount);
		Do("wait 2");
		Assert.Equal(-2500, Find("tarelka_rand").GetComponent<RectTransform>().anchoredPosition.x);
	}

	[Theory]
	[InlineData("click add1", "click add1", "click add14")]
	[InlineData("click add1", "click add14", "click add3")]
	public void Create_NoRecipeWithAnIngredientDoubledOrExtra(params string[] clicks)
	{
		Play(1);
		Do(clicks);
		Do("click b_create");
		// The three ingredients stay on the plate, and no pancake is counted in t_h.
		Assert.Equal(3, Find("ingPull").transform.childCount);
		Assert.Null(Find("tarelka_rand"));
		Assert.Equal(0, PlayerPrefs.GetInt("t_h"));
	}

	[Theory]
	[MemberData(nameof(Lanes))]
	public void Serve_TheCustomerEatsAndACoinDropsOnItsLane(int lane)
	{
		Play(9);
		int type = Slot("tovar" + lane);
		SetSlot("priority" + lane, 9);
		Make(type);
		Do("wait 3");
		Assert.Equal("1", Text("happy"));
		monetka coin = Find("monetka(Clone)").GetComponent<monetka>();
		Assert.Equal(coinX[lane], coin.GetComponent<RectTransform>().anchoredPosition.x);
		Assert.Equal(coinValue[type], coin.CoinValue);
		Assert.Null(Find("tarelka" + lane));
		Assert.Equal(1, Slot("zadacha" + lane));
	}

	[Fact]
	public void Coin_CollectedAddsItsValue_UncollectedVanishes()
	{
		Play(1);
		int type = Slot("tovar0");
		Make(type);
		// Instantiate adds "(Clone)" to the name, so the dropped coin is found and clicked by that
		// name.
		Do("wait 3", "click monetka(Clone)");
		Assert.Equal(coinValue[type].ToString(), Text("score1"));
		Assert.Equal(coinValue[type], PlayerPrefs.GetInt("filochki"));
		Assert.Null(Find("monetka(Clone)"));
		Make(Slot("tovar0"));
		Do("wait 3");
		Assert.NotNull(Find("monetka(Clone)"));
		// The second coin is left alone and is gone within 5 more seconds.
		Do("wait 5");
		Assert.Null(Find("monetka(Clone)"));
	}

	[Fact]
	public void TimeBonus_AddsTenSecondsToEveryCustomer()
	{
		Play(9);
		double before = Find("potreb5").GetComponent<p5>().myTime;
		Do("click b_time");
		// Each customer's time is expected to rise by 10, within 0.1.
		Assert.InRange(Find("potreb5").GetComponent<p5>().myTime, before + 9.9, before + 10);
		Assert.InRange(Find("potreb0").GetComponent<CustomerRequest>().myTime, before + 9.9, before + 10);
		Assert.Null(Find("bobs3"));
		Assert.NotNull(Find("bobs2"));
		// A fifth click, with every icon hidden, still adds the time.
		Do("click b_time", "click b_time", "click b_time", "click b_time");
		Assert.Null(Find("bobs0"));
		Assert.InRange(Find("potreb5").GetComponent<p5>().myTime, before + 49.9, before + 50);
	}

	[Fact]
	public void Result_AWinOpensTheNextLevelKeepsTheRecordAndReportsBest()
	{
		// On IPhonePlayer the result reports to Game Center; the expected 190 is the stored best
		// of 100 plus this run's 90.
		Application.platform = RuntimePlatform.IPhonePlayer;
		PlayerPrefs.SetInt("best", 100);
		Play(1);
		Find("score1").GetComponent<Text>().text = "90";
		// 121 seconds let level 1's time run out, so the result opens.
		Do("wait 121");
		Assert.Equal("90", Text("result_score"));
		Assert.Equal("85", Text("result_target"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal(90, PlayerPrefs.GetInt("rec_1"));
		Assert.Contains("Game Center: score 190 reported", console.ToString());
		Do("click b_menu2");
		Assert.Null(Find("lock2"));
		Assert.Equal("90", Text("score_1"));
	}

	[Theory]
	[InlineData(1, 1, 50, 0, 1, 50)]
	[InlineData(1, 3, 90, 0, 3, 90)]
	[InlineData(2, 2, 130, 200, 3, 200)]
	[InlineData(10, 10, 10000, 0, 10, 0)]
	public void Result_UnlocksOnlyFromTheHighestOpenLevel_KeepsOnlyBeatenRecords(int level, int open, int score, int record, int openAfter, int recordAfter)
	{
		// Traced cases: level 2 is the highest open level, so it opens level 3, and its record of
		// 200 stays because 130 does not beat it. Level 1 with level 3 open leaves the open level
		// at 3.
		Play(level);
		PlayerPrefs.SetInt("level", open);
		PlayerPrefs.SetInt("rec_" + level, record);
		Find("score1").GetComponent<Text>().text = score.ToString();
		TimeOut();
		Assert.Equal(openAfter, PlayerPrefs.GetInt("level"));
		Assert.Equal(recordAfter, PlayerPrefs.GetInt("rec_" + level));
		// The prefs start empty, so best is expected to equal this single score.
		Assert.Equal(score, PlayerPrefs.GetInt("best"));
	}

	[Theory]
	[InlineData("click b_menu")]
	[InlineData("key Escape")]
	public void BackToMenu_OpensTheConfirmPanel(string command)
	{
		Play(1);
		Do(command);
		Assert.NotNull(Find("levels"));
		Assert.NotNull(Find("ConfirmPanel"));
	}

	[Fact]
	public void Sounds_RightThenEatingOnAServe()
	{
		Play(1);
		Make(Slot("tovar0"));
		Do("wait 3");
		string log = console.ToString();
		// An upper bound of IndexOf for e2 also fails if the eating sound was never logged, since
		// IndexOf then gives -1.
		Assert.InRange(log.IndexOf("Sound: Sounds/right"), 0, log.IndexOf("Sound: Sounds/e2"));
	}
}
