/*
 * Builds the Menu and Game scenes in code whenever Engine loads them by name, and Register maps
 * each name to its builder. Each builder clears Covers and creates named objects with Node,
 * Picture and Label. Clickable objects get a Button whose listener calls a script method. Script
 * fields are filled directly, by reflection on a field name built from a loop index, or through
 * Wire for the customer lanes. Program.Click finds objects by the names given here and reads
 * Covers to refuse a level button while its lock overlay is active.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The Menu and Game scenes, built in code as the scene files would hold them: objects named as
/// the scripts find them, the scripts' fields wired, and the scene's data (stock, prices, clips,
/// animator states). There is no art: images show the stand-in's blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>Buttons with the overlay drawn over them; a click does not reach a covered button.</summary>
	public static readonly Dictionary<GameObject, GameObject> Covers = new Dictionary<GameObject, GameObject>();

	/// <summary>
	/// Program loads "Menu" through the name registered here, so a builder runs only when its name
	/// is loaded.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Game", Game);
	}

	static void Menu()
	{
		// Covers keys belong to one scene, so each builder empties it first. The Game scene adds
		// no entries, so none of its buttons is refused as covered.
		Covers.Clear();
		// QuitHandler comes first, so its Update reads the panels before ob_back closes them.
		QuitHandler quit = Node("QuitHandler").AddComponent<QuitHandler>();
		// The options panel starts inactive, so Program.Click cannot find it until b_options opens
		// it. ob_back is given its own object as the panel it closes.
		quit.opt = Node("options", null, false);
		quit.opt.AddComponent<ob_back>().opt = quit.opt;
		Click(Node("b_options"), () => quit.opt.SetActive(true));
		quit.ConfirmPanel = Node("ConfirmPanel", null, false);
		Click(Node("b_ok", quit.ConfirmPanel), () => quit.ConfirmPanel.SetActive(false));

		// The levels holder gets level buttons, score labels and lock overlays from the loop
		// below.
		levelCont levels = Node("levels").AddComponent<levelCont>();
		// b_bg_f starts active and is handed to newGameButton as bg_f.
		GameObject locked = Picture("b_bg_f", levels.gameObject).gameObject;
		// bg starts inactive, so level10, which is parented under it, stays out of GameObject.Find
		// until bg is shown.
		levels.bg = Node("bg", levels.gameObject, false);
		for (int i = 1; i <= 10; i++)
		{
			// The lambda needs a per-iteration copy. A for loop's variable is shared across
			// iterations, so capturing i would make every button report 11, its value after the
			// loop.
			int index = i;
			// Trace: i=1 gives level1, score_1 and no lock; i=5 gives level5, score_5 and lock5;
			// i=10 gives level10 under bg, with no label and no lock.
			levelButton button = Node("level" + i, i < 10 ? levels.gameObject : levels.bg).AddComponent<levelButton>();
			Click(button.gameObject, () => button.click(index));
			if (i < 10) Label("score_" + i, levels.gameObject, "0");
			if (i < 2 || i > 9) continue;
			GameObject overlay = Picture("lock" + i, levels.gameObject).gameObject;
			// The lock is stored by reflection, so levelCont needs public fields level2 to level9;
			// a missing field makes GetField return null and SetValue throw.
			typeof(levelCont).GetField("level" + i).SetValue(levels, overlay);
			// Program.Click refuses this button for as long as its lock overlay is active in the
			// hierarchy.
			Covers[button.gameObject] = overlay;
		}

		newGameButton newGame = Node("b_new_game").AddComponent<newGameButton>();
		newGame.bg = levels.bg;
		newGame.bg_f = locked;
		Click(newGame.gameObject, newGame.click);
		LeaderboardButton cup = Node("B_cup").AddComponent<LeaderboardButton>();
		Click(cup.gameObject, cup.click);

		ExitPopup popup = Node("ExitPopup", null, false).AddComponent<ExitPopup>();
		popup.accept = Node("accept", popup.gameObject).AddComponent<Toggle>();
		// The accept toggle starts on; Program.Click flips it on each click.
		popup.accept.isOn = true;
		Click(Node("Yes", popup.gameObject), popup.ClickYes);
		Click(Node("No", popup.gameObject), popup.ClickNo);
		ExitButton exit = Node("b_exit").AddComponent<ExitButton>();
		exit.exitPopup = popup;
		Click(exit.gameObject, exit.ShowExitPopup);

		StartPopup start = Node("StartPopup").AddComponent<StartPopup>();
		// The Loading picture's RectTransform and an Animator on the same object are what
		// StartPopup drives.
		start.Loading = Picture("Loading", start.gameObject).GetComponent<RectTransform>();
		start.animator = start.Loading.gameObject.AddComponent<Animator>();
		start.label = Label("label", start.gameObject, "");

		OnFullScreenBannerShowHandler ads = Node("AdHandler").AddComponent<OnFullScreenBannerShowHandler>();
		// PauseObj starts inactive.
		ads.PauseObj = Node("PauseObj", null, false);
		// Clicking banner calls Ad.Banner.Clicked, which logs and raises the Banner.Click event.
		Click(Node("banner"), AMEvents.Ad.Banner.Clicked);
	}

	static void Game()
	{
		Covers.Clear();
		GameLevel level = Node("GameLevel").AddComponent<GameLevel>();
		Node("allPotrebitelControl").AddComponent<allPotrebitelControl>();
		potrebControl manager = Node("CustomerManager").AddComponent<potrebControl>();
		// Orders per pancake type; index 0 is unused.
		manager.potreb = new List<int> { 0, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5 };
		sound player = Node("sound").AddComponent<sound>();
		player.gameObject.AddComponent<AudioSource>();
		// The clip order has to match sound.Effect, since play indexes clips by the enum's value:
		// right is 0, wrong 1, e2 2.
		player.clips = new[] { Resources.Load<AudioClip>("Sounds/right"), Resources.Load<AudioClip>("Sounds/wrong"), Resources.Load<AudioClip>("Sounds/e2") };

		// p5 and p5cont parse and rewrite happy and no_happy through GameObject.Find, so these
		// labels must start as integers.
		Label("score", null, "0");
		Text score1 = Label("score1", null, "0");
		Label("happy", null, "0");
		Label("no_happy", null, "0");
		Label("filochki", null, "0");
		level.timer = Picture("timer", null).gameObject;

		// Prefabs lie under an inactive holder: they are not in play, their clones are.
		GameObject prefabs = Node("prefabs", null, false);
		// In the plate prefab, the plate's own Image comes first and the pancake child second,
		// which is the image [1] that p5cont sets to the dish sprite.
		GameObject plate = Picture("tarelka", prefabs).gameObject;
		plate.AddComponent<Animation>();
		Picture("pancake", plate);
		monetka coin = Picture("monetka", prefabs).gameObject.AddComponent<monetka>();
		Click(coin.gameObject, coin.click);
		GameObject ingredient = Picture("ingredient", prefabs).gameObject;
		ingredient.AddComponent<ing_info>();

		GameObject table = Node("table");
		GameObject ingPull = Node("ingPull", table);
		GameObject coins = Node("monetkaPull");
		IngridientControls ingredients = Node("IngrigientControls").AddComponent<IngridientControls>();
		ingredients.ingr = ingredient;
		ingredients.Background = ingPull;
		ingredients.ingri = new List<int>();
		ingredients.ceni = new List<int>();
		// Trace: the loop runs 16 times, so ingri and ceni hold 16 entries (stock 10, price 5) and
		// Text0 to Text15 exist. Index 0 gets no add or buy button.
		for (int i = 0; i <= 15; i++)
		{
			// This is the same per-iteration copy as in the Menu loop; without it every add and
			// buy click would pass 16.
			int index = i;
			ingredients.ingri.Add(10);
			ingredients.ceni.Add(5);
			Label("Text" + i, ingredients.gameObject, "10");
			if (i == 0) continue;
			Click(Node("add" + i, ingredients.gameObject), () => ingredients.click(index));
			Click(Node("buy" + i, ingredients.gameObject), () => ingredients.pokupka(index));
		}
		Create create = Node("b_create").AddComponent<Create>();
		create.tarelkaPrefab = plate;
		create.Background = table;
		Click(create.gameObject, create.click);
		cancel cancelButton = Node("b_cancel").AddComponent<cancel>();
		cancelButton.ingCont = ingredients.gameObject;
		Click(cancelButton.gameObject, cancelButton.click);
		TimeBonusButton bonus = Node("b_time").AddComponent<TimeBonusButton>();
		Click(bonus.gameObject, bonus.click);
		// bobs0 to bobs3 are plain pictures.
		for (int i = 0; i < 4; i++) Picture("bobs" + i, null);
		b_menu back = Node("b_menu").AddComponent<b_menu>();
		Click(back.gameObject, back.click);

		// customers and slots line up by index: lane i gets customers[i] on potreb i and slots[i]
		// on p{i}cont, so lane 5 holds p5 and p5cont.
		Type[] customers = { typeof(CustomerRequest), typeof(KingCustomer), typeof(PrincessCustomer), typeof(CustomerThreeOrder), typeof(KnightCustomerScreen), typeof(p5) };
		Type[] slots = { typeof(p0cont), typeof(p1cont), typeof(p2cont), typeof(p3cont), typeof(p4cont), typeof(p5cont) };
		for (int i = 0; i < 6; i++)
		{
			// Lanes start inactive and reach GameLevel by reflection as fields Lane0 to Lane5.
			GameObject lane = Node("Lane" + i, null, false);
			typeof(GameLevel).GetField("Lane" + i).SetValue(level, lane);
			// Images in the order the scripts index them: own, face [1], bubble, order [3], icons.
			GameObject potreb = Picture("potreb" + i, lane).gameObject;
			// p5cont's eat fires the index_anim trigger, and then waits for this animator to enter
			// and leave king.
			potreb.AddComponent<Animator>().AddState("index_anim", "king", 1f);
			Picture("face" + i, potreb);
			GameObject doom = Picture("doom" + i, potreb).gameObject;
			// The key "index=2" matches p5's SetInteger("index", 2) at the end of an order; p5
			// then watches for doom_obr.
			doom.AddComponent<Animator>().AddState("index=2", "doom_obr", 0.5f);
			Picture("order" + i, doom);
			// One dictionary serves all twelve scripts. Wire sets only the names a script
			// declares, so entries that a script lacks are ignored.
			var fields = new Dictionary<string, object> {
				{ "potCont", manager.gameObject }, { "doom", doom }, { "tarelkaPrefab", plate }, { "monetkaPrefab", coin.gameObject },
				{ "monetkaPull", coins }, { "bg", table }, { "BackgroundObject", table }, { "CustomerManager", manager.gameObject },
				{ "customerController", manager.gameObject }, { "CustomerControlObject", manager.gameObject }, { "customerControl", manager.gameObject } };
			for (int k = 1; k <= 6; k++)
			{
				GameObject icon = Picture("icon" + i + "_" + k, potreb).gameObject;
				// Each icon is filed under four name families with the same suffix. For example,
				// k=3 in lane 5 gives p5's stageImage3 the icon icon5_3.
				foreach (string name in new[] { "IconLayer", "IngredientLayer", "Indicator", "stageImage" }) fields[name + k] = icon;
			}
			Wire(Add(potreb, customers[i]), fields);
			// The same field map is used, so a slot script shares the manager, prefabs, table and
			// coin holder with its customer.
			Wire(Add(Node("p" + i + "cont", lane), slots[i]), fields);
		}

		win_lose result = Node("lose", null, false).AddComponent<win_lose>();
		// win_lose receives the top score label, score1.
		result.scrore = score1.gameObject;
		level.lose = result.gameObject;
		GameObject fon = Picture("fon_pp", result.gameObject).gameObject;
		Label("result_title", fon, "Result");
		Label("score_caption", fon, "Score");
		Label("target_caption", fon, "Target");
		Label("result_score", fon, "");
		Label("result_target", fon, "");
		b_menu2 menu = Node("b_menu2", result.gameObject).AddComponent<b_menu2>();
		Click(menu.gameObject, menu.click);
	}

	/// <summary>
	/// Parenting comes before SetActive; an inactive node also hides all children added under it
	/// later.
	/// </summary>
	static GameObject Node(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	static Image Picture(string name, GameObject parent) { return Node(name, parent).AddComponent<Image>(); }

	static Text Label(string name, GameObject parent, string text)
	{
		Text label = Node(name, parent).AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Every clickable object gets a Button, which is how Program.Show marks it "(button)" and how
	/// Program.Click invokes it.
	/// </summary>
	static void Click(GameObject go, UnityAction onClick) { go.AddComponent<Button>().onClick.AddListener(onClick); }

	/// <summary>
	/// This adds a component whose type is known only at run time by building AddComponent&lt;T&gt;
	/// for that Type and invoking it on go.
	/// </summary>
	static Component Add(GameObject go, Type type)
	{
		return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
	}

	/// <summary>Sets each public field that the scene names, as the scene file does.</summary>
	static void Wire(Component script, Dictionary<string, object> fields)
	{
		// GetFields with no flags lists public fields, so private fields keep their defaults.
		foreach (FieldInfo f in script.GetType().GetFields())
			if (fields.ContainsKey(f.Name)) f.SetValue(script, fields[f.Name]);
	}
}
