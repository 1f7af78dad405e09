using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainTests;

/// <summary>
/// The battle's loot, chests and boxes, boss stages, ranking and exhibition battles (with
/// tutorials 19 and 20), each through the scenes as the host builds them and driven
/// with host commands, on a save made here.
/// </summary>
public class LootTests
{
	/// <summary>
	/// The new-game save with every tutorial seen, then the caller's changes; the run's globals as
	/// Home sets them; Random seeded; then Main loads and runs its first frame.
	/// </summary>
	static GameControoler StartMain (int area, int stage, int seed, Action save) {
		MainTests.StartMain(area, stage, save, seed);
		Play.Run("wait 0.02");
		return Play.Find<GameControoler>();
	}

	/// <summary>
	/// A started game in Home: the new-game save, every tutorial seen but the listed ones, the
	/// caller's changes; then Home loads.
	/// </summary>
	static HomeControoler StartHome (int[] unseen, Action save) {
		HomeTests.Save();
		PlayerPrefs.SetString("NowEXP", "0");
		for(int i = 0; i <= 21; i++){
			PlayerPrefs.SetInt("TrainingTyutorealFlg" + i, unseen.Contains(i) ? 0 : 1);
		}
		save();
		return HomeTests.Load();
	}

	static readonly FieldInfo enemyHP = typeof(EnemyScript).GetField("HP", BindingFlags.NonPublic | BindingFlags.Instance);
	static readonly FieldInfo enemyMaxHP = typeof(EnemyScript).GetField("maxHP", BindingFlags.NonPublic | BindingFlags.Instance);

	static long MaxHP (EnemyScript enemy) {
		return (long)enemyMaxHP.GetValue(enemy);
	}

	/// <summary>
	/// Leaves the enemy one hit from death, so the player's next swing kills it.
	/// </summary>
	static void Weaken (EnemyScript enemy) {
		enemyHP.SetValue(enemy, 1L);
	}

	static string Notice () {
		BattleViwe view = Play.Find<BattleViwe>();
		return view.GetMaterialInfoPlate.gameObject.activeSelf ? view.GetMaterialInfoText.text : null;
	}

	static string LootName (MaterialDataList loot) {
		if(loot.ATK == -20000){
			return new string[] { "piece of reinforced stone", "reinforced stone", "fine reinforced stone" }[loot.ID];
		}
		return loot.ATK == -10000 ? PlayerData.SkillNameEn[loot.ID] : ItemData.ItemNameEN[loot.ID];
	}

	/// <summary>
	/// Home loads and the exhibition list opens from the dungeon side.
	/// </summary>
	static void OpenExhibitions () {
		HomeTests.Load();
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1.1");
		Play.Run("tap HomeControoler.OpenDungeonSelectWindow");
		Play.Run("tap HomeControoler.OpenRankerindow");
		Play.Run("tap HomeControoler.OpenExvisonWindow");
	}

	static int Count (string prefix, int max) {
		return Enumerable.Range(0, max).Count(i => PlayerPrefs.HasKey(prefix + i));
	}

