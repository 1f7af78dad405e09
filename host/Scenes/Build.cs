using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// What the scene builders share: objects, labels, buttons, lists, the blank placeholders that
/// stand in for art and sound, and the controllers that Home and Main both have.
/// </summary>
public static class Build
{
	public static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject(name);
		if(parent != null){
			obj.transform.SetParent(parent.transform, false);
		}
		obj.SetActive(active);
		return obj;
	}

	public static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component {
		return Obj(name, parent, active).AddComponent<T>();
	}

	public static Text Label (string name, GameObject parent, bool active = true) {
		return Add<Text>(name, parent, active);
	}

	/// <summary>
	/// A button whose OnClick calls the handler, as the inspector wires it.
	/// </summary>
	public static Button Button (string name, GameObject parent, UnityAction onClick, bool active = true) {
		Button button = Add<Button>(name, parent, active);
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>
	/// A button whose OnClick calls the handler with the argument set in the scene.
	/// </summary>
	public static Button Button<T> (string name, GameObject parent, UnityAction<T> onClick, T argument, bool active = true) {
		Button button = Add<Button>(name, parent, active);
		button.onClick.AddListener(onClick, argument);
		return button;
	}

	public static Sprite Sprite (string name) {
		return new Sprite(name);
	}

	public static Sprite[] Sprites (string name, int count) {
		Sprite[] sprites = new Sprite[count];
		for(int i = 0; i < count; i++){
			sprites[i] = Sprite(name + "_" + i);
		}
		return sprites;
	}

	public static AudioClip Clip (string name) {
		return new AudioClip(name);
	}

	public static AudioClip[] Clips (string name, int count) {
		AudioClip[] clips = new AudioClip[count];
		for(int i = 0; i < count; i++){
			clips[i] = Clip(name + "_" + i);
		}
		return clips;
	}

	/// <summary>
	/// A prefab: kept out of the scene until it is instantiated or loaded.
	/// </summary>
	public static GameObject Prefab (string name) {
		return Engine.MakePrefab(new GameObject(name));
	}

	public static Image Img (string name, GameObject parent, bool active = true) {
		return Add<Image>(name, parent, active);
	}

	public static Text[] Labels (string name, GameObject parent, int count, bool active = true) {
		Text[] texts = new Text[count];
		for(int i = 0; i < count; i++){
			texts[i] = Label(name + "_" + i, parent, active);
		}
		return texts;
	}

	/// <summary>
	/// A list: an EnhancedScroller whose object also has a ScrollRect with its content.
	/// </summary>
	public static EnhancedScroller Scroller (string name, GameObject parent) {
		GameObject obj = Obj(name, parent);
		EnhancedScroller scroller = obj.AddComponent<EnhancedScroller>();
		obj.AddComponent<ScrollRect>().content = Add<RectTransform>("Content", obj);
		return scroller;
	}

	/// <summary>
	/// A list cell prefab of the given height.
	/// </summary>
	public static T Cell<T> (string name, float height) where T : Component {
		GameObject obj = Prefab(name);
		obj.AddComponent<RectTransform>().sizeDelta = new Vector2(600f, height);
		return obj.AddComponent<T>();
	}

	/// <summary>
	/// One item or skill entry (MaterialPlate): the list cell, and the equipped entry at the top of
	/// the equip lists. texts 2-9 are the item stats (8 and 9 in rows of their own), the
	/// MagicTexts the skill's.
	/// </summary>
	public static T Plate<T> (GameObject obj, bool skillFlg) where T : MaterialPlate {
		T plate = obj.AddComponent<T>();
		plate.skillFlg = skillFlg;
		plate.text = new Text[11];
		plate.text[0] = Label("name", obj);
		plate.text[1] = Label("rearty", obj);
		plate.iconSprite = new Image[] { Img("icon", obj), Img("frame", obj), Img("frame2", obj) };
		plate.textObj = new GameObject[] { Obj("textObj_0", obj), Obj("textObj_1", obj) };
		for(int i = 2; i < 8; i++){
			plate.text[i] = Label("text_" + i, plate.textObj[0]);
		}
		plate.text[8] = Label("text_8", Obj("rangeRow", plate.textObj[0]));
		plate.text[9] = Label("text_9", Obj("speedRow", plate.textObj[0]));
		plate.text[10] = Label("kind", obj);
		plate.MagicText = Labels("MagicText", plate.textObj[1], 2);
		plate.equipeMark = Obj("equipeMark", obj, false);
		plate.equipeMark.AddComponent<Text>();

		plate.buttonObj = Button("buttonObj", obj, plate.Button).gameObject;
		plate.buttonObj.AddComponent<Image>();
		Img("overlay", plate.buttonObj);
		plate.buttonText = new Text[2];
		plate.button = plate.buttonText[0] = Label("label", plate.buttonObj);
		plate.goldTextObj = Obj("gold", plate.buttonObj, false);
		plate.buttonText[1] = Label("goldText", plate.goldTextObj);

		plate.itemRockMark = Button("itemRockMark", obj, plate.ProtectionButton).gameObject;
		plate.itemRockMark.AddComponent<Image>();
		plate.protectioButtonSprite = Sprites("protection", 2);
		return plate;
	}

	// ---- the controllers Home and Main both have ----

	public static SoundController Sound (int clips) {
		GameObject obj = Obj("SoundController");
		obj.AddComponent<AudioSource>();
		SoundController sound = obj.AddComponent<SoundController>();
		sound.audioSoce = Clips("se", clips);
		sound.Lisner = Obj("Lisner", obj);
		sound.Lisner.AddComponent<AudioListener>();
		sound.buttonSprite = Sprites("soundButton", 2);
		sound.BGM = Clips("bgm", 4);

		GameObject bgm = Prefab("BGMObj");
		bgm.tag = "BGMObj";
		bgm.AddComponent<AudioSource>();
		bgm.AddComponent<AudioDontDestroy>();
		sound.instanceBGMObj = bgm;
		return sound;
	}

	public static ArarrtControoler Alert (SettingManerger setting, GameObject canvas) {
		ArarrtControoler alert = Add<ArarrtControoler>("ArarrtControoler", canvas);
		alert.setting = setting;
		alert.arrartColor = new Color[] { Color.white, Color.red, Color.yellow };
		alert.arrartWindow = Obj("arrartWindow", alert.gameObject, false);
		alert.arrartWindow.AddComponent<DOTweenAnimation>().duration = 0.3f;
		Label("Text", alert.arrartWindow);
		return alert;
	}

	/// <summary>
	/// The ad controller, with the banner receiver of its ShowBanner/HideBanner messages.
	/// </summary>
	public static ADController Ad (SettingManerger setting, GameObject canvas) {
		ADController ad = Add<ADController>("ADController");
		ad.gameObject.AddComponent<GoogleMobileAdBanner>();
		ad.setting = setting;
		ad.loadingScreen = Obj("loadingScreen", canvas, false);
		ad.unityAdsButton = Add<UnityAdsButton>("UnityAdsButton");
		ad.unityAdsButton.aDController = ad;
		ad.unityAdsButton.soundControler = setting.soundController;
		return ad;
	}

	/// <summary>
	/// The YES/NO dialog and the fade before a scene change (the black sheet and its image).
	/// </summary>
	public static YesNoButtonControoler YesNo (SettingManerger setting, GameObject canvas) {
		YesNoButtonControoler yesNo = Add<YesNoButtonControoler>("YesNoWindow", canvas, false);
		yesNo.setting = setting;
		yesNo.text = Label("text", yesNo.gameObject);
		yesNo.buttonLabel = new Text[2];
		yesNo.buttonLabel[0] = Label("Text", Button("YesButton", yesNo.gameObject, yesNo.Button1).gameObject);
		yesNo.buttonLabel[1] = Label("Text", Button("NoButton", yesNo.gameObject, yesNo.Button2).gameObject);
		GameObject feed = Obj("backFeed", canvas, false);
		yesNo.backFeedObj = new DOTweenAnimation[] { feed.AddComponent<DOTweenAnimation>(), Add<DOTweenAnimation>("image", feed) };
		return yesNo;
	}

	public static TyutorealControoler Tyutoreal (SettingManerger setting, GameObject canvas, bool active) {
		TyutorealControoler tyutoreal = Add<TyutorealControoler>("TyutorealControoler", canvas, active);
		tyutoreal.setting = setting;
		tyutoreal.soundController = setting.soundController;
		GameObject window = tyutoreal.textWindow = Obj("textWindow", tyutoreal.gameObject, false);
		tyutoreal.titletText = Label("titletText", window);
		tyutoreal.TextLabel = Label("TextLabel", window);
		tyutoreal.nextButton = Button("NextButton", window, tyutoreal.NextButton).gameObject;
		tyutoreal.BackButtonObj = Button("BackButton", window, tyutoreal.BackButton).gameObject;
		tyutoreal.closeButton = Button("OKButton", window, tyutoreal.OKButton).gameObject;
		return tyutoreal;
	}
}
