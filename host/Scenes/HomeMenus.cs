/*
 * Builds the Home scene's secondary windows into the shared canvas and wires their buttons to the
 * controllers' methods. Each builder reads the static setting, home and canvas fields and stores
 * what it makes in home or setting fields, so it can only run after those are assigned. Some
 * builders also need results from earlier ones: BuildUnits reads home.weaponLevelUpWindow and
 * BuildMusou reads home.buttonGroop[2]. Windows start inactive. List windows get a Scroller and a
 * cell prefab of fixed height, while fixed plates are made in place and take their loop index as
 * their id.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using B = Build;
using static Build;

/// <summary>
/// Home's other windows: shop, blacksmith, dungeon / ranking / exhibition select, units and their
/// abilities, awakening, demons bonus, help, settings, the login bonus, review and treasure
/// windows, the dialogs, the tutorial and the debug panel.
/// </summary>
public static partial class HomeScene
{
	// Shop prices of the strengthening stones 0-2 and the heal items 0-1.
	static readonly int[] shopPrice = { 100, 500, 2000, 100, 300 };

	/// <summary>
	/// The shop window starts hidden. showWindowObj holds the buy page at 0 and, once the sell list
	/// is made below, that list's object at 1.
	/// </summary>
	static void BuildShop () {
		home.shopWindow = B.Obj("shopWindow", canvas, false);
		// The buy page, and the sell page that is the sell list itself (it must be up while its cells are made).
		home.showWindowObj = new GameObject[] { B.Obj("buyPage", home.shopWindow), null };

		GameObject buy = home.showWindowObj[0];
		// There are five plates, one per shopPrice entry, so plate i gets item id i and price
		// shopPrice[i]; the loop bound must match the table's length. Each plate's Button sits on
		// the plate's own object, so the host's tap finds a plate only while that object is
		// active.
		for(int i = 0; i < 5; i++){
			SpecialItemPlate plate = B.Add<SpecialItemPlate>("SpecialItemPlate_" + i, buy);
			plate.itemID = i;
			plate.salePoint = shopPrice[i];
			plate.setting = setting;
			plate.iconSprite = Img("icon", plate.gameObject);
			On(plate.gameObject, plate.ByuButton);
		}
		home.healItemObj = new TweenScale[2];
		home.healItemNum = new Text[2];
		// Each heal item count is a Text under a disabled TweenScale, which is set to scale from 1
		// to 1.2 over 0.3 seconds.
		for(int i = 0; i < 2; i++){
			home.healItemObj[i] = Pop("healItem_" + i, buy, out home.healItemNum[i]);
		}
		B.Button("SellButton", buy, home.OpenSellWindow);
		B.Button("CloseButton", buy, home.CloseShopWindow);

		MaterialWindow sellList = home.shopSellWindow = MaterialList("ShopSellWindow", home.shopWindow);
		// The sell list's own object fills the second page slot, so hiding that page also hides
		// the whole sell list with its skill tab and buttons.
		GameObject sell = home.showWindowObj[1] = sellList.gameObject;
		SkillWindow sellSkills = SkillList("SkillWindow", sellList.gameObject);
		Tabs(sellList, sellSkills, sellList.SellWindowChangeTabButton);
		B.Button("AllSellButton", sellList.gameObject, sellList.CallAllSellWindow);
		B.Button("BackButton", sell, home.ShopWindowBackButton);
	}

	static void BuildKyouka () {
		MaterialWindow kyouka = home.kyoukaWindow = MaterialList("KyoukaWindow", canvas);
		SkillWindow kyoukaSkills = SkillList("SkillWindow", kyouka.gameObject);
		Tabs(kyouka, kyoukaSkills, kyouka.ChangeTabButton);
		kyouka.kyoukaItemObj = new TweenScale[3];
		kyouka.kyoukaItemNum = new Text[3];
		// These are three pops, one per strengthening stone, matching the three kyoukaItem sprites
		// that HomeScene.Build puts on setting.
		for(int i = 0; i < 3; i++){
			kyouka.kyoukaItemObj[i] = Pop("kyoukaItem_" + i, kyouka.gameObject, out kyouka.kyoukaItemNum[i]);
		}
		// The effect is a prefab and stays out of the scene until instantiated. KyoukaEffObjPos is
		// an empty active object on the canvas.
		kyouka.kyoukaEffObj = B.Prefab("kyoukaEff");
		kyouka.KyoukaEffObjPos = B.Obj("KyoukaEffObjPos", canvas);
		B.Button("CloseButton", kyouka.gameObject, home.CloseKyoukaWindow);
	}

	static void BuildDungeon () {
		DungeonControoler dungeon = home.dungeonControoler = B.Add<DungeonControoler>("DungeonControoler", canvas, false);
		dungeon.setting = setting;
		dungeon.m_scroller = Scroller("Scroller", dungeon.gameObject);
		// The floor cell is a prefab 120 units high. Its Button sits on the cell itself and calls
		// that cell's GameStartButton.
		DungeonPlate floor = dungeon.m_cellPrefab = Cell<DungeonPlate>("DungeonPlate", 120f);
		floor.text = B.Label("text", floor.gameObject);
		floor.plate = floor.gameObject.AddComponent<Image>();
		floor.color = new Color[] { Color.white, Color.gray };
		On(floor.gameObject, floor.GameStartButton);
		B.Button("RankerButton", dungeon.gameObject, home.OpenRankerindow);
		B.Button("CloseButton", dungeon.gameObject, home.CloseDungeonSelectWindow);

		// The ten rankers, fixed in their window.
		GameObject rankers = home.rankerWindow = B.Obj("rankerWindow", canvas, false);
		// One atlas of ten ranker sprites is shared by all ten plates, and each plate is told its
		// index through rankerNum.
		Atlas rankerAtlas = B.Add<Atlas>("rankerAtlas", rankers);
		rankerAtlas.sprite = B.Sprites("ranker", 10);
		for(int i = 0; i < 10; i++){
			RankerPlate plate = B.Add<RankerPlate>("RankerPlate_" + i, rankers);
			plate.rankerNum = i;
			plate.rankerAtlas = rankerAtlas;
			plate.setting = setting;
			plate.icon = Img("icon", plate.gameObject);
			plate.text = Labels("text", plate.gameObject, 3);
			plate.button = PlateButton("button", plate.gameObject, plate.Button);
			plate.color = new Color[] { Color.white, Color.gray };
			plate.destroyMark = B.Obj("destroyMark", plate.gameObject, false);
		}
		B.Button("ExivisonButton", rankers, home.OpenExvisonWindow);
		B.Button("CloseButton", rankers, home.CloseRankerWindow);

		ExibisonWindow exibison = home.exibisonWindow = B.Add<ExibisonWindow>("ExibisonWindow", canvas, false);
		exibison.setting = setting;
		exibison.m_scroller = Scroller("Scroller", exibison.gameObject);
		ExivisonPlate battle = exibison.m_cellPrefab = Cell<ExivisonPlate>("ExivisonPlate", 150f);
		battle.text = Labels("text", battle.gameObject, 2);
		battle.button = PlateButton("button", battle.gameObject, battle.Button);
		battle.clearMark = B.Obj("clearMark", battle.gameObject, false);
		battle.battlePointColor = Color.yellow;
		B.Button("CloseButton", exibison.gameObject, home.CloseExivionWindow);
	}

	/// <summary>
	/// home.weaponLevelUpWindow must be set beforehand, because the ability window is stored on it;
	/// HomeScene.Build runs BuildWindows before this.
	/// </summary>
	static void BuildUnits () {
		UnitListWindow units = home.unitListWindow = B.Add<UnitListWindow>("UnitListWindow", canvas, false);
		units.setting = setting;
		units.m_scroller = Scroller("Scroller", units.gameObject);
		// Unit cells are 300 units high with seven texts. The six unit sprites match the six
		// animator controllers that BuildWorld gives the player.
		UnitChoicePlate unit = units.m_cellPrefab = Cell<UnitChoicePlate>("UnitChoicePlate", 300f);
		unit.text = Labels("text", unit.gameObject, 7);
		unit.icon = Img("icon", unit.gameObject);
		unit.button = PlateButton("button", unit.gameObject, unit.Button);
		unit.color = new Color[] { Color.white, Color.black };
		unit.unitSprite = B.Sprites("unit", 6);
		// This second button on the cell prefab calls the cell's own AbirtyButton and is separate
		// from its main PlateButton.
		B.Button("AbirtyButton", unit.gameObject, unit.AbirtyButton);
		B.Button("CloseButton", units.gameObject, home.CloseUnitChangeWindow);

		// The ability list opens over the status window and over the unit list.
		UnitAbrityWindow abirty = home.weaponLevelUpWindow.unitAbrityWindow = B.Add<UnitAbrityWindow>("UnitAbrityWindow", canvas, false);
		abirty.setting = setting;
		abirty.m_scroller = Scroller("Scroller", abirty.gameObject);
		abirty.unlockPoint = B.Label("unlockPoint", abirty.gameObject);
		UnitAbrityPlate cell = abirty.m_cellPrefab = Cell<UnitAbrityPlate>("UnitAbrityPlate", 150f);
		cell.text = Labels("text", cell.gameObject, 2);
		cell.icon = Img("icon", cell.gameObject);
		cell.color = new Color[] { Color.white, Color.gray };
		cell.noPointColor = Color.red;
		// Unlike the other cells, this one keeps the button's GameObject rather than the Button
		// component.
		cell.button = PlateButton("button", cell.gameObject, cell.Button).gameObject;
		B.Button("CloseButton", abirty.gameObject, abirty.CloseWindow);
	}

	static void BuildMusou () {
		MusouPowerWindow musou = home.musouWindow = B.Add<MusouPowerWindow>("MusouPowerWindow", canvas, false);
		musou.setting = setting;
		musou.m_scroller = Scroller("Scroller", musou.gameObject);
		musou.musouPoint = B.Label("musouPoint", musou.gameObject);
		// There is one icon per row of GameData.MusouPowerData, so adding a row there adds an icon
		// here.
		musou.iconSprite = B.Sprites("musou", GameData.MusouPowerData.GetLength(0));
		MusouPowerPlate power = musou.m_cellPrefab = Cell<MusouPowerPlate>("MusouPowerPlate", 150f);
		power.iconSprite = Img("icon", power.gameObject);
		power.text = new Text[5];
		power.text[0] = B.Label("name", power.gameObject);
		power.text[1] = B.Label("text", power.gameObject);
		// now and next sit under musouPowerTextObj, so that object shows or hides both of them
		// together, while name, text and point stay directly on the plate.
		power.musouPowerTextObj = B.Obj("musouPowerTextObj", power.gameObject);
		power.text[2] = B.Label("now", power.musouPowerTextObj);
		power.text[3] = B.Label("next", power.musouPowerTextObj);
		power.text[4] = B.Label("point", power.gameObject);
		power.button = B.Button("button", power.gameObject, power.ByuButton);
		B.Label("label", power.button.gameObject);
		B.Button("AbiritexiPointChange", musou.gameObject, musou.AbiritexiPointChange);
		B.Button("CloseButton", musou.gameObject, home.CloseMusouWindow);

		// The demons bonus (legacy): nine plates, opened by its button on the strengthening side.
		DemonsBonusWindow demons = B.Add<DemonsBonusWindow>("DemonsBonusWindow", canvas, false);
		// These are nine fixed plates with ids 0 to 8. No field of home or setting holds this
		// window.
		demons.plate = new DemonsBonusPlate[9];
		for(int i = 0; i < 9; i++){
			DemonsBonusPlate plate = demons.plate[i] = B.Add<DemonsBonusPlate>("DemonsBonusPlate_" + i, demons.gameObject);
			plate.id = i;
			plate.setting = setting;
			plate.text = Labels("text", plate.gameObject, 4);
			plate.button = B.Button("button", plate.gameObject, plate.Button);
			plate.button.gameObject.AddComponent<Image>();
			B.Label("label", plate.button.gameObject);
		}
		// Closing only deactivates the window: the button passes false to the window object's
		// SetActive, and no controller method is called.
		B.Button("CloseButton", demons.gameObject, demons.gameObject.SetActive, false);
		// The open button lives in the strengthening menu, which BuildMenu made as buttonGroop[2]
		// and starts inactive. Because this window also starts inactive, the host's tap finds
		// DemonsBonusWindow only through this button, and only while that menu is shown.
		B.Button("DemonsBonusButton", home.buttonGroop[2], demons.OpenWindow);
	}

	static void BuildHelp () {
		// The controller sits on the topic list; the page window is beside it.
		HelpControoler help = home.helpControoler = B.Add<HelpControoler>("helpListWindow", canvas, false);
		// helpListWindow points at the controller's own object, so hiding the topic list also
		// deactivates the object the controller sits on.
		help.helpListWindow = help.gameObject;
		help.soundController = setting.soundController;
		help.titleLabel = new Text[15];
		// There are fifteen topics. Each is a HelpButton wired on its own object with helpID 0 to
		// 14, and each title Text is stored at the same index in titleLabel.
		for(int i = 0; i < 15; i++){
			HelpButton topic = B.Add<HelpButton>("HelpButton_" + i, help.gameObject);
			topic.helpControoler = help;
			topic.helpID = i;
			On(topic.gameObject, topic.Button);
			help.titleLabel[i] = B.Label("Text", topic.gameObject);
		}
		B.Button("PrivacyPolicyButton", help.gameObject, help.PrivacyPolicyJump);
		B.Button("CloseButton", help.gameObject, home.CloseHelpWindow);

		GameObject page = help.textWindow = B.Obj("helpTextWindow", canvas, false);
		help.TitleLabel = B.Label("TitleLabel", page);
		help.TextLabel = B.Label("TextLabel", page);
		help.nextButton = B.Button("NextButton", page, help.NextButton).gameObject;
		help.backButton = B.Button("BackButton", page, help.BackButton).gameObject;
		// The list closes through home.CloseHelpWindow and the page through help.CloseHelpWindow;
		// these are two different methods.
		B.Button("CloseButton", page, help.CloseHelpWindow);
	}

	static void BuildSettingWindow () {
		SettingWindow window = home.settingWindow = B.Add<SettingWindow>("SettingWindow", canvas, false);
		window.setting = setting;
		window.BGMSlider = B.Add<Slider>("BGMSlider", window.gameObject);
		window.SESlider = B.Add<Slider>("SESlider", window.gameObject);
		window.BGMSlider.maxValue = 100;
		window.SESlider.maxValue = 100;
		window.BGMVolText = B.Label("BGMVolText", window.gameObject);
		window.SEVolText = B.Label("SEVolText", window.gameObject);
		window.autoItemSellText = B.Label("autoItemSellText", window.gameObject);
		window.autoSkillSellText = B.Label("autoSkillSellText", window.gameObject);
		// Each auto-sell setting has one method wired twice with a fixed step, -1 on Down and 1 on
		// Up. The host taps one of them by passing that step as the argument.
		B.Button("AutoItemSellDown", window.gameObject, window.ChangeAutoItemSellRearty, -1);
		B.Button("AutoItemSellUp", window.gameObject, window.ChangeAutoItemSellRearty, 1);
		B.Button("AutoSkillSellDown", window.gameObject, window.ChangeAutoSkillSellRearty, -1);
		B.Button("AutoSkillSellUp", window.gameObject, window.ChangeAutoSkillSellRearty, 1);
		// setting.soundController must already exist here. The Image added to this button becomes
		// its soundButton, and Build.Sound made two sprites for it.
		Button sound = B.Button("SoundButton", window.gameObject, setting.soundController.SoundSwich);
		setting.soundController.soundButton = sound.gameObject.AddComponent<Image>();
		B.Button("CloseButton", window.gameObject, home.CloseSettingWindow);
	}

	static void BuildSmallWindows () {
		// Login bonus.
		home.loginBunasWindow = B.Obj("loginBunasWindow", canvas, false);
		home.loginBunasTicketText = B.Label("loginBunasTicketText", home.loginBunasWindow);
		home.logionBunasSoulText = B.Label("logionBunasSoulText", home.loginBunasWindow);
		home.showAdMuviewButton = B.Button("showAdMuviewButton", home.loginBunasWindow, home.ShowAdButton_Login).gameObject;
		B.Button("CloseLogionButton", home.loginBunasWindow, home.CloseLogionButton);

		// Review request.
		ScialWindow review = home.scialWindow = B.Add<ScialWindow>("ScialWindow", canvas, false);
		review.setting = setting;
		review.label = B.Label("label", review.gameObject);
		B.Button("ReviewWebJump", review.gameObject, review.ReviewWebJump);
		B.Button("CloseReviewButton", review.gameObject, review.CloseReviewButton);

		// The treasure drawn from the chest.
		SkillGatyaWindow gatya = home.skillGatyaWindow = B.Add<SkillGatyaWindow>("SkillGatyaWindow", canvas, false);
		gatya.setting = setting;
		// The treasure card is a hidden inner window, so the SkillGatyaWindow object and its
		// window are two separate switches, and the close button sits inside the inner one.
		gatya.window = B.Obj("window", gatya.gameObject, false);
		gatya.icon = Img("icon", gatya.window);
		gatya.nameText = B.Label("nameText", gatya.window);
		gatya.reartyText = B.Label("reartyText", gatya.window);
		gatya.skillText = B.Label("skillText", gatya.window);
		B.Button("CloseGatyaWindow", gatya.window, home.CloseGatyaWindow);

		// The ScreenShot component gets its own object at the scene root, outside the canvas.
		B.Add<ScreenShot>("ScreenShot");
	}

	static YesNoButtonControoler BuildYesNo () {
		// B.YesNo builds the dialog and the fade; this method adds what only Home needs, and Build
		// assigns the result to setting.yesNoButtonControoler.
		YesNoButtonControoler yesNo = B.YesNo(setting, canvas);
		yesNo.homeControoler = home;

		// The chest thrown from the treasure stand.
		yesNo.torejarBoxPos = B.Obj("torejarBoxPos");
		// The chest's start point is a scene-root object at x = -2. The chest itself is a prefab
		// with a sprite, a 2D rigidbody and a DestroyObj flagged as treasure.
		yesNo.torejarBoxPos.transform.position = new Vector3(-2f, 0f, 0f);
		GameObject chest = yesNo.torejyarObj = B.Prefab("torejyarObj");
		chest.AddComponent<SpriteRenderer>();
		chest.AddComponent<Rigidbody2D>();
		chest.AddComponent<DestroyObj>().torejyarFlg = true;
		return yesNo;
	}

	static void BuildDebug () {
		bugScpiot debug = B.Add<bugScpiot>("bugScpiot", canvas);
		B.Button("DebugButton", debug.gameObject, debug.DebugWindow);
		GameObject window = debug.debugWindow = B.Obj("debugWindow", debug.gameObject, false);
		debug.clearArea = B.Label("clearArea", window);
		debug.LevelText = B.Label("LevelText", window);
		// There is one BattleDebug button per GlobalParam.debugFlg entry, each passing its index,
		// with its label at debug.text[i]. For example, entry 3 is BattleDebug_3, which calls
		// BattleDebug(3).
		debug.text = new Text[GlobalParam.debugFlg.Length];
		for(int i = 0; i < debug.text.Length; i++){
			debug.text[i] = B.Label("Text", B.Button("BattleDebug_" + i, window, debug.BattleDebug, i).gameObject);
		}
		B.Button("AreaPlus_1", window, debug.AreaPlus, 1);
		B.Button("AreaPlus_10", window, debug.AreaPlus, 10);
		// AreaMinus_1 calls AreaPlus with -1, so one method moves the area both ways: up by 1 or
		// 10, down by 1.
		B.Button("AreaMinus_1", window, debug.AreaPlus, -1);
		B.Button("Level_1", window, debug.Level, 1);
		B.Button("Level_10", window, debug.Level, 10);
		B.Button("AddGold", window, debug.AddGold);
		B.Button("GoldGet", window, debug.GoldGet);
		B.Button("ReserGold", window, debug.ReserGold);
		B.Button("MusouPower", window, debug.MusouPower);
		B.Button("SPGet", window, debug.SPGet);
		B.Button("DemonPower", window, debug.DemonPower);
		B.Button("DetaReset", window, debug.DetaReset);
	}
}
