/*
 * Checks game data through the code that reads it: drop weights for area 0, the new-game unit's
 * weapon stats, and a ranker's name in Japanese and English. The stats and ranker tests rebuild
 * the save first. The ranker test changes the process's LANG variable and restores it afterwards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataTests
{
	[Fact]
	public void DropsComeByWeightFromTheAreasItemsOnly () {
		// A fixed seed makes the 3000 draws repeat exactly on every run.
		UnityEngine.Random.InitState(7);
		GetDoropItem.lastBuildListMissionID = -1;
		Dictionary<int, int> count = new Dictionary<int, int>();
		for(int i = 0; i < 3000; i++){
			int id = GetDoropItem.DropItemCheck(0, false);
			count[id] = count.TryGetValue(id, out int n) ? n + 1 : 1;
		}
		int heaviest = -1;
		int lightest = -1;
		// Rows read as item id (column 0), first area (column 1) and weight (column 2).
		for(int i = 0; i < ItemData.ItemDropPar.GetLength(0); i++){
			int id = ItemData.ItemDropPar[i, 0];
			if(ItemData.ItemDropPar[i, 1] > 0){
				// An item whose first area is later never comes.
				Assert.False(count.ContainsKey(id), "item " + id + " dropped before its area");
			}else if(ItemData.ItemDatas[id, 18] == 0){
				Assert.True(count.ContainsKey(id), "item " + id + " never dropped");
				if(heaviest == -1 || ItemData.ItemDropPar[i, 2] > WeightOf(heaviest)){
					heaviest = id;
				}
				if(lightest == -1 || ItemData.ItemDropPar[i, 2] < WeightOf(lightest)){
					lightest = id;
				}
			}
		}
		// Skipped when the heaviest and lightest qualifying weights are equal, or when none
		// qualified and both ids stay -1 with weight 0.
		if(WeightOf(heaviest) > WeightOf(lightest)){
			Assert.True(count[heaviest] > count[lightest]);
		}
		Assert.False(count.ContainsKey(-1));
	}

	static int WeightOf (int itemID) {
		for(int i = 0; i < ItemData.ItemDropPar.GetLength(0); i++){
			if(ItemData.ItemDropPar[i, 0] == itemID){
				return ItemData.ItemDropPar[i, 2];
			}
		}
		return 0;
	}

	[Fact]
	public void TheNewGameUnitGetsItsSwordsReachAndStats () {
		Play.Fresh();
		GetState.GameDataInstance();
		GetState.GetPlayerStatsu();
		Assert.Equal(0, GlobalParam.WeaponItemID);
		Assert.Equal(1.0f, GlobalParam.attackRage, 3);
		Assert.Equal(0.24f, GlobalParam.attackSpeed, 3);
	}

	[Fact]
	public void ARankersNameReadsInBothLanguages () {
		// RankerNameShown overwrites the process-wide LANG, so finally puts the old value back
		// even when an assertion throws.
		string lang = Environment.GetEnvironmentVariable("LANG");
		try{
			Assert.Equal(EnemyData.RankerName[9], RankerNameShown("ja_JP.UTF-8"));
			Assert.Equal(EnemyData.RankerNameEN[9], RankerNameShown("en_US.UTF-8"));
			Assert.NotEqual(EnemyData.RankerName[9], EnemyData.RankerNameEN[9]);
		}finally{
			Environment.SetEnvironmentVariable("LANG", lang);
		}
	}

	/// <summary>
	/// Makes a fresh save under the given LANG, marks tutorials 0, 4 and 18 seen and today's login
	/// bonus taken, then taps through to the ranker window. Returns null when no plate has
	/// rankerNum 9.
	/// </summary>
	static string RankerNameShown (string lang) {
		Environment.SetEnvironmentVariable("LANG", lang);
		Play.Fresh();
		GetState.GameDataInstance();
		PlayerPrefs.SetInt("TrainingTyutorealFlg0", 1);
		PlayerPrefs.SetInt("TrainingTyutorealFlg4", 1);
		PlayerPrefs.SetInt("TrainingTyutorealFlg18", 1);
		PlayerPrefs.SetString("GetLoginBunasTime", DateTime.Now.Ticks.ToString());
		Play.Load("Home");
		Play.Run("tap HomeControoler.GoDungeonMenuButton");
		Play.Run("wait 1.1");
		Play.Run("tap HomeControoler.OpenDungeonSelectWindow");
		Play.Run("tap HomeControoler.OpenRankerindow");
		Play.Run("wait 0.1");
		foreach(RankerPlate plate in UnityEngine.Object.FindObjectsOfType<RankerPlate>()){
			if(plate.rankerNum == 9){
				return plate.text[0].text;
			}
		}
		return null;
	}
}