	[Fact]
	public void KillsDropLootTheNoticeNamesItTheListShowsItAndHomeStoresOrSellsIt () {
		// Worn armour with +900% drop rate (ability 8): every kill passes CheckMaterialDrop.
		// Item storage three short of full, a stone found first; skills up to R are sold, items kept.
		GameControoler game = StartMain(0, 0, 62, () => {
			PlayerPrefs.SetInt("PlayerLevel", 30);
			PlayerPrefs.SetString("ItemData1", "60:0:5:10:0:0:8:900:-1:-1:-1:-1:0:1:0:0:0:");
			for(int i = 2; i < GlobalParam.haveMaxItemNum - 3; i++){
				PlayerPrefs.SetString("ItemData" + i, "12:4:0:0:100:20:-1:-1:-1:-1:-1:-1:0:1:0:0:0:");
			}
			PlayerPrefs.SetInt("AutoItemSellRearty", -1);
			PlayerPrefs.SetInt("AutoSkillSellRearty", 1);
		});
		Assert.Equal("100.0%", Play.Find<BattleViwe>().dropPar.text);

		// Each kill's loot is named by the pickup notice as it joins the list; once storage is
		// full an item is refused with its own notice.
		const string full = "<color=#ff0000>You can not have any more items!</color>\nYou could not get an <color=#ffffff>Lv.1 ";
		int listed = 0, refused = 0;
		string shown = null;
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR, 60, () => {
			string notice = Notice();
			if(GetState.getMaterialDataList.Count > listed){
				listed = GetState.getMaterialDataList.Count;
				Assert.Contains(LootName(GetState.getMaterialDataList[listed - 1]), notice);
			}else if(notice != shown && notice != null){
				// Refused only once the items fill the three free slots; stones take none.
				Assert.Equal(3, GetState.getMaterialDataList.Count(m => m.ATK >= 0));
				Assert.Contains(GetState.getMaterialDataList, m => m.ATK == -20000);
				Assert.StartsWith(full, notice);
				Assert.Contains(ItemData.ItemNameEN, n => notice.EndsWith(" " + n + "</color>!"));
				refused++;
			}
			shown = notice;
		}));
		List<MaterialDataList> loot = GetState.getMaterialDataList;
		Assert.True(refused > 0);
		Assert.Equal(GlobalParam.koCount, loot.Count + refused);
		Assert.Equal(GlobalParam.getItemCount + GlobalParam.getSkillCount, loot.Count);
		MaterialDataList[] stones = loot.Where(m => m.ATK == -20000).ToArray();
		MaterialDataList[] skills = loot.Where(m => m.ATK == -10000).ToArray();
		MaterialDataList[] items = loot.Where(m => m.ATK >= 0).ToArray();
		Assert.NotEmpty(stones);
		Assert.NotEmpty(items);
		Assert.Contains(skills, m => m.rearty <= 1);
		Assert.Contains(skills, m => m.rearty > 1);

		// The clear's loot button lists it; closing brings the clear buttons back.
		Play.Run("wait 2.1");
		Assert.Equal("ok", Play.Run("tap GameControoler.ShowGetItemButton"));
		MaterialPlate[] plates = game.materialWindow.GetComponentsInChildren<MaterialPlate>();
		Assert.Equal(loot.Count, plates.Length);
		for(int i = 0; i < plates.Length; i++){
			Assert.EndsWith(LootName(loot[i]), plates[i].text[0].text, StringComparison.OrdinalIgnoreCase);
		}
		Assert.DoesNotContain(plates, p => p.equipeMark.activeSelf);
		Play.Run("tap MaterialWindow.CloseMaterialWindow true");
		Assert.True(game.gameClearObj.activeSelf);

		// Home: the list marks what the settings sell, then storing it is the way home.
		Play.Run("tap GameControoler.BackHomeButton");
		plates = game.materialWindow.GetComponentsInChildren<MaterialPlate>();
		Assert.Equal(skills.Count(m => m.rearty <= 1), plates.Count(p => p.equipeMark.activeSelf && p.equipeMark.GetComponent<Text>().text == "Sold"));
		int gem = PlayerPrefs.GetInt("Gem");
		Play.Run("tap MaterialWindow.CloseMaterialWindow true");
		Assert.Equal(gem + skills.Where(m => m.rearty <= 1).Sum(m => m.rearty + 1), PlayerPrefs.GetInt("Gem"));
		for(int id = 0; id < 3; id++){
			Assert.Equal(stones.Count(m => m.ID == id), PlayerPrefs.GetInt("KyoukaItem_" + id));
		}
		Assert.Equal(GlobalParam.haveMaxItemNum - 3 + items.Length, Count("ItemData", GlobalParam.haveMaxItemNum));
		Assert.StartsWith(items[0].ID + ":", PlayerPrefs.GetString("ItemData" + (GlobalParam.haveMaxItemNum - 3)));
		Assert.Equal(1 + skills.Count(m => m.rearty > 1), Count("SkillData", GlobalParam.haveMaxSkillNum));
		Assert.StartsWith(skills.First(m => m.rearty > 1).ID + ":", PlayerPrefs.GetString("SkillData1"));
		Play.Run("wait 2.1");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void AChestOnAFloorBreaksAndGrantsItsRewardACrateStopsThePlayerUntilBroken () {
		GameControoler game = StartMain(9, 0, 34, () => PlayerPrefs.SetInt("PlayerLevel", 60));
		// This run's chest roll put a chest on the first floor; it holds a recovery salve.
		DestroyObj chest = UnityEngine.Object.FindObjectsOfType<DestroyObj>().Single(d => d.torejyarFlg);
		Assert.Equal(1, GlobalParam.torejyarCount);
		chest.itemType = 3;
		Assert.True(WaitFor(() => chest == null, 3));
		Assert.Equal(1, PlayerPrefs.GetInt("HealItem_0"));
		Assert.Equal("x1", game.healItemText[0].text);
		Assert.Equal("You got <color=#ffcc00>Recovery salves</color>!", Notice());

		// A crate further on takes four swings; while a swing touches it the player is held.
		DestroyObj crate = null;
		Assert.True(WaitFor(() => (crate = UnityEngine.Object.FindObjectsOfType<DestroyObj>().FirstOrDefault()) != null && crate.HP < 4, 20));
		float crateX = crate.transform.position.x;
		Play.Run("wait 0.02");
		Assert.Equal(0f, Player().body2d.velocity.x);
		float x = Player().transform.position.x;
		Play.Run("wait 0.05");
		Assert.Equal(x, Player().transform.position.x);
		Assert.True(WaitFor(() => crate == null, 2));
		Play.Run("wait 0.5");
		Assert.Equal(1f, Player().body2d.velocity.x);
		Assert.True(Player().transform.position.x > crateX);
	}

	[Fact]
	public void ABossStageEndsWithTheBossGoalAndItsBossTheClearOpensTheNextAreaEveryTenthASuperBoss () {
		// Floor 10's boss stage: the super boss's goal floor.
		StartMain(9, 2, 1, () => PlayerPrefs.SetInt("PlayerLevel", 60));
		Assert.True(GlobalParam.bossFlg);
		Assert.Equal("BossGoalFloor_3", Play.Find<FloorBuilder>().GoalFloor.name);
		EnemyScript boss = null;
		Assert.True(WaitFor(() => (boss = Enemies().FirstOrDefault(e => e.bossFlg && MaxHP(e) > 0)) != null, 40));
		Assert.Equal(Vector3.one * 1.6f, boss.transform.localScale);
		Assert.Equal((long)(GetState.GetEnemyHP(boss.enemyID, 9) * 2.6f), MaxHP(boss));
		// Its death always drops loot.
		int loot = 0;
		Assert.True(WaitFor(() => boss.deadFlg, 20, () => loot = boss.deadFlg ? loot : GetState.getMaterialDataList.Count));
		Assert.Equal(loot + 1, GetState.getMaterialDataList.Count);
		Assert.Contains(LootName(GetState.getMaterialDataList[loot]), Notice());

		// The goal clears it and opens the next floor; the next stage is its first.
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR, 20));
		Assert.Equal(9, PlayerPrefs.GetInt("LastClearArea"));
		Play.Run("wait 2.1");
		Assert.Equal("ok", Play.Run("tap GameControoler.NextStargeButton"));
		Play.Run("wait 2.6");
		Assert.Equal(10, GlobalParam.AreaID);
		Assert.Equal(0, GlobalParam.AreaStageID);
		Assert.False(GlobalParam.bossFlg);
		Assert.Equal("GoalFloor", Play.Find<FloorBuilder>().GoalFloor.name);
		Assert.Equal("Floor 11\nStage 1", Play.Find<BattleViwe>().nanidoText.text);

		// Floor 1's boss stage: one of the two boss goals, a larger and stronger boss.
		StartMain(0, 2, 1, () => PlayerPrefs.SetInt("PlayerLevel", 30));
		Assert.Contains(Play.Find<FloorBuilder>().GoalFloor.name, new string[] { "BossGoalFloor_1", "BossGoalFloor_2" });
		Assert.True(WaitFor(() => (boss = Enemies().FirstOrDefault(e => e.bossFlg && MaxHP(e) > 0)) != null, 30));
		Assert.Equal(Vector3.one * 1.3f, boss.transform.localScale);
		Assert.Equal((long)(GetState.GetEnemyHP(boss.enemyID, 0) * 1.8f), MaxHP(boss));
	}

	[Fact]
	public void TheChallengeableRankerIsFoughtInTheArenaItsDefeatRaisesTheRankAndRankOneEndsTheGame () {
		// Before floor 5 the rankers turn the player away; their window explains itself first.
		StartHome(new int[] { 18, 19, 20 }, () => {
			PlayerPrefs.SetInt("NowRank", 1);
			PlayerPrefs.SetInt("LastClearArea", 3);
			PlayerPrefs.SetInt("PlayerLevel", 200);
		});
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1.1");
		Play.Run("tap HomeControoler.OpenDungeonSelectWindow");
		Play.Run("tap HomeControoler.OpenRankerindow");
		Assert.Equal("About The Ultra Fight", Play.Find<TyutorealControoler>().titletText.text);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg18"));
		Assert.True(Play.Find<HomeControoler>().rankerWindow.activeSelf);
		Play.Run("wait 0.02");
		Assert.Equal("button is disabled", Play.Run("tap RankerPlate#1.Button"));
		Play.Run("tap RankerPlate#0.Button");
		Assert.Equal("Once you reach floor 5, you will be able to challenge the rankers.", HomeTests.Alert());

		// From floor 5 on: the first ranker is challenged.
		PlayerPrefs.SetInt("LastClearArea", 4);
		HomeTests.Load();
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1.1");
		Play.Run("tap HomeControoler.OpenDungeonSelectWindow");
		Play.Run("tap HomeControoler.OpenRankerindow");
		Play.Run("wait 0.02");
		Play.Run("tap RankerPlate#0.Button");
		Assert.Equal("Do you want to fight for\nrank 1?", Play.Find<YesNoButtonControoler>().text.text);
		Play.Run("tap YesNoButtonControoler.Button1");
		Play.Run("wait 2.1");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.True(GlobalParam.battleZoneFlg);
		Assert.Equal(0, GlobalParam.battleRank);
		Assert.Equal(EnemyData.RankerDatas[0, 1], GlobalParam.AreaID);
		EnemyScript ranker = Enemies().Single();
		Assert.True(ranker.bossFlg);
		Assert.Equal(EnemyData.RankerDatas[0, 0], ranker.enemyID);
		Assert.Equal((long)(GetState.GetEnemyHP(ranker.enemyID, GlobalParam.AreaID) * 10f), MaxHP(ranker));

		// The first arena and the first heavy attack explain themselves.
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.TYUTOREAL, 2));
		Assert.Equal("About The Ultra Fight", Play.Find<TyutorealControoler>().titletText.text);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg19"));
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.TYUTOREAL, 10));
		Assert.Equal("About Heavy Attack", Play.Find<TyutorealControoler>().titletText.text);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg20"));

		// The ranker's death clears the arena: rank 1 and ten ability points.
		int points = PlayerPrefs.GetInt("UnlockPoint");
		Weaken(ranker);
		Assert.True(WaitFor(() => ranker.deadFlg, 1));
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nowStep);
		Assert.Equal(0, PlayerPrefs.GetInt("NowRank"));
		Assert.Equal(points + 10, PlayerPrefs.GetInt("UnlockPoint"));
		Play.Run("wait 2.1");
		Assert.Equal("Earned <color=#ffcc00>10</color> Ability Points!", HomeTests.Alert());
		Assert.True(Play.Find<GameControoler>().gameOverWindow.activeSelf);

		// Home plays the ending first, then Home.
		Play.Run("tap GameControoler.BackHomeButton");
		Play.Run("wait 1.6");
		Assert.Equal("Event", Application.loadedLevelName);
		Assert.True(GlobalParam.endingFlg);
		Play.Run("wait 4.5");
		Assert.Equal("You finally\n\nbecame the crowned warrior.", Play.Find<OpningControoler>().TextLabel.text);
		Play.Run("tap OpningControoler.SkipButton");
		Play.Run("tap OpningControoler.EndingButton");
		Assert.Equal(1, PlayerPrefs.GetInt("EndingFlg"));
		Play.Run("wait 3.1");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void TheOpenExhibitionIsFoughtWithItsBossesAndMobsItsLastBossClearsItAndPaysBattlePoints () {
		// Before floor 100 the exhibition turns the player away.
		StartHome(new int[0], () => {
			PlayerPrefs.SetInt("LastClearArea", 98);
			PlayerPrefs.SetInt("NowExbisonID", 4);
			PlayerPrefs.SetInt("PlayerLevel", 60);
		});
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1.1");
		Play.Run("tap HomeControoler.OpenDungeonSelectWindow");
		Play.Run("tap HomeControoler.OpenRankerindow");
		Play.Run("tap HomeControoler.OpenExvisonWindow");
		ExivisonPlate[] plates = UnityEngine.Object.FindObjectsOfType<ExivisonPlate>();
		Assert.Equal(GameData.ExivisonBattleData.GetLength(0), plates.Length);
		Assert.True(plates[4].clearMark.activeSelf);
		Assert.Equal("button is disabled", Play.Run("tap ExivisonPlate#6.Button"));
		Assert.Equal("Battle point of reward: 55", plates[5].text[1].text);
		Play.Run("tap ExivisonPlate#5.Button");
		Assert.Equal("The Exhibition Battles can be joined when it reaches floor 100.", HomeTests.Alert());

		// From floor 100 on: the next battle, two rankers with mobs on the floors after them.
		PlayerPrefs.SetInt("LastClearArea", 99);
		OpenExhibitions();
		Play.Run("tap ExivisonPlate#5.Button");
		Assert.Equal("Do you want to start \n<color=#ffee88>Exhibition Battle 6</color>？", Play.Find<YesNoButtonControoler>().text.text);
		Play.Run("tap YesNoButtonControoler.Button1");
		Play.Run("wait 2.1");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.True(GlobalParam.exivisonBattleFlg && GlobalParam.battleZoneFlg);
		Assert.Equal(5, GlobalParam.exivisonBattleID);
		EnemyScript[] bosses = Enemies().Where(e => e.bossFlg).OrderBy(e => e.transform.position.x).ToArray();
		Assert.Equal(new int[] { GameData.ExivisonBattleData[5, 0], GameData.ExivisonBattleData[5, 2] }, bosses.Select(e => e.enemyID).ToArray());
		Assert.Equal(2, GlobalParam.exivisonBossNum);
		int[] mobs = Enumerable.Range(0, 5).Select(i => GameData.ExivisonEnemyData[5, i * 2]).ToArray();
		Assert.Contains(Enemies(), e => !e.bossFlg);
		Assert.All(Enemies().Where(e => !e.bossFlg), e => Assert.Contains(e.enemyID, mobs));

		// The first boss down leaves the fight on; the last one clears it.
		Weaken(bosses[0]);
		Assert.True(WaitFor(() => bosses[0].deadFlg, 2));
		Assert.Equal(1, GlobalParam.exivisonBossNum);
		Play.Run("wait 0.02");
		Assert.NotEqual(GlobalParam.STEP.GAMECLEAR, GlobalParam.nowStep);
		int points = PlayerPrefs.GetInt("BattlePoints");
		Weaken(bosses[1]);
		Assert.True(WaitFor(() => bosses[1].deadFlg, 2));
		Assert.Equal(GlobalParam.STEP.GAMECLEAR, GlobalParam.nowStep);
		Assert.Equal(5, PlayerPrefs.GetInt("NowExbisonID"));
		Assert.Equal(points + 55, PlayerPrefs.GetInt("BattlePoints"));
		Play.Run("wait 2.1");
		Assert.Equal("Earned <color=#ffcc00>55</color> Battle Points", HomeTests.Alert());
		Play.Run("tap GameControoler.BackHomeButton");
		Play.Run("wait 2.1");
		Assert.Equal("Home", Application.loadedLevelName);

		// The last battle's rival speaks his own lines.
		PlayerPrefs.SetInt("NowExbisonID", 13);
		OpenExhibitions();
		Play.Run("tap ExivisonPlate#14.Button");
		Play.Run("tap YesNoButtonControoler.Button1");
		Play.Run("wait 5.2");
		Assert.Equal("Show me, then, the power of the new Supreme King.", Play.Find<BattleViwe>().shawtText[1].text);
	}
}
