/*
 * Builds a hidden spawn floor on the running game's settings and checks which enemy IDs its
 * markers spawn in each area, ranking battle and exhibition battle. Before each spawn, the
 * GlobalParam fields for that case are set and InstanceEnemyData is called again, so the data
 * matches that case. Floor builds the markers and Spawn fires one of them. A second test seeds a
 * save with skills, drives the Home sell-all flow and checks which skill keys remain.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the battle and Home jobs rest on, where a fault would not show in one run of a job:
/// every spawn marker finds an enemy in every area, ranking and exhibition battle, and selling
/// all skills leaves the equipped ones.
/// </summary>
public class RuleTests
{
	/// <summary>
	/// A floor's spawn group, kept inactive so it spawns only when told: markers of types 0-3,
	/// then bosses markers.
	/// </summary>
	static ObjGrupe Floor (SettingManerger setting, int bosses) {
		GameObject obj = new GameObject("floor");
		obj.SetActive(false);
		ObjGrupe floor = obj.AddComponent<ObjGrupe>();
		floor.setting = setting;
		List<EnemyPosSet> markers = new List<EnemyPosSet>();
		// Boss markers take indices 0 to bosses-1 and the type markers follow them. With three
		// bosses, types 0-3 sit at indices 3-6, which is why the battle test spawns from 3 + i.
		for(int i = 0; i < bosses; i++){
			EnemyPosSet boss = new GameObject("boss" + i).AddComponent<EnemyPosSet>();
			boss.bossFlg = true;
			markers.Add(boss);
		}
		for(int type = 0; type < 4; type++){
			EnemyPosSet marker = new GameObject("enemy" + type).AddComponent<EnemyPosSet>();
			marker.enemyType = type;
			markers.Add(marker);
		}
		floor.enemyPos = markers.ToArray();
		return floor;
	}

	/// <summary>
	/// Asserts that exactly one EnemyScript was added and takes the last one found as the spawned
	/// enemy. The returned script still carries enemyID after its object is passed to Destroy.
	/// </summary>
	static EnemyScript Spawn (ObjGrupe floor, int num) {
		floor.enemyPos[num].gameObject.SetActive(true);
		int before = Object.FindObjectsOfType<EnemyScript>().Length;
		floor.InstanceEnemy(num);
		EnemyScript[] all = Object.FindObjectsOfType<EnemyScript>();
		Assert.Equal(before + 1, all.Length);
		EnemyScript spawned = all[all.Length - 1];
		Object.Destroy(spawned.gameObject);
		return spawned;
	}

	[Fact]
	public void EveryMarkerFindsAnEnemyInEveryAreaRankingAndExhibition () {
		SettingManerger setting = MainTests.StartMain(0, 0, null, 3).setting;
		ObjGrupe floor = Floor(setting, 3);

		for(int area = 0; area < 140; area++){
			GlobalParam.AreaID = area;
			setting.enemyDataBuilder.InstanceEnemyData();
			// Index 0 is a boss marker, and its enemy's EnemyDatas row must hold -1 in column 0.
			// Every ordinary marker's enemy must not.
			Assert.Equal(-1, EnemyData.EnemyDatas[Spawn(floor, 0).enemyID, 0]);
			for(int i = 0; i < 4; i++){
				for(int n = 0; n < 3; n++){
					Assert.NotEqual(-1, EnemyData.EnemyDatas[Spawn(floor, 3 + i).enemyID, 0]);
				}
			}
			Play.Run("wait 0.02");
		}

		GlobalParam.battleZoneFlg = true;
		for(int rank = 0; rank < EnemyData.RankerDatas.GetLength(0); rank++){
			GlobalParam.battleRank = rank;
			// Column 1 of a rank's row gives the area, and column 0 gives the enemy expected at
			// the boss marker.
			GlobalParam.AreaID = EnemyData.RankerDatas[rank, 1];
			setting.enemyDataBuilder.InstanceEnemyData();
			Assert.Equal(EnemyData.RankerDatas[rank, 0], Spawn(floor, 0).enemyID);
			Spawn(floor, 3);
		}

		GlobalParam.exivisonBattleFlg = true;
		GlobalParam.AreaID = 0;
		for(int id = 0; id < GameData.ExivisonBattleData.GetLength(0); id++){
			GlobalParam.exivisonBattleID = id;
			setting.enemyDataBuilder.InstanceEnemyData();
			// Column 8 gives the slot count, and slot k expects the ID in column 2k; for example,
			// slot 2 reads column 4.
			for(int slot = 0; slot < GameData.ExivisonBattleData[id, 8]; slot++){
				Assert.Equal(GameData.ExivisonBattleData[id, slot * 2], Spawn(floor, slot).enemyID);
			}
			List<int> mobs = new List<int>();
			// The exhibition's non-(-1) even columns form the allowed mob list. When that list is
			// empty, any mob passes.
			for(int i = 0; i < GameData.ExivisonEnemyData.GetLength(1); i += 2){
				if(GameData.ExivisonEnemyData[id, i] != -1){
					mobs.Add(GameData.ExivisonEnemyData[id, i]);
				}
			}
			for(int i = 0; i < 4; i++){
				for(int n = 0; n < 3; n++){
					int mob = Spawn(floor, 3 + i).enemyID;
					Assert.True(mobs.Count == 0 || mobs.Contains(mob), "exhibition " + id + " spawned " + mob);
				}
			}
			Play.Run("wait 0.02");
		}
	}

	[Fact]
	public void SellingAllSkillsLeavesTheEquippedOnes () {
		HomeTests.Save();
		HomeTests.Skill(1, 0, 0);
		HomeTests.Skill(2, 10, 0);
		PlayerPrefs.SetInt("EquipeSkill_1", 1);
		HomeTests.Load();
		Play.Run("tap HomeControoler.GoStrongMenuButton");
		Play.Run("wait 1");
		Play.Run("tap HomeControoler.OpenShopWindow");
		Play.Run("wait 1.5");
		Play.Run("tap HomeControoler.OpenSellWindow");
		Play.Run("tap MaterialWindow.SellWindowChangeTabButton 3");
		Play.Run("tap MaterialWindow.CallAllSellWindow");
		Play.Run("tap YesNoButtonControoler.Button1");
		// Skill 1 was marked equipped. After selling all, only SkillData2 may be gone.
		Assert.False(PlayerPrefs.HasKey("SkillData2"));
		Assert.True(PlayerPrefs.HasKey("SkillData1"));
		Assert.True(PlayerPrefs.HasKey("SkillData0"));
	}
}
