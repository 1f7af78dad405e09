using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using B = Build;
using static Build;

/// <summary>
/// The Home scene: menus, status, equipment, skills, shop, strengthening, units, help, settings and
/// the dungeon, ranking and exhibition select, run by HomeControoler. The windows start inactive and
/// the controllers open them; one WeaponLevelUpWindow serves as both weaponLevelUpWindow and
/// materialEqipeWindow, and HelpControoler sits on its own list window.
/// </summary>
public static partial class HomeScene
{
	static SettingManerger setting;
	static HomeControoler home;
	static GameObject canvas;

	public static void Build () {
		GameObject cameraObj = B.Obj("Main Camera");
		cameraObj.tag = "MainCamera";
		Camera camera = cameraObj.AddComponent<Camera>();

		// The sound comes first: HomeControoler.Awake may raise an alert, which plays a sound.
		setting = B.Add<SettingManerger>("SettingManerger");
		SoundController sound = B.Sound(81);
		setting.soundController = sound;

		canvas = B.Obj("Canvas");
		setting.ararrtControoler = B.Alert(setting, canvas);
		setting.aDController = B.Ad(setting, canvas);
		home = B.Add<HomeControoler>("HomeControoler");
		setting.homeControoler = home;
		home.setting = setting;
		home.camera = camera;

		setting.skillAtlas = Atlas("skillAtlas", "skill", PlayerData.SkillNameJp.Length);
		setting.MaterialAtlas = Atlas("MaterialAtlas", "material", ItemData.ItemNameJp.Length);
		int abirtyIcons = 1;
		for(int i = 0; i < PlayerData.UnitAbirtyDatas.GetLength(0); i++){
			abirtyIcons = Mathf.Max(abirtyIcons, PlayerData.UnitAbirtyDatas[i, 0] + 1);
		}
		setting.abirtyAtlas = Atlas("abirtyAtlas", "abirty", abirtyIcons);
		setting.reartyText = new string[] { "N", "R", "SR", "SSR", "UR", "LR", "GR" };
		setting.reartyColor = new Color[] { Color.white, Color.green, new Color(0f, 1f, 1f, 1f), Color.blue, new Color(1f, 0f, 1f, 1f), Color.yellow, Color.red };
		setting.ButtonColor = new Color[] { Color.white, Color.gray, Color.black, new Color(1f, 0.6f, 0f, 1f), new Color(0.3f, 0.3f, 0.3f, 1f) };
		setting.kyoukaItemSprite = B.Sprites("kyoukaItem", 3);

		BuildWorld();
		BuildMenu();
		BuildWindows();
		BuildShop();
		BuildKyouka();
		BuildDungeon();
		BuildUnits();
		BuildMusou();
		BuildHelp();
		BuildSettingWindow();
		BuildSmallWindows();
		setting.yesNoButtonControoler = BuildYesNo();
		setting.tyutorealControoler = B.Tyutoreal(setting, canvas, false);
		BuildDebug();

		// In front of everything: the fades.
		setting.blackFeed = B.Obj("blackFeed", canvas, false);
	}

	// ---- small parts ----

	static Atlas Atlas (string name, string sprite, int count) {
		Atlas atlas = B.Add<Atlas>(name, setting.gameObject);
		atlas.sprite = B.Sprites(sprite, count);
		return atlas;
	}

	static GameObject[] Objs (string name, GameObject parent, int count, bool active) {
		GameObject[] objs = new GameObject[count];
		for(int i = 0; i < count; i++){
			objs[i] = B.Obj(name + "_" + i, parent, active);
		}
		return objs;
	}

