/*
 * Tests Home's own features and supplies the helpers HomeShopTests uses too. Save builds a started
 * game on a fresh save. A test then changes PlayerPrefs, calls Load to open Home and run its first
 * 0.1 s, and drives it with Play.Run commands. TapOn, Alert and Printed act on or read the scene
 * and host output, while Skill and Ago write records and timestamps in the save's own formats.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Home's own jobs, each through the scene as the host builds it and driven with
/// host commands, on a save made here.
/// </summary>
public class HomeTests
{
	/// <summary>
	/// A started game: the new-game save, tutorials 0 and 4 seen, today's login bonus taken and the
	/// review asked; the caller tweaks it, then loads Home.
	/// </summary>
	public static void Save () {
		Play.Fresh();
		// Cleared here so no window counts as open when Home starts.
		GlobalParam.windowOpenFlg[0] = false;
		GlobalParam.windowOpenFlg[1] = false;
		GlobalParam.windowOpenFlg[2] = false;
		GlobalParam.loginAdButton = false;
		GetState.GameDataInstance();
		PlayerPrefs.SetInt("TrainingTyutorealFlg0", 1);
		PlayerPrefs.SetInt("TrainingTyutorealFlg4", 1);
		// Ticks of now, the format Ago also writes, mark today's login bonus as taken.
		PlayerPrefs.SetString("GetLoginBunasTime", DateTime.Now.Ticks.ToString());
		PlayerPrefs.SetInt("ReviewWindowFlg", 1);
	}

	public static HomeControoler Load () {
		Play.Load("Home");
		// The 0.1 s wait lets Home's start-up run. On a save without GameDataInstance, that
		// start-up builds the save and moves to Event, as the first-run test shows.
		Play.Run("wait 0.1");
		return Play.Find<HomeControoler>();
	}

	/// <summary>
	/// Taps method on the first active instance of T that pick accepts, as `tap T#n.method`.
	/// </summary>
	public static string TapOn<T> (Func<T, bool> pick, string method, string args = "") where T : Component {
		// Only components on active objects count, in Program.AllObjects order; n is the chosen
		// one's place in that list.
		T[] active = Program.AllObjects().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).ToArray();
		int n = Array.FindIndex(active, c => pick(c));
		// A pick matching nothing fails here with a message rather than tapping #-1.
		Assert.True(n >= 0, "no " + typeof(T).Name + " to tap");
		// Returns the host's reply, such as "ok" or "button is disabled".
		return Play.Run("tap " + typeof(T).Name + "#" + n + "." + method + " " + args);
	}

	public static string Alert () {
		ArarrtControoler alert = Play.Find<ArarrtControoler>();
		// Null when the alert window is hidden; otherwise the string of its first Text.
		return alert.arrartWindow.activeSelf ? alert.arrartWindow.GetComponentInChildren<Text>().text : null;
	}

	public static string Ago (TimeSpan span) {
		// The ticks, as a string, of the moment span ago, for timestamp keys such as
		// GetLoginBunasTime and GetShearButtonTime.
		return (DateTime.Now - span).Ticks.ToString();
	}

	[Fact]
	public void FirstRunMakesTheSaveGoesToTheOpeningThenShowsTutorials0And4 () {
		Play.Fresh();
		Play.Load("Home");
		HomeControoler home = Play.Find<HomeControoler>();
		// Checked straight after the load, before any wait has run Home's start-up.
		Assert.False(home.kajiyaObj.activeSelf);
		Assert.False(home.kajiyaObj2.activeSelf);
		Play.Run("wait 0.1");
		// After 0.1 s the first run has written the new-game weapon and skill records and moved to
		// the opening.
		Assert.Equal("0:5:0:0:100:24:-1:-1:-1:-1:-1:-1:0:1:0:0:", PlayerPrefs.GetString("ItemData0"));
		Assert.Equal("33:0:15:0:0:0:0:0:0:0:0:1200:0:0:0:0:1:", PlayerPrefs.GetString("SkillData0"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameDataInstance"));
		Assert.Equal("Event", Application.loadedLevelName);

		// Each reload shows the next unseen tutorial: 0 (three pages), then 4 (one page).
		Load();
		Play.Run("wait 1");
		Assert.Equal("About this game", Play.Find<TyutorealControoler>().titletText.text);
		Play.Run("tap TyutorealControoler.NextButton");
		Play.Run("tap TyutorealControoler.NextButton");
		Assert.Equal("ok", Play.Run("tap TyutorealControoler.OKButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg0"));

		Load();
		Play.Run("wait 1");
		Assert.Equal("About Equipment", Play.Find<TyutorealControoler>().titletText.text);
		Play.Run("tap TyutorealControoler.OKButton");
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg4"));
		Play.Run("wait 1");
		// Window flag 0 is clear once the last tutorial closes.
		Assert.False(GlobalParam.windowOpenFlg[0]);
	}

	[Fact]
	public void LoginBonusGivesATicketAnd50GoldOnceADayAndTheAdTriplesIt () {
		Save();
		// Without the key, Home grants the bonus on load: 50 gold and one ticket.
		PlayerPrefs.DeleteKey("GetLoginBunasTime");
		HomeControoler home = Load();
		Assert.True(home.loginBunasWindow.activeSelf);
		Assert.Equal(50, PlayerPrefs.GetInt("Gem"));
		Assert.Equal(1, PlayerPrefs.GetInt("ParkGatyaTcikets"));

		// The ad triples both: 50 → 150 gold and 1 → 3 tickets, and the text updates.
		Play.Run("tap HomeControoler.ShowAdButton_Login");
		Play.Run("wait 0.2");
		Assert.Equal(150, PlayerPrefs.GetInt("Gem"));
		Assert.Equal(3, PlayerPrefs.GetInt("ParkGatyaTcikets"));
		Assert.Equal("x 150", home.logionBunasSoulText.text);
		Assert.Equal("The reward is tripled!", Alert());

		Play.Run("tap HomeControoler.CloseLogionButton");
		Play.Run("wait 1");
		Assert.False(home.loginBunasWindow.activeSelf);
		// Badge 0 now counts the 3 tickets, and the gold counter shows 150 a second after closing.
		Assert.Equal("3", home.bageText[0].text);
		Assert.Equal("150", Play.Find<GoldCounter>().goldText.text);

		// A bonus taken 23 hours ago blocks another, leaving gold at 150.
		PlayerPrefs.SetString("GetLoginBunasTime", Ago(TimeSpan.FromHours(23)));
		home = Load();
		Assert.False(home.loginBunasWindow.activeSelf);
		Assert.Equal(150, PlayerPrefs.GetInt("Gem"));
	}

	[Fact]
	public void NavigationMovesThePlayerAndShowsThatSidesButtons () {
		Save();
		PlayerPrefs.SetInt("Gem", 300);
		HomeControoler home = Load();
		Assert.Equal("300", Play.Find<GoldCounter>().goldText.text);

		// Leaving the centre hides its buttons at once. Group 1 shows after the 1 s walk, with the
		// player at playerPos[1].
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Assert.False(home.buttonGroop[0].activeSelf);
		Play.Run("wait 1");
		Assert.True(home.buttonGroop[1].activeSelf);
		Assert.Equal(home.playerPos[1], home.player.transform.position);

		Play.Run("tap HomeControoler.BackCenterButton");
		Play.Run("wait 1");
		Assert.True(home.buttonGroop[0].activeSelf);
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Assert.True(home.buttonGroop[2].activeSelf);
		// The strengthening side (group 2) flips the player's sprite.
		Assert.True(home.player.GetComponent<SpriteRenderer>().flipX);
	}

	[Fact]
	public void StatusShowsTheSlotsAndEquippingChangesTheStats () {
		Save();
		// A steel sword, two gloves, and the ability that opens a second accessory slot.
		GetState.SetItemData(new long[] { 2, 10, 0, 0, 104, 24, -1, -1, -1, -1, -1, -1, 0, 1, 0, 0, 0 }, 2);
		GetState.SetItemData(new long[] { 40, 2, 0, 0, 5, 0, -1, -1, -1, -1, -1, -1, 0, 1, 0, 0, 0 }, 3);
		GetState.SetItemData(new long[] { 41, 6, 0, 0, 6, 0, -1, -1, -1, -1, -1, -1, 1, 1, 0, 0, 0 }, 4);
		PlayerPrefs.SetInt("UnitAbirtyClear4", 1);
		HomeControoler home = Load();
		WeaponLevelUpWindow status = home.weaponLevelUpWindow;

		Play.Run("tap HomeControoler.OpenMaterialEquipeWindow true");
		Assert.Equal("1", status.paramText[1].text);
		Assert.Equal("0 / 100", status.paramText[2].text);
		Assert.Equal("Lv.1\nBronze Sword", status.materialNameText[0].text);
		Assert.Equal("Not equipped", status.materialNameText[2].text);
		string atk = status.paramText[4].text;

		// The occupied weapon slot asks first.
		Play.Run("tap WeaponLevelUpWindow.MaterialChangeButton 0");
		// materialIndex 0 with windowType 0 is the first weapon plate. After Yes, item 2 sits in
		// slot 0 and paramText[4] has changed.
		TapOn<MaterialPlate>(p => p.materialIndex == 0 && p.windowType == 0, "Button");
		Assert.True(home.epuipeYesNoWindow.gameObject.activeSelf);
		Play.Run("tap EpuipeYesNoWindow.YesButton");
		Assert.Equal(2, PlayerPrefs.GetInt("EpuipeMaterial_0"));
		Assert.True(status.gameObject.activeSelf);
		Assert.Equal("Lv.1\nSteel Sword", status.materialNameText[0].text);
		Assert.NotEqual(atk, status.paramText[4].text);

		// An empty slot takes the glove at once; a second glove is refused.
		Play.Run("tap WeaponLevelUpWindow.MaterialChangeButton 2");
		TapOn<MaterialPlate>(p => GetState.haveMaterialDataList[p.materialIndex].dataIndex == 3, "Button");
		Assert.Equal(3, PlayerPrefs.GetInt("EpuipeMaterial_2"));
		Play.Run("tap WeaponLevelUpWindow.MaterialChangeButton 3");
		// The second glove is picked as a list plate whose object name contains Clone. The refusal
		// leaves slot 3 at -1.
		TapOn<MaterialPlate>(p => p.windowType == 0 && p.gameObject.name.Contains("Clone"), "Button");
		Assert.Equal("You can not equip two or more accessories of the same type.", Alert());
		Assert.Equal(-1, PlayerPrefs.GetInt("EpuipeMaterial_3"));
	}

	/// <summary>
	/// A skill record built from PlayerData.SkillDatas row as the treasure gives one (level 1).
	/// </summary>
	public static void Skill (int dataIndex, int row, int rarity) {
		// The record has seventeen fields. Column 1 of the row goes to field 0, and columns 2 to
		// 13 go to the same fields. Field 14 takes the rarity, field 16 is 1, and fields 1 and 15
		// stay 0. For example, Skill(1, 0, 3) stores row 0 as SkillData1 with rarity 3.
		long[] data = new long[17];
		data[0] = PlayerData.SkillDatas[row, 1];
		for(int i = 2; i < 14; i++){
			data[i] = PlayerData.SkillDatas[row, i];
		}
		data[14] = rarity;
		data[16] = 1;
		GetState.SetSkillData(data, dataIndex);
	}

	/// <summary>
	/// What the host prints while a command runs (URLs, the share sheet).
	/// </summary>
	public static string Printed (string line) {
		System.IO.TextWriter was = Console.Out;
		System.IO.StringWriter printed = new System.IO.StringWriter();
		// Console.Out is swapped for a StringWriter only while the command runs. finally restores
		// the old writer even if Run throws.
		Console.SetOut(printed);
		try{
			Play.Run(line);
		}finally{
			Console.SetOut(was);
		}
		return printed.ToString();
	}

	[Fact]
	public void ASkillFromTheListFillsTheSlotAndTheSameSkillTwiceIsRefused () {
		Save();
		Skill(1, 0, 1);
		Skill(2, 10, 0);
		HomeControoler home = Load();
		// Skill 3 repeats data index 0's first field in a record shaped like the new-game
		// SkillData0, and is refused as the same type. Skill 1 (row 0) fills slot 1.
		long unique = GetState.SkillIndexData(0)[0];
		GetState.SetSkillData(new long[] { unique, 0, 15, 0, 0, 0, 0, 0, 0, 0, 0, 1200, 0, 0, 0, 0, 1 }, 3);

		Play.Run("tap HomeControoler.OpenMaterialEquipeWindow true");
		Play.Run("tap WeaponLevelUpWindow.SetSkillButton 1");
		Assert.True(home.skillWindow.gameObject.activeSelf);
		TapOn<MaterialPlate>(p => p.skillFlg && GetState.haveSkillDataList[p.materialIndex].dataIndex == 3, "Button");
		Assert.Equal("You can not equip two or more skills of the same type.", Alert());
		TapOn<MaterialPlate>(p => p.skillFlg && GetState.haveSkillDataList[p.materialIndex].dataIndex == 1, "Button");
		Assert.Equal(1, PlayerPrefs.GetInt("EquipeSkill_1"));
		Assert.False(home.skillWindow.gameObject.activeSelf);
		Assert.Equal("Lv.1 " + PlayerData.SkillNameEn[PlayerData.SkillDatas[0, 1]], home.weaponLevelUpWindow.skillNameText[1].text);

		Play.Run("tap HomeControoler.CloseMaterialEquipeWindow");
		Play.Run("tap HomeControoler.OpenSkillSetWindow true");
		// The skill-set window shows the slot-1 skill, while slot 2 still shows its locked button.
		Assert.True(home.setSkillWindow.skillPlate[1].gameObject.activeSelf);
		Assert.Equal("Lv.1 " + PlayerData.SkillNameEn[PlayerData.SkillDatas[0, 1]], home.setSkillWindow.skillPlate[1].text[0].text);
		Assert.True(home.setSkillWindow.dontUnlockSkillButton[2].activeSelf);
	}

	[Fact]
	public void SettingsShowTheStoredValuesAndSaveChangesAndSoundSwitchMutes () {
		Save();
		// The stored 0–100 value drives the BGM source at a hundredth of it: 80 shows as 80, and
		// 40 gives volume 0.4.
		PlayerPrefs.SetFloat("BGMVol", 80);
		HomeControoler home = Load();
		Play.Run("tap HomeControoler.OpenSettingWindow");
		Assert.Equal("80", home.settingWindow.BGMVolText.text);
		Assert.Equal(80f, home.settingWindow.BGMSlider.value);
		Assert.Equal("N", home.settingWindow.autoItemSellText.text);

		Play.Run("tap SettingWindow.ChangeBGMVol 40");
		// Setting 1 shows as R; the item setting, left at its default, shows N.
		Play.Run("tap SettingWindow.ChangeAutoSkillSellRearty 1");
		Assert.Equal(40f, PlayerPrefs.GetFloat("BGMVol"));
		SoundController sound = Play.Find<SoundController>();
		Assert.Equal(0.4f, sound.BGMObj.volume, 3);
		Assert.Equal(1, PlayerPrefs.GetInt("AutoSkillSellRearty"));
		Assert.Equal("R", home.settingWindow.autoSkillSellText.text);

		// The switch stores Off, mutes the BGM source and shows the second button sprite. A reload
		// keeps both the mute and the 0.4 volume.
		Play.Run("tap SoundController.SoundSwich");
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.True(sound.BGMObj.mute);
		Assert.Equal(sound.buttonSprite[1], sound.soundButton.sprite);
		Play.Run("tap HomeControoler.CloseSettingWindow");

		home = Load();
		Assert.True(Play.Find<SoundController>().BGMObj.mute);
		Assert.Equal(0.4f, Play.Find<SoundController>().BGMObj.volume, 3);
	}

	[Fact]
	public void HelpPagesThroughATopicAndBackToTheList () {
		Save();
		HomeControoler home = Load();
		Play.Run("tap HomeControoler.OpenHelpWindow");
		HelpControoler help = home.helpControoler;
		Assert.Equal("About Parrying", help.titleLabel[2].text);
		// Topic 2 opens with no back button. Five Next taps reach a page where Next hides, and
		// Back shows it again.
		Play.Run("tap HelpButton#2.Button");
		Assert.Equal("About Parrying", help.TitleLabel.text);
		Assert.False(help.backButton.activeSelf);
		for(int i = 0; i < 5; i++){
			Assert.Equal("ok", Play.Run("tap HelpControoler.NextButton"));
		}
		Assert.False(help.nextButton.activeSelf);
		Play.Run("tap HelpControoler.BackButton");
		Assert.True(help.nextButton.activeSelf);
		Play.Run("tap HelpControoler.CloseHelpWindow");
		Assert.True(help.helpListWindow.activeSelf);
		Assert.False(help.textWindow.activeSelf);
		// The privacy-policy jump is seen only as the OpenURL line the host prints.
		Assert.Contains("OpenURL https://apps.example/home/privacy-policy", Printed("tap HelpControoler.PrivacyPolicyJump"));
		Play.Run("tap HomeControoler.CloseHelpWindow");
		Assert.False(help.gameObject.activeSelf);
		Assert.False(GlobalParam.windowOpenFlg[0]);
	}

	[Fact]
	public void ReviewWindowShowsOnceAndJumpsToTheStore () {
		Save();
		// Review not yet asked, LastClearArea 5 and the login bonus taken an hour ago: Home shows
		// the review window on load. It saves ReviewWindowFlg 1 at once, so the later load skips
		// it.
		PlayerPrefs.SetInt("ReviewWindowFlg", 0);
		PlayerPrefs.SetInt("LastClearArea", 5);
		PlayerPrefs.SetString("GetLoginBunasTime", Ago(TimeSpan.FromHours(1)));
		HomeControoler home = Load();
		Assert.True(home.scialWindow.gameObject.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("ReviewWindowFlg"));
		Assert.Contains("OpenURL http://play.google.com/store/apps/details?id=", Printed("tap ScialWindow.ReviewWebJump"));
		Play.Run("tap ScialWindow.CloseReviewButton");
		Assert.False(home.scialWindow.gameObject.activeSelf);
		// Window flag 0 is clear within 0.3 s of closing.
		Play.Run("wait 0.3");
		Assert.False(GlobalParam.windowOpenFlg[0]);

		home = Load();
		Assert.False(home.scialWindow.gameObject.activeSelf);
	}

	[Fact]
	public void ShareGives100GoldASecondLaterAndHidesTheButtonFor3Days () {
		Save();
		PlayerPrefs.SetInt("Gem", 10);
		Load();
		// Sharing prints the share text. The 100 gold arrive only after about a second (10 → 110),
		// and the button is removed.
		string shared = Printed("tap ShearButtonScript.ShearButton");
		Assert.Contains("I am playing with Hack & Slash Hero!", shared);
		Assert.Equal(10, PlayerPrefs.GetInt("Gem"));
		Play.Run("wait 1.1");
		Assert.Equal(110, PlayerPrefs.GetInt("Gem"));
		Assert.Equal("Earned 100 Gold!", Alert());
		Assert.Null(Play.Find<ShearButtonScript>());

		// A reload keeps it hidden; with GetShearButtonTime 3 days ago, it returns.
		Load();
		Assert.Null(Play.Find<ShearButtonScript>());
		PlayerPrefs.SetString("GetShearButtonTime", Ago(TimeSpan.FromDays(3)));
		Load();
		Assert.NotNull(Play.Find<ShearButtonScript>());
	}

	[Fact]
	public void RewardAdGives200GoldAndHidesTheButtonsFor9Minutes () {
		Save();
		PlayerPrefs.SetInt("Gem", 0);
		Load();
		ADController ad = Play.Find<ADController>();
		Assert.True(ad.adMovieButton[0].activeSelf);
		// While the ad shows, window flag 1 is set. 0.1 s later the gold goes 0 → 200, the flag is
		// clear and the button is hidden and disabled.
		Play.Run("tap ADController.ShowAdMoviewButton");
		Assert.True(GlobalParam.windowOpenFlg[1]);
		Play.Run("wait 0.1");
		Assert.Equal(200, PlayerPrefs.GetInt("Gem"));
		Assert.Equal("Earned 200 Gold!", Alert());
		Assert.False(ad.adMovieButton[0].activeSelf);
		Assert.False(GlobalParam.windowOpenFlg[1]);
		Assert.Equal("button is disabled", Play.Run("tap ADController.ShowAdMoviewButton"));

		// AdButtonTime is a DateTime string, not ticks. 8 minutes ago keeps the button hidden, and
		// 10 minutes ago shows it.
		PlayerPrefs.SetString("AdButtonTime", (DateTime.Now - TimeSpan.FromMinutes(8)).ToString());
		Load();
		Assert.False(Play.Find<ADController>().adMovieButton[0].activeSelf);
		PlayerPrefs.SetString("AdButtonTime", (DateTime.Now - TimeSpan.FromMinutes(10)).ToString());
		Load();
		Assert.True(Play.Find<ADController>().adMovieButton[0].activeSelf);
	}

	[Fact]
	public void DebugPanelEditsTheSaveAndSpaceTakesAScreenShot () {
		Save();
		Load();
		Play.Run("tap bugScpiot.DebugWindow");
		Assert.True(Play.Find<bugScpiot>().debugWindow.activeSelf);
		Play.Run("tap bugScpiot.AreaPlus 10");
		Play.Run("tap bugScpiot.Level 1");
		Play.Run("tap bugScpiot.AddGold");
		Play.Run("tap bugScpiot.MusouPower");
		Assert.Equal(10, PlayerPrefs.GetInt("LastClearArea"));
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerLevel"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockPoint"));
		Assert.Equal(1000, PlayerPrefs.GetInt("Gem"));
		Assert.Equal(100, PlayerPrefs.GetInt("BattlePoints"));
		Assert.Equal("エリア 10 : pt 0", Play.Find<bugScpiot>().clearArea.text);

		// The Space key must add exactly one new PNG to Application.dataPath; files present before
		// are excluded.
		string[] before = System.IO.Directory.GetFiles(Application.dataPath, "*.png");
		Play.Run("key Space");
		Assert.Single(System.IO.Directory.GetFiles(Application.dataPath, "*.png").Except(before));

		// Reset wipes progress and rebuilds the new-game save within 0.1 s, then moves to Event as
		// a first run does.
		Play.Run("tap bugScpiot.DetaReset");
		Play.Run("wait 0.1");
		Assert.Equal(0, PlayerPrefs.GetInt("LastClearArea"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameDataInstance"));
		Play.Run("wait 0.1");
		Assert.Equal("Event", Application.loadedLevelName);
	}
}
