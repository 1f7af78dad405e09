/*
 * Drives the battle scene through the Play host with text commands ("tap", "wait", "show") and
 * checks what the scene leaves in PlayerPrefs, the GlobalParam statics and its components.
 * StartMain is the usual entry: it writes a save and the run's globals, runs the caller's changes
 * last so they win, and only then loads Main, because the scene reads all of this as it loads.
 * WaitFor, CloseTutorial, Player and Enemies are internal so LootTests can drive the same scene
 * with them. Each fact starts its own run through StartMain or HomeTests.Save, so it does not
 * depend on state left by another fact.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The battle's jobs (and the tutorials they raise), each through the Main scene as
/// the host builds it and driven with host commands, on a save made here.
/// </summary>
public class MainTests
{
	/// <summary>
	/// The new-game save with every tutorial seen (the caller clears the ones it wants), and the
	/// run's globals as Home sets them (the caller may change them too); Random seeded; then Main
	/// loads.
	/// </summary>
	internal static GameControoler StartMain (int area, int stage, Action save = null, int seed = 1) {
		Play.Fresh();
		// Seeding before the load fixes every UnityEngine.Random roll the scene makes afterwards,
		// so a given seed always yields the same enemies, drops and chests; LootTests depends on
		// this, as with seed 34 putting a chest on the first floor.
		UnityEngine.Random.InitState(seed);
		GetState.GameDataInstance();
		// Flags 0 to 21 inclusive are written as seen (1); a test that wants a tutorial to appear
		// sets its flag back to 0 in the save callback, which runs afterwards.
		PlayerPrefs.SetString("NowEXP", "0");
		for(int i = 0; i <= 21; i++){
			PlayerPrefs.SetInt("TrainingTyutorealFlg" + i, 1);
		}
		GlobalParam.langage = 1;
		GlobalParam.unitID = 0;
		GlobalParam.AreaID = area;
		GlobalParam.AreaStageID = stage;
		GlobalParam.contenueFlg = false;
		GlobalParam.battleZoneFlg = false;
		GlobalParam.exivisonBattleFlg = false;
		GlobalParam.windowOpenFlg[0] = false;
		GlobalParam.windowOpenFlg[1] = false;
		// The callback runs after the globals are set, so it can override them as well as prefs;
		// the arena-loss case sets battleZoneFlg to true here.
		if(save != null){
			save();
		}
		Play.Load("Main");
		return Play.Find<GameControoler>();
	}

	internal static PlayerScript Player () {
		return Play.Find<PlayerScript>();
	}

	internal static EnemyScript[] Enemies () {
		return UnityEngine.Object.FindObjectsOfType<EnemyScript>();
	}

	/// <summary>
	/// Takes the "show" dump one line per object and returns the text after the first line that
	/// begins with the path and ": ", or null if none does; "Canvas/BattleViwe/StartText: 1 - 1"
	/// gives "1 - 1".
	/// </summary>
	static string Shown (string path) {
		return Play.Run("show").Split('\n').Where(l => l.StartsWith(path + ": ")).Select(l => l.Substring(path.Length + 2)).FirstOrDefault();
	}

	/// <summary>
	/// Runs frames until the condition holds or the seconds run out; true if it held. each runs
	/// after every frame.
	/// </summary>
	internal static bool WaitFor (Func<bool> done, float seconds, Action each = null) {
		// Steps one 60th of a second per pass, so 0.5 seconds means 30 passes; done is tested
		// before each step and once more after the last one, so a condition first met on the final
		// frame still returns true.
		for(int i = 0; i < seconds * 60; i++){
			if(done()){
				return true;
			}
			// The invariant culture keeps the decimal point in the command text, whatever the
			// machine's locale.
			Play.Run("wait " + (1f / 60f).ToString(System.Globalization.CultureInfo.InvariantCulture));
			// each runs after every step and before the next check, which lets a caller watch
			// state frame by frame, as the loot test does with each pickup notice.
			if(each != null){
				each();
			}
		}
		return done();
	}

	/// <summary>
	/// Pages through the open tutorial to its last page and closes it.
	/// </summary>
	internal static void CloseTutorial () {
		TyutorealControoler tyutoreal = Play.Find<TyutorealControoler>();
		// Stops after ten taps so a next button that never hides cannot loop forever; the OK tap
		// must then answer "ok", which fails the test if the window was not closable.
		for(int i = 0; i < 10 && tyutoreal.nextButton.activeSelf; i++){
			Play.Run("tap TyutorealControoler.NextButton");
		}
		Assert.Equal("ok", Play.Run("tap TyutorealControoler.OKButton"));
	}

	[Fact]
	public void AStageStartsFromHomesFloorSelectWithItsTitleThenTheGame () {
		// Builds the save by hand rather than through StartMain, because this run has to go
		// through Home's floor select instead of loading Main directly.
		HomeTests.Save();
		PlayerPrefs.SetString("NowEXP", "0");
		for(int i = 0; i <= 21; i++){
			PlayerPrefs.SetInt("TrainingTyutorealFlg" + i, 1);
		}
		HomeTests.Load();
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1.1");
		Play.Run("tap HomeControoler.OpenDungeonSelectWindow");
		Play.Run("tap DungeonPlate.GameStartButton");
		Assert.Equal("Do you want to start floor \n<color=#ffee88>1 - 1</color>？", Play.Find<YesNoButtonControoler>().text.text);
		Play.Run("tap YesNoButtonControoler.Button1");
		// The wait covers the scene change from Home to Main.
		Play.Run("wait 2.6");
		Assert.Equal("Main", Application.loadedLevelName);
		Assert.Equal(0, GlobalParam.AreaID);
		Play.Run("wait 0.1");
		Assert.Equal("1 - 1", Shown("Canvas/BattleViwe/StartText"));
		Assert.Equal("Floor 1\nStage 1", Play.Find<BattleViwe>().nanidoText.text);
		Assert.Equal(GlobalParam.STEP.GAMESTANDBY, GlobalParam.nowStep);
		// After two seconds the standby step has given way to the game, and the player has already
		// run forward.
		Play.Run("wait 2");
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		Assert.True(Player().transform.position.x > 1.5f);
	}

	[Fact]
	public void ThePlayerRunsAttacksJumpsAndChargesEnemiesFightShootAndAreParried () {
		// Only the parrying tutorial is left unseen, so the first tutorial to appear must be that
		// one; time stands still while it is open.
		StartMain(0, 0, () => PlayerPrefs.SetInt("TrainingTyutorealFlg11", 0));
		Play.Run("wait 0.1");
		// The first enemy swing explains parrying.
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.TYUTOREAL, 5));
		Assert.Equal("About Parrying", Play.Find<TyutorealControoler>().titletText.text);
		Assert.Equal(0f, Time.timeScale);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg11"));
		// The floors' markers spawn floor 1's enemies.
		EnemyScript[] enemies = Enemies();
		Assert.NotEmpty(enemies);
		Assert.All(enemies, e => Assert.True(e.enemyID == 0 || e.enemyID == 1));
		Assert.Equal(1f, Player().body2d.velocity.x, 2);

		// Two jumps in the air, not a third.
		Play.Run("tap ActionControoler.JumpButton");
		Assert.Equal(2.7f, Player().body2d.velocity.y, 2);
		Play.Run("tap ActionControoler.JumpButton");
		Assert.Equal(2.7f, Player().body2d.velocity.y, 2);
		Play.Run("wait 0.1");
		Play.Run("tap ActionControoler.JumpButton");
		Assert.True(Player().body2d.velocity.y < 2.7f);

		// A held attack swings, a charge fires by itself 0.2 s later.
		Play.Run("wait 2");
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		Play.Run("tap ActionControoler.AttackButtonStart");
		Play.Run("wait 0.5");
		Play.Run("tap ActionControoler.AttackButtonEnd");
		Play.Run("tap ActionControoler.ChageButtonStart");
		Play.Run("wait 0.2");
		// Either flag is accepted, since the charge may be building or may already have fired.
		Assert.True(Player().chageAttackFlg || Player().NowChageFlg);
		// A release after the charge fired by itself changes nothing.
		Play.Run("wait 0.3");
		Play.Run("tap ActionControoler.ChageButtonEnd");
		Assert.True(Play.Find<ActionControoler>().retyageTime < 1.8f);

		// A charge as an enemy's swing flashes parries it: slow motion, the counter.
		Assert.True(WaitFor(() => Play.Find<ActionControoler>().retyageTime <= 0 && Enemies().Any(e => e.colorChange._ColorR == 1), 20));
		Play.Run("tap ActionControoler.ChageButtonStart");
		Assert.True(WaitFor(() => GlobalParam.paryCount == 1, 0.5f));
		Assert.Equal(0.07f, Time.timeScale, 3);
		Play.Run("wait 0.8");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("1 Parrying Count", Play.Find<BattleViwe>().ParyCountTitleText.text);

		// Both sides are hit; the HP bars and damage texts show it.
		Assert.True(WaitFor(() => GlobalParam.koCount > 0, 30));
		// Damage numbers appear in the "show" dump as clones under damageCanvas.
		Assert.True(WaitFor(() => Play.Run("show").Contains("damageCanvas/DamageText(Clone): "), 10));
		Assert.True(WaitFor(() => GlobalParam.playerHP < GlobalParam.playerMaxHP, 30));
		Assert.Equal(GlobalParam.playerHP, (long)Play.Find<BattleViwe>().UIhpBarSlider.value);
		Assert.Equal(GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP, Shown("Canvas/BattleViwe/Status/HPText"));
		Assert.Equal(0, Engine.ErrorCount);

		// Floor 2's enemies shoot; the first shot explains sending shots back.
		StartMain(1, 0, () => PlayerPrefs.SetInt("TrainingTyutorealFlg14", 0));
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.TYUTOREAL, 20));
		Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<EnemyShot>());
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg14"));
		Assert.True(WaitFor(() => GlobalParam.playerHP < GlobalParam.playerMaxHP, 10));
		Assert.Equal(0, Engine.ErrorCount);
	}

	[Fact]
	public void SkillsHealAndHitAndTheirRecastCountsDown () {
		StartMain(0, 0, () => {
			// Slot 1: the fire storm (a delayed skill object in front of the player).
			GetState.SetSkillData(new long[] { 11, 0, 40, 0, 0, 250, 0, 0, 0, 0, 0, 500, 0, 0, 0, 0, 1 }, 1);
			PlayerPrefs.SetInt("EquipeSkill_1", 1);
		});
		Play.Run("wait 2.1");
		// HP is forced low so the heal is visible: 30 rises to 39, and the recast shows 13
		// seconds.
		GlobalParam.playerHP = 30;
		Assert.Equal("ok", Play.Run("tap SkillControoler.SkillButton 0"));
		Assert.Equal(39, GlobalParam.playerHP);
		SkillControoler skills = Play.Find<SkillControoler>();
		Assert.Equal("13", skills.timeCountText[0].text);
		Play.Run("wait 1");
		GlobalParam.playerHP = 30;
		// A tap one second later, with the recast at 12, does nothing, so HP stays at 30.
		Play.Run("tap SkillControoler.SkillButton 0");
		Assert.Equal(30, GlobalParam.playerHP);
		Assert.Equal("12", skills.timeCountText[0].text);

		// Waits for a living enemy within 1.2 units in front of the player, so the skill object
		// placed ahead of the player can reach it.
		Assert.True(WaitFor(() => Enemies().Any(e => !e.deadFlg && e.transform.position.x - Player().transform.position.x < 1.2f), 10));
		int kos = GlobalParam.koCount;
		Play.Run("tap SkillControoler.SkillButton 1");
		Assert.Equal("6", skills.timeCountText[1].text);
		Assert.True(WaitFor(() => UnityEngine.Object.FindObjectsOfType<SkillObj>().Length > 0, 1));
		Play.Run("wait 2");
		Assert.True(GlobalParam.koCount > kos);
		Assert.Equal(0, Engine.ErrorCount);

		// A new run (no continue) starts with its skills ready; a skill's end gives back the
		// unit's own run speed (unit 2: 1.1).
		Play.Load("Main");
		GlobalParam.unitID = 2;
		Play.Run("wait 2.1");
		skills = Play.Find<SkillControoler>();
		Assert.Equal(skills.iconColor[1], skills.skillIcon[1].color);
		Play.Run("tap SkillControoler.SkillButton 0");
		Play.Run("wait 1");
		Assert.Equal(1.1f, Player().body2d.velocity.x, 2);
	}

	[Fact]
	public void ALethalHitUsesARecoverySalveThenTheElixir () {
		StartMain(0, 0, () => {
			PlayerPrefs.SetInt("HealItem_0", 2);
			PlayerPrefs.SetInt("HealItem_1", 1);
		});
		Assert.Equal("x2", Play.Find<GameControoler>().healItemText[0].text);
		Play.Run("wait 2.1");
		// At 3 HP a lethal hit uses a recovery salve first: HP becomes 18 and the stock drops from
		// 2 to 1.
		GlobalParam.playerHP = 3;
		Play.Run("tap PlayerScript.HitDamage -1 true");
		Assert.Equal(18, GlobalParam.playerHP);
		Assert.Equal(1, PlayerPrefs.GetInt("HealItem_0"));
		Assert.Equal("x1", Play.Find<GameControoler>().healItemText[0].text);
		Assert.Equal("Used a <color=#ffcc00>Recovery salves</color>!", Play.Find<BattleViwe>().GetMaterialInfoText.text);
		Play.Run("wait 1");
		// The salve stock is emptied by hand, so the next lethal hit falls to the elixir, which
		// brings HP to 60, and the run goes on.
		PlayerPrefs.SetInt("HealItem_0", 0);
		GlobalParam.playerHP = 3;
		Play.Run("tap PlayerScript.HitDamage -1 true");
		Assert.Equal(60, GlobalParam.playerHP);
		Assert.Equal(0, PlayerPrefs.GetInt("HealItem_1"));
		Play.Run("wait 0.1");
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
	}

	[Fact]
	public void KillsSendSoulsToTheBarLevelUpAndCountKOsHitsAndTheDropRate () {
		// NowEXP at 99 of 100 means the first kill's soul is enough for one level up; level 1
		// shows as "2" and grants one ability point.
		StartMain(0, 0, () => PlayerPrefs.SetString("NowEXP", "99"));
		BattleViwe view = Play.Find<BattleViwe>();
		Play.Run("wait 0.1");
		Assert.Equal("99 / 100", view.UIEXPText.text);
		Assert.True(WaitFor(() => GlobalParam.koCount == 1, 20));
		Assert.True(UnityEngine.Object.FindObjectsOfType<SoulScript>().Length > 0);
		Assert.True(WaitFor(() => PlayerPrefs.GetInt("PlayerLevel") == 1, 5));
		Assert.Equal(1, PlayerPrefs.GetInt("UnlockPoint"));
		Assert.Equal("2", view.levelText.text);
		Assert.Equal(GetState.GetNextEXP(1), (long)view.UIEXPBarSlider.maxValue);
		Assert.True(WaitFor(() => GlobalParam.koCount == 2, 20));
		Play.Run("wait 0.2");
		Assert.Equal("2 K.O. Count", view.KOCountTitleText.text);
		Assert.EndsWith(" Hit", view.ComboCountTitleText.text);
		Assert.True(GlobalParam.dropAddPar > 0);
		// The drop-rate label is parsed with the invariant culture after the percent sign is cut
		// off.
		Assert.True(float.Parse(view.dropPar.text.TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture) > 10f);
	}

	[Fact]
	public void PauseStopsTimeNoResumesAndYesGivesUp () {
		StartMain(0, 0);
		Play.Run("wait 2.5");
		Play.Run("tap GameControoler.StopButton");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("諦めて\nゲームオーバーにしますか？", Play.Find<YesNoButtonControoler>().text.text);
		float x = Player().transform.position.x;
		Play.Run("wait 1");
		Assert.Equal(x, Player().transform.position.x);
		// Button2 resumes with time back at 1; Button1, below, gives up and ends the run with the
		// player dead.
		Play.Run("tap YesNoButtonControoler.Button2");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(GlobalParam.STEP.GAME, GlobalParam.nowStep);
		Play.Run("wait 0.5");
		Assert.True(Player().transform.position.x > x);

		Play.Run("tap GameControoler.StopButton");
		Play.Run("tap YesNoButtonControoler.Button1");
		Play.Run("wait 0.1");
		Assert.Equal(GlobalParam.STEP.GAMEOVER, GlobalParam.nowStep);
		Assert.True(Player().deadFlg);
	}

	[Fact]
	public void TheGoalClearsTheNextStageLoadsAndHomeTakesTheLoot () {
		// A stronger player, so that floor 2's shooters don't end the run.
		GameControoler game = StartMain(1, 1, () => {
			PlayerPrefs.SetInt("PlayerLevel", 30);
			// The clear tutorial is left unseen, so the clear buttons appear only once it is
			// closed.
			PlayerPrefs.SetInt("TrainingTyutorealFlg8", 0);
		});
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR, 80));
		Assert.Equal("STAGE CLEAR", Shown("Canvas/BattleViwe/StartText"));
		// The first clear explains the choice before its buttons.
		Play.Run("wait 3.1");
		Assert.False(game.gameClearObj.activeSelf);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg8"));
		Assert.True(game.gameClearObj.activeSelf);
		Assert.Equal("OpenDoor_Animation", game.goalFloor.GetComponent<Animator>().CurrentState);
		Play.Run("tap GameControoler.NextStargeButton");
		Play.Run("wait 2.6");
		// Stage 2 of a floor is the boss stage, and moving on marks the run as continued.
		Assert.Equal(2, GlobalParam.AreaStageID);
		Assert.True(GlobalParam.bossFlg);
		Assert.True(GlobalParam.contenueFlg);
		game = Play.Find<GameControoler>();

		// The boss stage: the boss always drops; the clear raises the last cleared floor.
		Assert.True(WaitFor(() => GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR, 80));
		Assert.Equal(1, PlayerPrefs.GetInt("LastClearArea"));
		Play.Run("wait 2.1");
		int loot = GlobalParam.getItemCount + GlobalParam.getSkillCount;
		Assert.True(loot > 0);
		int stored = PlayerPrefs.GetInt("GetItemNumCount");
		Play.Run("tap GameControoler.BackHomeButton");
		Assert.True(game.materialWindow.gameObject.activeSelf);
		Assert.Equal(loot, game.materialWindow.GetComponentsInChildren<MaterialPlate>().Length);
		Play.Run("tap MaterialWindow.CloseMaterialWindow true");
		Play.Run("wait 2.1");
		Assert.Equal("Home", Application.loadedLevelName);
		// Where the loot goes depends on what dropped and the sell settings, so any of the three
		// stores growing is accepted.
		Assert.True(PlayerPrefs.GetInt("GetItemNumCount") > stored || PlayerPrefs.GetInt("Gem") > 0 || PlayerPrefs.GetInt("KyoukaItem_0") + PlayerPrefs.GetInt("KyoukaItem_1") + PlayerPrefs.GetInt("KyoukaItem_2") > 0);
	}

	[Fact]
	public void HPZeroEndsTheRunTheWindowsAdAndShareKeepTheLootHomeDoesNot () {
		GameControoler game = StartMain(0, 0);
		Play.Run("wait 2.1");
		// A single stone (ATK -20000, ID 1) is placed in the loot list and counted, so each store
		// of the loot raises KyoukaItem_1 by exactly one.
		GetState.getMaterialDataList.Add(new MaterialDataList(1, -20000, 0, 0, 0, 0, -1, -1, -1, -1, -1, -1, 0, 0, 0, 0, 0));
		GlobalParam.getItemCount = 1;
		GlobalParam.playerHP = 3;
		Play.Run("tap PlayerScript.HitDamage -1 true");
		Play.Run("wait 0.1");
		Assert.Equal(GlobalParam.STEP.GAMEOVER, GlobalParam.nowStep);
		Assert.Equal("GAME OVER", Shown("Canvas/BattleViwe/GameOverText"));
		Assert.Equal(Play.Find<BattleViwe>().getSoulNum.ToString(), PlayerPrefs.GetString("NowEXP"));
		Play.Run("wait 2");
		Assert.True(game.gameOverWindow.activeSelf);
		Assert.True(game.AdButtonObj.activeSelf);

		// The reward ad stores the loot (a stone here) and hides its button.
		Play.Run("tap ADController.ShowAdMoviewButton");
		Play.Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("KyoukaItem_1"));
		Assert.False(game.AdButtonObj.activeSelf);
		Assert.True(game.rezarectEff.activeSelf);
		// So does the share, a second later.
		Play.Run("tap ShearButtonScript.ShearButton");
		Play.Run("wait 1.1");
		// The share stores the same loot a second time, so the count reaches 2; going home
		// afterwards adds nothing.
		Assert.Equal(2, PlayerPrefs.GetInt("KyoukaItem_1"));
		Assert.True(PlayerPrefs.HasKey("GetBattleShearButtonTime"));

		// Home stores nothing more.
		Play.Run("tap GameControoler.BackHomeButton");
		Play.Run("wait 1.6");
		Assert.Equal("Home", Application.loadedLevelName);
		Assert.Equal(2, PlayerPrefs.GetInt("KyoukaItem_1"));

		// The wall from behind ends the run when it reaches the player.
		StartMain(0, 0);
		Play.Run("wait 2.1");
		// Moving the wall onto the player stands for the wall catching up.
		Play.Find<BlockBleaker>().transform.position = Player().transform.position;
		Play.Run("wait 0.1");
		Assert.Equal(GlobalParam.STEP.GAMEOVER, GlobalParam.nowStep);

		// An arena loss says so.
		StartMain(EnemyData.RankerDatas[0, 1], 0, () => GlobalParam.battleZoneFlg = true);
		Play.Run("wait 2.1");
		GlobalParam.playerHP = 3;
		Play.Run("tap PlayerScript.HitDamage -1 true");
		Play.Run("wait 0.1");
		Assert.Equal("YOU LOSE", Shown("Canvas/BattleViwe/GameOverText"));
	}

	[Fact]
	public void Tutorials_TheBattlesLessonsPauseItShowAndSaveTheirFlags () {
		StartMain(0, 0, () => {
			// Lessons 1, 2, 3 and 16 are unseen: 1 shows at load during standby, 2 after it, 16 on
			// the first charge and 3 on the first game over.
			foreach(int id in new int[] { 1, 2, 3, 16 }){
				PlayerPrefs.SetInt("TrainingTyutorealFlg" + id, 0);
			}
		});
		TyutorealControoler tyutoreal = Play.Find<TyutorealControoler>();
		Play.Run("wait 1");
		Assert.Equal(GlobalParam.STEP.TYUTOREAL, GlobalParam.nowStep);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(tyutoreal.textWindow.activeSelf);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg1"));
		Assert.Equal(GlobalParam.STEP.GAMESTANDBY, GlobalParam.nowStep);
		Assert.Equal(1f, Time.timeScale);
		Play.Run("wait 2");
		Assert.Equal(GlobalParam.STEP.TYUTOREAL, GlobalParam.nowStep);
		Assert.Equal("Method of operation", tyutoreal.titletText.text);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg2"));

		// The first charge explains charging first, then charges.
		Play.Run("wait 2.5");
		// The charge tutorial opens before the charge starts; charging begins only after it
		// closes.
		Play.Run("tap ActionControoler.ChageButtonStart");
		Assert.Equal(GlobalParam.STEP.TYUTOREAL, GlobalParam.nowStep);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg16"));
		Play.Run("wait 0.1");
		Assert.True(Play.Find<ActionControoler>().chageTime > 0);
		Play.Run("wait 1");

		// The first game over explains it before the window.
		Play.Run("tap GameControoler.StopButton");
		Play.Run("tap YesNoButtonControoler.Button1");
		Play.Run("wait 2.1");
		Assert.True(tyutoreal.textWindow.activeSelf);
		Assert.False(Play.Find<GameControoler>().gameOverWindow.activeSelf);
		CloseTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TrainingTyutorealFlg3"));
		Assert.True(Play.Find<GameControoler>().gameOverWindow.activeSelf);
	}
}
