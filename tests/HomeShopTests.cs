/*
 * Drives Home's side menus through host commands on a save from HomeTests.Save, tweaked per test
 * with PlayerPrefs and opened with HomeTests.Load. Each test checks both the saved keys and what
 * the windows show. Prices and payouts are read from the gold before and after each action. Plates
 * in lists are tapped through HomeTests.TapOn, which chooses one by a predicate on its data.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Home's treasure, shop, strengthening, awakening, demons bonus, units and abilities,
/// through the scene as the host builds it, on a save made here (HomeTests.Save).
/// </summary>
public class HomeShopTests
{
	[Fact]
	public void TreasureChestTakesATicketOpensAndSavesTheDrawnSkill () {
		HomeTests.Save();
		// One ticket, so the first draw is paid with it rather than with gold.
		PlayerPrefs.SetInt("ParkGatyaTcikets", 1);
		HomeControoler home = HomeTests.Load();
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1");
		Play.Run("tap HomeControoler.OpenGetSkillWindow");
		Play.Run("wait 1");
		YesNoButtonControoler yesNo = Play.Find<YesNoButtonControoler>();
		// The confirm dialog reports the ticket count before anything is spent.
		Assert.Contains("Treasure tickets:1", yesNo.text.text);
		Play.Run("tap YesNoButtonControoler.Button1");
		Assert.Equal(0, PlayerPrefs.GetInt("ParkGatyaTcikets"));
		// Badge 0 and the main menu hide while a DestroyObj is in the scene.
		Assert.False(home.bage[0].activeSelf);
		Assert.False(home.meinMenuButton.activeSelf);
		Assert.NotNull(Play.Find<DestroyObj>());

		// After 1.6 s the DestroyObj is gone and the result window shows the new skill. The skill
		// is saved as SkillData1 and named at level 1 from its first field.
		Play.Run("wait 1.6");
		Assert.Null(Play.Find<DestroyObj>());
		Assert.True(home.skillGatyaWindow.window.activeSelf);
		Assert.True(PlayerPrefs.HasKey("SkillData1"));
		Assert.StartsWith("Lv.1 " + PlayerData.SkillNameEn[GetState.SkillIndexData(1)[0]], home.skillGatyaWindow.nameText.text);
		Play.Run("tap HomeControoler.CloseGatyaWindow");
		Assert.False(home.skillGatyaWindow.gameObject.activeSelf);
		Assert.True(home.meinMenuButton.activeSelf);

		// Without a ticket it costs 100 gold.
		PlayerPrefs.SetInt("Gem", 50);
		// Reloading Home rebuilds the scene on the same save, with the ticket already spent above.
		HomeTests.Load();
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1");
		Play.Run("tap HomeControoler.OpenGetSkillWindow");
		Play.Run("wait 1");
		Play.Run("tap YesNoButtonControoler.Button1");
		Assert.Equal("You do not have enough gold.", HomeTests.Alert());
		Assert.Equal(50, PlayerPrefs.GetInt("Gem"));
	}

	[Fact]
	public void ShopSellsStonesAndHealItemsForGold () {
		HomeTests.Save();
		// Start with 250 gold. The heal item (plate #3) takes it to 150 and the stone (plate #0)
		// to 50, so the second heal item (plate #4) is then refused.
		PlayerPrefs.SetInt("Gem", 250);
		HomeControoler home = HomeTests.Load();
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Play.Run("tap HomeControoler.OpenShopWindow");
		Play.Run("wait 1.5");
		Assert.True(home.shopWindow.activeSelf);
		Play.Run("tap SpecialItemPlate#3.ByuButton");
		Assert.Equal(1, PlayerPrefs.GetInt("HealItem_0"));
		Assert.Equal(150, PlayerPrefs.GetInt("Gem"));
		Assert.Equal("x1", home.healItemNum[0].text);
		Assert.Equal("You bought it.", HomeTests.Alert());
		Play.Run("tap SpecialItemPlate#0.ByuButton");
		Assert.Equal(1, PlayerPrefs.GetInt("KyoukaItem_0"));
		Assert.Equal("x1", home.kyoukaWindow.kyoukaItemNum[0].text);
		Play.Run("tap SpecialItemPlate#4.ByuButton");
		Assert.Equal("You do not have enough gold.", HomeTests.Alert());
		Assert.Equal(0, PlayerPrefs.GetInt("HealItem_1"));
		Play.Run("wait 1");
		Assert.Equal("50", Play.Find<GoldCounter>().goldText.text);
	}

	[Fact]
	public void SellWindowSellsByRarityLocksAndSellsAllTheRest () {
		HomeTests.Save();
		PlayerPrefs.SetInt("Gem", 0);
		// Weapons go in at data indexes 2, 3 and 4, with a rarity-3 skill at index 1. The sell
		// window then lists three weapons.
		GetState.SetItemData(new long[] { 5, 21, 0, 0, 110, 23, 6, 35, -1, -1, -1, -1, 2, 1, 0, 0, 0 }, 2);
		GetState.SetItemData(new long[] { 1, 7, 0, 0, 102, 24, -1, -1, -1, -1, -1, -1, 0, 1, 0, 0, 0 }, 3);
		GetState.SetItemData(new long[] { 2, 10, 0, 0, 104, 24, -1, -1, -1, -1, -1, -1, 1, 1, 0, 0, 0 }, 4);
		HomeTests.Skill(1, 0, 3);
		HomeControoler home = HomeTests.Load();
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Play.Run("tap HomeControoler.OpenShopWindow");
		Play.Run("wait 1.5");
		Play.Run("tap HomeControoler.OpenSellWindow");
		Assert.Equal(3, GetState.haveMaterialDataList.Count);

		// Gold goes 0 → 3 for item 2, then 3 → 5 when the sell-all takes item 4, and 5 → 10 for
		// the skill.
		HomeTests.TapOn<MaterialPlate>(p => GetState.haveMaterialDataList[p.materialIndex].dataIndex == 2, "Button");
		Assert.False(PlayerPrefs.HasKey("ItemData2"));
		Assert.Equal(3, PlayerPrefs.GetInt("Gem"));

		// Item 3 is locked (ProtectionItem3 = 1). Its sell button is then disabled and the
		// sell-all keeps it.
		HomeTests.TapOn<MaterialPlate>(p => GetState.haveMaterialDataList[p.materialIndex].dataIndex == 3, "ProtectionButton");
		Assert.Equal(1, PlayerPrefs.GetInt("ProtectionItem3"));
		Assert.Equal("button is disabled", HomeTests.TapOn<MaterialPlate>(p => GetState.haveMaterialDataList[p.materialIndex].dataIndex == 3, "Button"));

		Play.Run("tap MaterialWindow.CallAllSellWindow");
		Assert.Contains("the unlocked Weapons for", Play.Find<YesNoButtonControoler>().text.text);
		Play.Run("tap YesNoButtonControoler.Button1");
		Assert.False(PlayerPrefs.HasKey("ItemData4"));
		Assert.True(PlayerPrefs.HasKey("ItemData3"));
		Assert.Equal(5, PlayerPrefs.GetInt("Gem"));

		// Plates on tab 3 have skillFlg set and index into haveSkillDataList.
		Play.Run("tap MaterialWindow.SellWindowChangeTabButton 3");
		HomeTests.TapOn<MaterialPlate>(p => p.skillFlg && GetState.haveSkillDataList[p.materialIndex].dataIndex == 1, "Button");
		Assert.False(PlayerPrefs.HasKey("SkillData1"));
		Assert.Equal(10, PlayerPrefs.GetInt("Gem"));
	}

	[Fact]
	public void BlacksmithSpendsAStoneAndRaisesTheItem () {
		HomeTests.Save();
		// With LastClearArea 3, the button is disabled from the centre, and on the strengthening
		// side tab 1 is disabled. Tab 0 gives the floor-8 message; a value of 7 is accepted below.
		PlayerPrefs.SetInt("LastClearArea", 3);
		HomeControoler home = HomeTests.Load();
		// Its Button (tab 0) is hidden in the centre of Home, and no Button opens another tab.
		Assert.Equal("button is disabled", Play.Run("tap HomeControoler.OpenKyoukaWindow 0"));
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Assert.Equal("button is disabled", Play.Run("tap HomeControoler.OpenKyoukaWindow 1"));
		Play.Run("tap HomeControoler.OpenKyoukaWindow 0");
		Assert.Equal("The blacksmith can use it when it reaches floor 8.", HomeTests.Alert());

		PlayerPrefs.SetInt("LastClearArea", 7);
		// Even with KajiyaInfo and one stone set, opening the window runs its three-page tutorial
		// first.
		PlayerPrefs.SetInt("KajiyaInfo", 1);
		PlayerPrefs.SetInt("KyoukaItem_0", 1);
		home = HomeTests.Load();
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Play.Run("tap HomeControoler.OpenKyoukaWindow 0");
		Assert.Equal("About the Blacksmith", Play.Find<TyutorealControoler>().titletText.text);
		Play.Run("tap TyutorealControoler.NextButton");
		Play.Run("tap TyutorealControoler.NextButton");
		Play.Run("tap TyutorealControoler.OKButton");
		Play.Run("wait 1");
		Assert.True(home.kyoukaWindow.gameObject.activeSelf);

		Play.Run("tap MaterialWindow.ChangeTabButton 1");
		HomeTests.TapOn<MaterialPlate>(p => GetState.haveMaterialDataList[p.materialIndex].dataIndex == 1, "Button");
		EpuipeYesNoWindow dialog = home.epuipeYesNoWindow;
		Assert.True(dialog.gameObject.activeSelf);
		// The dialog previews 6 and 14. After Yes, these become the third and fourth fields of
		// ItemData1, with 1 in its seventeenth field.
		Assert.StartsWith("6 (", dialog.paramText[1].text);
		Assert.StartsWith("14 (", dialog.paramText[2].text);
		Play.Run("tap EpuipeYesNoWindow.YesButton");
		Assert.Equal("60:0:6:14:0:0:-1:-1:-1:-1:-1:-1:0:1:0:0:1:", PlayerPrefs.GetString("ItemData1"));
		Assert.Equal(0, PlayerPrefs.GetInt("KyoukaItem_0"));
		// The window hides and is back within 2.4 s, the plate's name now ending in +1.
		Assert.False(home.kyoukaWindow.gameObject.activeSelf);
		Play.Run("wait 2.4");
		Assert.True(home.kyoukaWindow.gameObject.activeSelf);
		MaterialPlate plate = home.kyoukaWindow.tmpKyoukaMateriakPlate;
		Assert.EndsWith("+1", plate.text[0].text);

		// No stone left.
		HomeTests.TapOn<MaterialPlate>(p => GetState.haveMaterialDataList[p.materialIndex].dataIndex == 1, "Button");
		Assert.StartsWith("You need a <color=#ffcc00>Piece of Reinforced Stone</color>", HomeTests.Alert());
	}

	[Fact]
	public void AwakeningSpendsBattlePointsAndAbilityPointsTurnIntoThem () {
		HomeTests.Save();
		// With LastClearArea 99 and both KajiyaInfo flags, the awakening window opens after a
		// two-page tutorial.
		PlayerPrefs.SetInt("LastClearArea", 99);
		PlayerPrefs.SetInt("KajiyaInfo", 1);
		PlayerPrefs.SetInt("KajiyaInfo2", 1);
		PlayerPrefs.SetInt("BattlePoints", 25);
		PlayerPrefs.SetInt("UnlockPoint", 3);
		HomeControoler home = HomeTests.Load();
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Play.Run("tap HomeControoler.OpenMusouWindow");
		Play.Run("tap TyutorealControoler.NextButton");
		Play.Run("tap TyutorealControoler.OKButton");
		Play.Run("wait 1.5");
		Assert.True(home.musouWindow.gameObject.activeSelf);
		Assert.Equal("25", home.musouWindow.musouPoint.text);
		MusouPowerPlate first = Play.Find<MusouPowerPlate>();
		Assert.Equal("20", first.text[4].text);

		// 25 battle points less the first power's price of 20 leaves 5, and the button is then
		// disabled.
		Play.Run("tap MusouPowerPlate#0.ByuButton");
		Play.Run("tap YesNoButtonControoler.Button1");
		Assert.Equal(1, PlayerPrefs.GetInt("MusouPower0"));
		Assert.Equal(5, PlayerPrefs.GetInt("BattlePoints"));
		Assert.Equal("5", home.musouWindow.musouPoint.text);
		Assert.Equal("button is disabled", Play.Run("tap MusouPowerPlate#0.ByuButton"));

		// Converting 3 ability points gives 6 battle points, 2 each: the count goes 5 → 11 and
		// UnlockPoint goes to 0.
		Play.Run("tap MusouPowerWindow.AbiritexiPointChange");
		Play.Run("tap YesNoButtonControoler.Button1");
		Assert.Equal(11, PlayerPrefs.GetInt("BattlePoints"));
		Assert.Equal(0, PlayerPrefs.GetInt("UnlockPoint"));
	}

	[Fact]
	public void DemonsBonusShowsEachLevelAndEffect () {
		HomeTests.Save();
		// Bonus 4 at level 2: its plate shows 2 over the maximum in bonusData[4, 2]. Its effect
		// text runs from 10% now to 15% at the next level.
		PlayerPrefs.SetInt("DemonPower4", 2);
		HomeTests.Load();
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Assert.Equal("ok", Play.Run("tap DemonsBonusWindow.OpenWindow"));
		DemonsBonusPlate plate = Play.Find<DemonsBonusWindow>().plate[4];
		Assert.Equal("2/" + PlayerData.bonusData[4, 2], plate.text[3].text);
		Assert.Contains("10%UP</color> → <color=#ffee88>15%UP", plate.text[1].text);
	}

	[Fact]
	public void UnitChangeSwitchesToAnUnlockedUnitAndReloadsHome () {
		HomeTests.Save();
		// With PlayerLevel_1 set, unit 1 can be chosen while unit 2's button is disabled.
		PlayerPrefs.SetInt("PlayerLevel_1", 0);
		HomeTests.Load();
		Play.Run("tap HomeControoler.OpenUnitChangeWindow");
		for(int i = 0; i < 6; i++){
			Play.Run("tap TyutorealControoler.NextButton");
		}
		Play.Run("tap TyutorealControoler.OKButton");
		// Holds only when TrainingTyutorealFlg9 is 1, saved by the six-page tutorial.
		Assert.Equal(9, PlayerPrefs.GetInt("TrainingTyutorealFlg9") * 9);
		Assert.True(Play.Find<UnitListWindow>().gameObject.activeSelf);

		Assert.Equal("button is disabled", Play.Run("tap UnitChoicePlate#2.Button"));
		Play.Run("tap UnitChoicePlate#1.Button");
		Assert.Contains(PlayerData.UnitNameEN[1], Play.Find<YesNoButtonControoler>().text.text);
		Play.Run("tap YesNoButtonControoler.Button1");
		Assert.Equal(1, PlayerPrefs.GetInt("NowUnitID"));
		// Choosing saves NowUnitID at once and reloads Home about 2 s later, now animated with the
		// unit's controller.
		Play.Run("wait 2.1");
		HomeControoler home = Play.Find<HomeControoler>();
		Assert.Equal("unit_1", home.playerAnime[0].runtimeAnimatorController.name);
		Assert.Equal(1, GlobalParam.unitID);

		// Asked to move the equipment, no leaves it behind.
		Play.Run("tap HomeControoler.OpenYesNoWindow 6 0 1");
		Play.Run("tap YesNoButtonControoler.Button2");
		Assert.Equal(0, PlayerPrefs.GetInt("NowUnitID"));
		Assert.Equal(-1, PlayerPrefs.GetInt("EpuipeMaterial_0"));
	}

	[Fact]
	public void AUnitAbilityCostsAbilityPointsAndOpensTheNext () {
		HomeTests.Save();
		// Three ability points: the first ability costs 2, leaving 1, and changes the value in
		// paramText[6].
		PlayerPrefs.SetInt("UnlockPoint", 3);
		HomeControoler home = HomeTests.Load();
		Play.Run("tap HomeControoler.OpenMaterialEquipeWindow true");
		string hp = home.weaponLevelUpWindow.paramText[6].text;
		Play.Run("tap WeaponLevelUpWindow.ShowUnitAbirty");
		Assert.Equal("3", home.weaponLevelUpWindow.unitAbrityWindow.unlockPoint.text);
		Play.Run("tap UnitAbrityPlate#0.Button");
		Play.Run("tap YesNoButtonControoler.Button1");
		Assert.Equal(1, PlayerPrefs.GetInt("UnitAbirtyClear0"));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockPoint"));
		Assert.NotEqual(hp, home.weaponLevelUpWindow.paramText[6].text);

		// Unit 0 has 21 active cells. Cell 0 reads Unlocked with its button hidden, and cell 1
		// cannot be bought with 1 point.
		UnitAbrityPlate[] cells = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Where(Object.FindObjectsOfType<UnitAbrityPlate>(), c => c.gameObject.activeInHierarchy));
		Assert.Equal(21, cells.Length);
		Assert.Equal("Unlocked", cells[0].text[0].text);
		Assert.False(cells[0].button.activeSelf);
		Assert.Equal("Insufficient points", cells[1].button.GetComponentInChildren<Text>().text);
		Assert.Equal("button is disabled", Play.Run("tap UnitAbrityPlate#1.Button"));

		// A unit not owned keeps its first ability locked, though the unit before it has its last.
		PlayerPrefs.SetInt("UnitAbirtyClear20", 1);
		PlayerPrefs.SetInt("UnlockPoint", 99);
		// Tutorial 9 is marked seen so the unit list opens straight away.
		PlayerPrefs.SetInt("TrainingTyutorealFlg9", 1);
		HomeTests.Load();
		Play.Run("tap HomeControoler.OpenUnitChangeWindow");
		Play.Run("tap UnitChoicePlate#1.AbirtyButton");
		Assert.Equal("button is disabled", Play.Run("tap UnitAbrityPlate#0.Button"));
	}
}