	/// <summary>
	/// A Button on an object that already exists (the component it calls sits on it).
	/// </summary>
	static Button On (GameObject obj, UnityEngine.Events.UnityAction onClick) {
		Button button = obj.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>
	/// A button drawn as a background Image on itself, an overlay Image and a label, in that order,
	/// as the code reads GetComponentsInChildren&lt;Image&gt;()[0] and [1] and GetComponentInChildren&lt;Text&gt;().
	/// </summary>
	static Button PlateButton (string name, GameObject parent, UnityEngine.Events.UnityAction onClick, bool active = true) {
		Button button = B.Button(name, parent, onClick, active);
		button.gameObject.AddComponent<Image>();
		Img("overlay", button.gameObject);
		B.Label("label", button.gameObject);
		return button;
	}

	static TweenScale Pop (string name, GameObject parent, out Text count) {
		TweenScale tween = B.Add<TweenScale>(name, parent);
		tween.from = Vector3.one;
		tween.to = Vector3.one * 1.2f;
		tween.duration = 0.3f;
		tween.enabled = false;
		count = B.Label("num", tween.gameObject);
		return tween;
	}

	// ---- sound, alerts, ads ----

	// ---- the player in the world and the main menu ----

	static void BuildWorld () {
		home.player = B.Obj("player");
		home.player.transform.position = new Vector3(0f, -1f, 0f);
		home.player.AddComponent<SpriteRenderer>();
		home.playerTween = home.player.AddComponent<TweenPosition>();
		home.playerTween.duration = 1f;
		home.playerTween.enabled = false;
		home.playerAnime = new Animator[] { home.player.AddComponent<Animator>(), B.Add<Animator>("shadow", home.player) };
		home.playerAnimaterData = new RuntimeAnimatorController[6];
		for(int i = 0; i < 6; i++){
			home.playerAnimaterData[i] = new RuntimeAnimatorController("unit_" + i);
		}
		home.playerPos = new Vector3[] { new Vector3(0f, -1f, 0f), new Vector3(2.5f, -1f, 0f), new Vector3(-2.5f, -1f, 0f) };
		home.areaMoveEff = B.Obj("areaMoveEff", null, false);
		home.areaMoveEff.AddComponent<DOTweenAnimation>();
	}

	static void BuildMenu () {
		GameObject gold = B.Obj("Gold", canvas);
		gold.AddComponent<GoldCounter>().goldText = B.Label("goldText", gold);

		GameObject menu = home.meinMenuButton = B.Obj("meinMenuButton", canvas);
		home.buttonGroop = new GameObject[3];

		// The centre: status, skills, units, help, settings, and the ways to both sides.
		GameObject center = home.buttonGroop[0] = B.Obj("centerMenu", menu);
		B.Button("GoDungeonMenuButton", center, home.GoDungeonMenuButton);
		B.Button("GoStrongMenuButton", center, home.GoStrongMenuButton);
		B.Button("StatusButton", center, home.OpenMaterialEquipeWindow, true);
		B.Button("SkillSetButton", center, home.OpenSkillSetWindow, true);
		B.Button("UnitChangeButton", center, home.OpenUnitChangeWindow);
		B.Button("HelpButton", center, home.OpenHelpWindow);
		B.Button("SettingButton", center, home.OpenSettingWindow);
		GameObject[] adButtons = new GameObject[2];
		adButtons[0] = B.Button("AdMovieButton", center, setting.aDController.ShowAdMoviewButton, false).gameObject;

		ShearButtonScript shear = B.Add<ShearButtonScript>("ShearButton", center);
		On(shear.gameObject, shear.ShearButton);
		shear.setting = setting;
		shear.textObj = Objs("text", shear.gameObject, 2, true);

		// The dungeon side: floors, the treasure chest and the way back.
		GameObject dungeon = home.buttonGroop[1] = B.Obj("dungeonMenu", menu, false);
		B.Button("DungeonSelectButton", dungeon, home.OpenDungeonSelectWindow);
		GameObject gatya = B.Button("GetSkillButton", dungeon, home.OpenGetSkillWindow).gameObject;
		home.bage = new GameObject[] { B.Obj("bage", gatya, false) };
		home.bageText = new Text[] { B.Label("Text", home.bage[0]) };
		adButtons[1] = B.Button("AdMovieButton", dungeon, setting.aDController.ShowAdMoviewButton, false).gameObject;
		B.Button("BackCenterButton", dungeon, home.BackCenterButton);

		// The strengthening side: shop, blacksmith, awakening, demons bonus and the way back.
		GameObject strong = home.buttonGroop[2] = B.Obj("strongMenu", menu, false);
		B.Button("ShopButton", strong, home.OpenShopWindow);
		B.Button("KyoukaButton", strong, home.OpenKyoukaWindow, 0);
		B.Button("MusouButton", strong, home.OpenMusouWindow);
		// The blacksmith and the awakening master stand there once their floors are cleared.
		home.kajiyaObj = B.Obj("kajiya");
		home.kajiyaObj.AddComponent<SpriteRenderer>();
		home.kajiyaObj2 = B.Obj("kajiya2");
		home.kajiyaObj2.AddComponent<SpriteRenderer>();
		B.Button("BackCenterButton", strong, home.BackCenterButton);
		setting.aDController.adMovieButton = adButtons;

		home.charaText = new GameObject[5];
		string[] chara = { "kyouka", "gatya", "shop", "kyoukaEff", "musou" };
		for(int i = 0; i < 5; i++){
			home.charaText[i] = B.Obj("charaText_" + chara[i], canvas, false);
		}
		home.backSheet = B.Obj("backSheet", canvas, false);
	}
}
