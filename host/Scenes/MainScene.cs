/*
 * Builds the battle scene in code and wires each part into one SettingManerger, which the
 * controllers receive as their setting field. The order matters. MainPrefabs.Register runs first
 * so the pooled, text, drop and chest prefabs exist. canvas is set before the HUD, action and
 * skill builders parent to it. BuildAction and BuildSkill come before BuildGame, which moves both
 * under its button root. BuildAd follows BuildGame because it reads the ad button that BuildGame
 * creates. Layers changes the global Physics2D matrix on every build.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using B = Build;
using static Build;

/// <summary>
/// The Main scene: the battle, run by GameControoler. GameControoler is added first, so its Awake
/// (player, enemy pools, boss flag) runs before FloorBuilder's. The prefabs it loads by path are
/// registered by MainPrefabs.
/// </summary>
public static partial class MainScene
{
	/// <summary>
	/// Static, so every helper here works with the SettingManerger of the latest Build call.
	/// </summary>
	static SettingManerger setting;
	/// <summary>
	/// Null until Build sets it. The HUD, action, skill, game, loot-list and ad builders all put
	/// objects under it.
	/// </summary>
	static GameObject canvas;

	public static void Build () {
		// Register's flag makes this a no-op after the first build, so a rebuilt scene reuses the
		// prefabs already registered.
		MainPrefabs.Register();
		Layers();

		GameObject cameraObj = B.Obj("Main Camera");
		cameraObj.tag = "MainCamera";
		// At z = -10 the camera faces the actors on z 0. Orthographic size 1.6 shows 3.2 units of
		// height, from y -1.3 to 1.9 around the 0.3 centre.
		cameraObj.transform.position = new Vector3(1.2f, 0.3f, -10f);
		Camera camera = cameraObj.AddComponent<Camera>();
		camera.orthographicSize = 1.6f;
		CameraControoler cameraControoler = cameraObj.AddComponent<CameraControoler>();

		GameObject settingObj = B.Obj("SettingManerger");
		settingObj.tag = "Setting";
		setting = settingObj.AddComponent<SettingManerger>();
		// The camera controller gets the same SettingManerger that every other part here receives.
		cameraControoler.setting = setting;

		// First of the controllers: its Awake builds the player and the enemy pools.
		GameControoler game = settingObj.AddComponent<GameControoler>();
		setting.gameControoler = game;
		// GameControoler and SettingManerger point at each other, so each can reach the other.
		game.setting = setting;
		game.cameraControoler = cameraControoler;

		setting.enemyDataBuilder = B.Add<EnemyDataBuilder>("EnemyDataBuilder", settingObj);
		setting.Pool = BuildPool();
		setting.damageCanvas = B.Obj("damageCanvas");
		// A child of the camera, so it moves with the view. Local z 10 cancels the camera's -10
		// and places the target on z 0 with the souls.
		setting.soulTarget = B.Obj("soulTarget", cameraObj).transform;
		setting.soulTarget.gameObject.tag = "SoulTarget";
		setting.soulTarget.localPosition = new Vector3(-2.2f, 1.3f, 10f);
		BoxCollider2D soulBox = setting.soulTarget.gameObject.AddComponent<BoxCollider2D>();
		soulBox.isTrigger = true;
		soulBox.size = new Vector2(0.4f, 0.4f);

		// Sprite counts follow the data tables: one skill sprite per SkillNameJp entry and one
		// material sprite per ItemNameJp entry. The ability atlas has a fixed 64.
		setting.skillAtlas = Atlas("skillAtlas", "skill", PlayerData.SkillNameJp.Length);
		setting.MaterialAtlas = Atlas("MaterialAtlas", "material", ItemData.ItemNameJp.Length);
		setting.abirtyAtlas = Atlas("abirtyAtlas", "abirty", 64);
		// Seven rarity names and seven colours, read by the same index from N to GR.
		setting.reartyText = new string[] { "N", "R", "SR", "SSR", "UR", "LR", "GR" };
		setting.reartyColor = new Color[] { Color.white, Color.green, new Color(0f, 1f, 1f, 1f), Color.blue, new Color(1f, 0f, 1f, 1f), Color.yellow, Color.red };
		// Five button colours, read by index.
		setting.ButtonColor = new Color[] { Color.white, Color.gray, Color.black, new Color(1f, 0.6f, 0f, 1f), new Color(0.3f, 0.3f, 0.3f, 1f) };
		setting.kyoukaItemSprite = B.Sprites("kyoukaItem", 3);
		setting.dropMaterial = MainPrefabs.dropMaterial;
		setting.paryEff = MainPrefabs.Effect("paryEff");
		setting.healEff = MainPrefabs.Effect("healEff");
		setting.soulUpEff = MainPrefabs.Effect("soulUpEff");
		setting.skillRetyageEff = MainPrefabs.Effect("skillRetyageEff");

		setting.soundController = B.Sound(88);

		canvas = B.Obj("Canvas");
		setting.battleViwe = BuildBattleViwe();
		setting.actionControoler = BuildAction();
		setting.skillControoler = BuildSkill();
		BuildGame(game);
		setting.ararrtControoler = B.Alert(setting, canvas);
		setting.aDController = BuildAd();
		setting.yesNoButtonControoler = B.YesNo(setting, canvas);
		// The game controller keeps the same yes/no controller that setting holds.
		game.yesNoButtonControoler = setting.yesNoButtonControoler;
		setting.tyutorealControoler = B.Tyutoreal(setting, canvas, true);
		// A one-entry array whose hand object is placed under the tutorial's text window.
		setting.tyutorealControoler.tyutorealHand = new GameObject[] { B.Obj("tyutorealHand", setting.tyutorealControoler.textWindow, false) };

		// After GameControoler: FloorBuilder.Awake reads the boss flag set there.
		FloorBuilder floor = B.Add<FloorBuilder>("FloorBuilder");
		setting.floorBuilder = floor;
		floor.setting = setting;
		floor.mainCamera = cameraObj.transform;
		floor.skyBoxColor = new Color[] { new Color(0.5f, 0.7f, 1f, 1f), new Color(1f, 0.6f, 0.4f, 1f), new Color(0.3f, 0.2f, 0.4f, 1f), Color.black };
		floor.torejyarBox = MainPrefabs.torejyarBox;
		// Taken from MainPrefabs so the value FloorBuilder receives always equals each floor's
		// 6-unit ground width.
		floor.floorMargin = MainPrefabs.FloorWidth;
		floor.Xpos = 0f;
		floor.yPos = 0f;

		// The wall that follows the run from behind the start and ends it on contact.
		BlockBleaker wall = B.Add<BlockBleaker>("BlockBleaker");
		// Starts 5 units left of the origin. Its 0.5-wide, 4-high trigger spans y -1.5 to 2.5,
		// which covers the camera's visible -1.3 to 1.9. As a Kinematic body, it moves only when
		// code moves it.
		wall.transform.position = new Vector3(-5f, 0.5f, 0f);
		wall.setting = setting;
		wall.body2d = wall.gameObject.AddComponent<Rigidbody2D>();
		wall.body2d.bodyType = RigidbodyType2D.Kinematic;
		BoxCollider2D wallBox = wall.gameObject.AddComponent<BoxCollider2D>();
		wallBox.size = new Vector2(0.5f, 4f);
		wallBox.isTrigger = true;

		// In front of everything: the fades.
		setting.backSeet = B.Obj("backSeet", canvas, false);
		setting.blackFeed = B.Obj("blackFeed", canvas, false);
		// The black fade's DOTweenAnimation runs for 0.5 seconds.
		setting.blackFeed.AddComponent<DOTweenAnimation>().duration = 0.5f;
	}

	/// <summary>
	/// The battle's layer collision matrix: player 8 (22 while a ghost), enemies 9 and 23 (20 while
	/// hopping back, 24 while blown away, GroundCheker when dead), enemy shots 12, thrown weapons 13.
	/// A ghost passes enemies and shots; a hopping enemy passes the player; the dead touch only the
	/// ground; blown enemies hit enemies, not the player; enemies pass each other; a thrown weapon
	/// leaves its thrower alone.
	/// </summary>
	static void Layers () {
		// Needs a layer named GroundCheker in the project's layer list. IgnoreLayerCollision works
		// on both layers of a pair at once, so each pair needs one call.
		int dead = LayerMask.NameToLayer("GroundCheker");
		foreach(int layer in new int[] { 9, 23, 20, 24, dead, MainPrefabs.ShotLayer }){
			Physics2D.IgnoreLayerCollision(22, layer);
		}
		// dead is in its own list, so dead bodies also pass one another. Layer 0 is not listed,
		// which leaves their contact with the floors.
		foreach(int layer in new int[] { 8, 9, 23, 20, 24, dead, MainPrefabs.ShotLayer, MainPrefabs.ThrowLayer }){
			Physics2D.IgnoreLayerCollision(dead, layer);
		}
		// Only layers 20 and 24 are cut off from the player; layers 9 and 23 keep their player
		// contact.
		Physics2D.IgnoreLayerCollision(20, 8);
		Physics2D.IgnoreLayerCollision(24, 8);
		Physics2D.IgnoreLayerCollision(9, 9);
		Physics2D.IgnoreLayerCollision(23, 23);
		Physics2D.IgnoreLayerCollision(9, 23);
		Physics2D.IgnoreLayerCollision(MainPrefabs.ThrowLayer, 8);
		Physics2D.IgnoreLayerCollision(MainPrefabs.ThrowLayer, 22);
	}

	// ---- small parts ----

	static Atlas Atlas (string name, string sprite, int count) {
		Atlas atlas = B.Add<Atlas>(name, setting.gameObject);
		atlas.sprite = B.Sprites(sprite, count);
		return atlas;
	}

	/// <summary>
	/// An NGUI-style tween that waits until the code plays it.
	/// </summary>
	static T Tween<T> (GameObject obj, float duration) where T : UITweener {
		// Disabled at build time, so the tween does not start on its own.
		T tween = obj.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	static TweenScale Pop (GameObject obj) {
		TweenScale tween = Tween<TweenScale>(obj, 0.2f);
		// Grows to 1.2 times scale over 0.2 seconds.
		tween.to = Vector3.one * 1.2f;
		return tween;
	}

	// ---- reference hub parts ----

	static PoolManerger BuildPool () {
		PoolManerger pool = B.Add<PoolManerger>("PoolManerger", setting.gameObject);
		pool.setting = setting;
		GameObject[] p = MainPrefabs.pools;
		// pools[i] goes to instanceObjN with N = i + 1, matching the poolObjID that MainPrefabs
		// gave it.
		pool.instanceObj1 = p[0]; pool.instanceObj2 = p[1]; pool.instanceObj3 = p[2]; pool.instanceObj4 = p[3];
		pool.instanceObj5 = p[4]; pool.instanceObj6 = p[5]; pool.instanceObj7 = p[6]; pool.instanceObj8 = p[7];
		// Capacity per pool id: 1 DamageText 20, 2 HitEff 10, 3 HPBar 20, 4 Soul 30, 5 Spark 10, 6
		// SkillEff 10, 7 AttackMark 10, 8 HeavyMark 5. The arrays are created empty.
		pool.poolObj1 = new GameObject[20]; pool.poolObj2 = new GameObject[10]; pool.poolObj3 = new GameObject[20]; pool.poolObj4 = new GameObject[30];
		pool.poolObj5 = new GameObject[10]; pool.poolObj6 = new GameObject[10]; pool.poolObj7 = new GameObject[10]; pool.poolObj8 = new GameObject[5];
		return pool;
	}

	// ---- the HUD ----

	static BattleViwe BuildBattleViwe () {
		BattleViwe view = B.Add<BattleViwe>("BattleViwe", canvas);
		view.setting = setting;
		GameObject status = B.Obj("Status", view.gameObject);
		view.UIHPText = B.Label("HPText", status);
		view.UIhpBarSlider = B.Add<Slider>("HPBar", status);
		view.UIEXPText = B.Label("EXPText", status);
		view.UIEXPBarSlider = B.Add<Slider>("EXPBar", status);
		view.levelText = B.Label("levelText", status);
		view.nanidoText = B.Label("nanidoText", status);
		view.distanceText = B.Label("distanceText", status);
		view.totalGameTimeText = B.Label("totalGameTimeText", status);
		// A one-entry array holding the soul icon's tween.
		view.soulSprite = new DOTweenAnimation[] { B.Add<DOTweenAnimation>("soulSprite", status) };
		view.dropParObj = B.Obj("dropParObj", status);
		view.dropPar = B.Label("dropPar", view.dropParObj);
		// Four drop-rate colours, from white through yellow and orange to red.
		view.dropParColor = new Color[] { Color.white, Color.yellow, new Color(1f, 0.6f, 0f, 1f), Color.red };

		// Entry 0 is the start text and entry 1 the game-over text. Each gets a Text and a
		// DOTweenAnimation child.
		view.gametext = new GameObject[2];
		view.gametext[0] = B.Obj("StartText", view.gameObject, false);
		view.gametext[0].AddComponent<Text>();
		B.Add<DOTweenAnimation>("tween", view.gametext[0]);
		view.gametext[1] = B.Obj("GameOverText", view.gameObject, false);
		view.gametext[1].AddComponent<Text>();
		B.Add<DOTweenAnimation>("tween", view.gametext[1]);

		// Three damage text colours, read by index.
		view.damageTextColor = new Color[] { Color.red, Color.white, Color.yellow };
		view.recoverHPText = MainPrefabs.recoverHPText;
		// Seven rich-text colour tags, matching setting.reartyColor in count and hue order, so one
		// rarity index can pick from either.
		view.colorString = new string[] { "<color=#ffffff>", "<color=#88ff88>", "<color=#00ffff>", "<color=#4488ff>", "<color=#ff00ff>", "<color=#ffee00>", "<color=#ff0000>" };

		view.GetMaterialInfoPlate = B.Add<DOTweenAnimation>("GetMaterialInfoPlate", view.gameObject, false);
		view.GetMaterialInfoPlate.duration = 0.3f;
		view.GetMaterialInfoText = B.Label("Text", view.GetMaterialInfoPlate.gameObject);
		view.areaMoveEff = B.Prefab("areaMoveEff");
		view.areaMoveEff.AddComponent<DOTweenAnimation>();

		// The streak counters: title, number, pop and slide-in.
		view.KOcountObj = B.Obj("KOcountObj", view.gameObject, false);
		// The slide tween is added but not stored. The KO, combo and parry groups repeat one
		// pattern: a container with a slide, a title, and a count with a Pop.
		Tween<TweenPosition>(view.KOcountObj, 0.2f);
		view.KOCountTitleText = B.Label("title", view.KOcountObj);
		view.KOCount = B.Label("count", view.KOcountObj);
		view.koTextTween = Pop(view.KOCount.gameObject);
		view.conboCountObj = B.Obj("conboCountObj", view.gameObject, false);
		Tween<TweenPosition>(view.conboCountObj, 0.2f);
		view.ComboCountTitleText = B.Label("title", view.conboCountObj);
		view.ComboCount = B.Label("count", view.conboCountObj);
		view.ComboTextTween = Pop(view.ComboCount.gameObject);
		view.paryCountObj = B.Obj("paryCountObj", view.gameObject, false);
		Tween<TweenPosition>(view.paryCountObj, 0.2f);
		view.ParyCountTitleText = B.Label("title", view.paryCountObj);
		view.paryCount = B.Label("count", view.paryCountObj);
		view.paryTextTween = Pop(view.paryCount.gameObject);

		view.levelUpText = B.Obj("levelUpText", view.gameObject, false);
		view.levelUpEff = MainPrefabs.Effect("levelUpEff");

		// The speech bubble.
		view.shawtWindow = B.Obj("shawtWindow", view.gameObject, false);
		view.shawtWindow.AddComponent<Image>();
		Tween<TweenScale>(view.shawtWindow, 0.2f);
		view.shawtText = Labels("shawtText", view.shawtWindow, 2);
		view.ShawtImage = new Image[] { Img("ShawtImage_0", view.shawtWindow), Img("ShawtImage_1", view.shawtWindow) };
		// The clipping effect goes on the second bubble image only.
		view.clipping = view.ShawtImage[1].gameObject.AddComponent<_2dxFX_Clipping>();
		view.enemyNameText = B.Label("enemyNameText", view.shawtWindow);
		view.shawtColor = new Color[] { Color.white, new Color(1f, 0.9f, 0.9f, 1f) };
		// Both unit atlases hold one sprite per enemy row, and the player atlas one per unit row.
		view.unitAtlas = Atlas("unitAtlas", "unit", EnemyData.EnemyDatas.GetLength(0));
		view.unitAtlas2 = Atlas("unitAtlas2", "unit2", EnemyData.EnemyDatas.GetLength(0));
		view.playerAtlas = Atlas("playerAtlas", "player", PlayerData.UnitDatas.GetLength(0));
		return view;
	}

	static ActionControoler BuildAction () {
		ActionControoler action = B.Add<ActionControoler>("ActionControoler", canvas);
		action.setting = setting;
		// Two colours: white for normal and grey for the other state.
		action.buttonColor = new Color[] { Color.white, Color.gray };
		action.buttonTween = new TweenScale[3];
		action.buttonImage = new Image[3];
		// Jump is a button; attack and charge answer pointer down and up.
		string[] names = { "JumpButton", "AttackButton", "ChageButton" };
		// Each of the three gets an Image and a TweenScale that shrinks to 0.9 over 0.1 seconds.
		for(int i = 0; i < 3; i++){
			GameObject obj = B.Obj(names[i], action.gameObject);
			action.buttonImage[i] = obj.AddComponent<Image>();
			action.buttonTween[i] = Tween<TweenScale>(obj, 0.1f);
			action.buttonTween[i].to = Vector3.one * 0.9f;
		}
		// Only the jump entry gets a Button and a click handler.
		action.buttonImage[0].gameObject.AddComponent<Button>().onClick.AddListener(action.JumpButton);
		action.chageButton = Img("chageGauge", action.buttonImage[2].gameObject);
		// A fillAmount of 0 starts the charge gauge empty.
		action.chageButton.fillAmount = 0f;
		// The flame sits under the charge button and uses a 0.3-second scale tween.
		action.bottonFlameTween = Tween<TweenScale>(B.Obj("bottonFlame", action.buttonImage[2].gameObject, false), 0.3f);
		action.bottonFlameTween.gameObject.AddComponent<Image>();
		action.CgageEndObj = MainPrefabs.Effect("CgageEndObj");
		return action;
	}

	static SkillControoler BuildSkill () {
		SkillControoler skill = B.Add<SkillControoler>("SkillControoler", canvas);
		skill.setting = setting;
		skill.skillObj = new GameObject[4];
		skill.skillIcon = new Image[4];
		skill.skillButtonFlame = new Image[4];
		skill.skillButtonBack = new Image[4];
		skill.timeCountText = new Text[4];
		skill.skillWakuSprite = new Image[4];
		skill.bottonFlameTween = new TweenScale[4];
		// The two colour arrays run in opposite orders: the button goes white then grey, and the
		// icon grey then white.
		skill.buttonColor = new Color[] { Color.white, Color.gray };
		skill.iconColor = new Color[] { Color.gray, Color.white };
		for(int i = 0; i < 4; i++){
			// The index i goes with SkillButton so it knows which of the four buttons was pressed.
			GameObject obj = skill.skillObj[i] = B.Button("SkillButton_" + i, skill.gameObject, skill.SkillButton, i).gameObject;
			skill.skillButtonBack[i] = obj.AddComponent<Image>();
			skill.skillIcon[i] = Img("icon", obj);
			skill.skillButtonFlame[i] = Img("flame", obj);
			skill.skillWakuSprite[i] = Img("waku", obj);
			skill.timeCountText[i] = B.Label("timeCount", obj, false);
			GameObject flame = B.Obj("bottonFlame", obj, false);
			flame.AddComponent<Image>();
			skill.bottonFlameTween[i] = Tween<TweenScale>(flame, 0.3f);
		}
		return skill;
	}

	// ---- the run's windows ----

	static void BuildGame (GameControoler game) {
		GameObject heal = B.Obj("HealItems", canvas);
		// Two healing-item labels, plus two icons that each pop to 1.2 times scale.
		game.healItemText = Labels("healItemText", heal, 2);
		game.healItemIcon = new TweenScale[] { Pop(B.Obj("healItemIcon_0", heal)), Pop(B.Obj("healItemIcon_1", heal)) };
		game.mainButtonObj = B.Obj("mainButtonObj", canvas);
		B.Button("StopButton", game.mainButtonObj, game.StopButton);
		// worldPositionStays false keeps the controllers' local layout. As children of
		// mainButtonObj, they are hidden whenever it is deactivated.
		setting.actionControoler.transform.SetParent(game.mainButtonObj.transform, false);
		setting.skillControoler.transform.SetParent(game.mainButtonObj.transform, false);
		game.rezarectEff = B.Obj("rezarectEff", canvas, false);

		// The clear buttons.
		game.gameClearObj = B.Obj("gameClearObj", canvas, false);
		// Only the next-stage button is stored on the controller; the home and loot buttons are
		// not kept.
		game.nextStageButton = B.Button("NextStargeButton", game.gameClearObj, game.NextStargeButton).gameObject;
		B.Button("BackHomeButton", game.gameClearObj, game.BackHomeButton);
		B.Button("ShowGetItemButton", game.gameClearObj, game.ShowGetItemButton);

		// The game-over window: home, the reward ad, the share.
		game.gameOverWindow = B.Obj("gameOverWindow", canvas, false);
		B.Button("BackHomeButton", game.gameOverWindow, game.BackHomeButton);
		game.AdButtonObj = B.Obj("AdButtonObj", game.gameOverWindow, false);
		ShearButtonScript shear = B.Add<ShearButtonScript>("ShearButton", game.gameOverWindow);
		shear.gameObject.AddComponent<Button>().onClick.AddListener(shear.ShearButton);
		shear.setting = setting;
		// Two text objects under the share button, stored as an array.
		shear.textObj = new GameObject[] { B.Obj("text_0", shear.gameObject), B.Obj("text_1", shear.gameObject) };

		// The old retry panel, which nothing opens.
		GameOverWindow old = B.Add<GameOverWindow>("GameOverWindow", canvas, false);
		old.gameControooler = game;
		old.text = Labels("text", old.gameObject, 3, false);
		old.retryButton = B.Obj("retryButton", old.gameObject, false);
		old.resultButtonText = Labels("resultButtonText", old.retryButton, 2);
		old.hintText = B.Label("hintText", old.gameObject);
		old.adMoviewButton = B.Obj("adMoviewButton", old.gameObject, false);
		old.retryWindow = B.Obj("retryWindow", old.gameObject, false);

		game.materialWindow = BuildMaterialWindow();

		DungeonControoler dungeon = game.dungeonControoler = B.Add<DungeonControoler>("DungeonControoler", canvas, false);
		dungeon.setting = setting;
		// The dungeon list gets its own scroller and DungeonPlate cell.
		dungeon.m_scroller = Scroller("Scroller", dungeon.gameObject);
		DungeonPlate plate = dungeon.m_cellPrefab = Cell<DungeonPlate>("DungeonPlate", 150f);
		plate.text = B.Label("text", plate.gameObject);
		plate.plate = plate.gameObject.AddComponent<Image>();
		plate.color = new Color[] { Color.white, Color.gray };
		// Each dungeon plate is a clickable image whose press calls GameStartButton. Its two
		// colours are white and grey.
		plate.gameObject.AddComponent<Button>().onClick.AddListener(plate.GameStartButton);
		B.Button("CloseButton", dungeon.gameObject, game.CloseDungeonWindow);
	}

	/// <summary>
	/// The loot list (MaterialWindow with its scroller and MaterialPlate cells).
	/// </summary>
	static MaterialWindow BuildMaterialWindow () {
		MaterialWindow window = B.Add<MaterialWindow>("MaterialWindow", canvas, false);
		window.setting = setting;
		ScrollerController list = window.scrollerController = B.Add<ScrollerController>("ScrollerController", window.gameObject);
		list.m_scroller = Scroller("Scroller", window.gameObject);
		GameObject cell = B.Prefab("MaterialPlate");
		// The loot cells are 600 x 150 and built for this window alone, unlike the home lists'
		// shared 600 x 250 cell.
		cell.AddComponent<RectTransform>().sizeDelta = new Vector2(600f, 150f);
		list.m_cellPrefab = Plate<MaterialPlate>(cell, false);
		window.sortText = B.Label("sortText", window.gameObject);
		// Both sort entries are plain objects with no click handler, unlike the home lists, whose
		// entry 0 is a sort button.
		window.sortButton = new GameObject[] { B.Obj("SortButton", window.gameObject, false), B.Obj("SkillSortButton", window.gameObject, false) };
		B.Button("CloseButton", window.gameObject, window.CloseMaterialWindow, true);
		return window;
	}

	static ADController BuildAd () {
		ADController ad = B.Ad(setting, canvas);
		// Two ad movie button objects directly under the canvas.
		ad.adMovieButton = new GameObject[] { B.Obj("adMovieButton_0", canvas, false), B.Obj("adMovieButton_1", canvas, false) };
		// The game-over window's reward ad.
		GameObject adButton = setting.gameControoler.AdButtonObj;
		adButton.AddComponent<Button>().onClick.AddListener(ad.ShowAdMoviewButton);
		return ad;
	}

}
