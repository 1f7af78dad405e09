/*
 * Fills the enemy prefab pools and the boss prefab for the coming battle, loading each prefab from
 * Resources by enemy ID. InstanceEnemyData must run before EnemyChoice, because it builds the four
 * pools and sets or clears exivisionPar, which decides how EnemyChoice picks. Exhibition battles
 * take bosses and, when listed, weighted mobs from the exhibition tables; ranker battles use the
 * ranker's enemy as boss; otherwise the boss rotates by area.
 */
using UnityEngine;
using System.Collections.Generic;

//エリア・ランカー戦・エキシビジョンごとに出現する敵のプレハブを用意する
public class EnemyDataBuilder : MonoBehaviour {

	//ObjGrupeがマーカーのenemyTypeで選ぶプール(全プール同じ長さ)
	public GameObject[] enemyObj0_rank0;
	public GameObject[] enemyObj0_rank1;
	public GameObject[] enemyObj1_rank0;
	public GameObject[] enemyObj1_rank1;

	public GameObject bossEnemyObj;

	//エキシビジョンのボス マーカーの番号順
	public GameObject[] exivisionBossEnemyObj;

	//1プールの敵の数
	int poolNum = 2;

	//エキシビジョンの雑魚の人気(nullなら均等に選ぶ)
	int[] exivisionPar;
	int exivisionMaxPar;

	public void InstanceEnemyData () {
		//通常の敵とボスの一覧 ランカー(RankerDatasの顔ID)より前の行
		int rankerStartID = EnemyData.EnemyDatas.GetLength(0);
		for (int i = 0; i < EnemyData.RankerDatas.GetLength(0); i++) {
			if (EnemyData.RankerDatas[i, 0] < rankerStartID) rankerStartID = EnemyData.RankerDatas[i, 0];
		}
		List<int> enemyList = new List<int>();
		List<int> bossList = new List<int>();
		for (int i = 0; i < rankerStartID; i++) {
			if (EnemyData.EnemyDatas[i, 0] == -1) bossList.Add(i);
			else enemyList.Add(i);
		}

		//エリアごとに通常の敵を2体ずつずらして4プールに入れる
		int start = GlobalParam.AreaID * poolNum;
		enemyObj0_rank0 = BuildPool(enemyList, start);
		enemyObj0_rank1 = BuildPool(enemyList, start + poolNum);
		enemyObj1_rank0 = BuildPool(enemyList, start + poolNum * 2);
		enemyObj1_rank1 = BuildPool(enemyList, start + poolNum * 3);

		exivisionPar = null;

		if (GlobalParam.exivisonBattleFlg) {
			int id = GlobalParam.exivisonBattleID;

			//ボスはマーカーの番号順に0,2,4列の敵ID
			exivisionBossEnemyObj = new GameObject[GameData.ExivisonBattleData[id, 8]];
			for (int i = 0; i < exivisionBossEnemyObj.Length; i++) {
				exivisionBossEnemyObj[i] = LoadEnemy(GameData.ExivisonBattleData[id, i * 2]);
			}

			//雑魚は(敵ID,人気)の組 -1は空き
			List<GameObject> mobList = new List<GameObject>();
			List<int> parList = new List<int>();
			for (int i = 0; i < GameData.ExivisonEnemyData.GetLength(1) / 2; i++) {
				if (GameData.ExivisonEnemyData[id, i * 2] != -1) {
					mobList.Add(LoadEnemy(GameData.ExivisonEnemyData[id, i * 2]));
					parList.Add(GameData.ExivisonEnemyData[id, i * 2 + 1]);
				}
			}

			//雑魚のいない試合はエリアのプールのまま
			if (mobList.Count > 0) {
				// All four fields share one array, so every enemyType draws from the same mobs and
				// EnemyChoice's index fits each.
				enemyObj0_rank0 = mobList.ToArray();
				enemyObj0_rank1 = enemyObj0_rank0;
				enemyObj1_rank0 = enemyObj0_rank0;
				enemyObj1_rank1 = enemyObj0_rank0;

				exivisionPar = parList.ToArray();
				exivisionMaxPar = 0;
				for (int i = 0; i < exivisionPar.Length; i++) {
					exivisionMaxPar += exivisionPar[i];
				}
			}
		} else if (GlobalParam.battleZoneFlg) {
			//ランカー戦はランカーの敵がボス
			bossEnemyObj = LoadEnemy(EnemyData.RankerDatas[GlobalParam.battleRank, 0]);
		} else {
			//ボスはエリアごとに順番
			bossEnemyObj = LoadEnemy(bossList[GlobalParam.AreaID % bossList.Count]);
		}
	}

	//ObjGrupeが選んだプールの番号を返す
	public int EnemyChoice (int enemyType) {
		if (exivisionPar != null) {
			//人気の累積で選ぶ
			int randam = Random.Range(0, exivisionMaxPar);
			int outPar = 0;
			for (int i = 0; i < exivisionPar.Length; i++) {
				outPar += exivisionPar[i];
				if (outPar > randam) {
					return i;
				}
			}
			return -1;
		}

		//全プール同じ長さなのでどのenemyTypeでも範囲内
		return Random.Range(0, enemyObj0_rank0.Length);
	}

	GameObject[] BuildPool (List<int> enemyList, int start) {
		GameObject[] pool = new GameObject[poolNum];
		for (int i = 0; i < poolNum; i++) {
			// The modulo wraps indexes past the end of the list, so any area gets a full pool.
			pool[i] = LoadEnemy(enemyList[(start + i) % enemyList.Count]);
		}
		return pool;
	}

	GameObject LoadEnemy (int enemyID) {
		// The as cast yields null when the resource is missing or is not a GameObject.
		return Resources.Load("Enemy/Enemy_" + enemyID) as GameObject;
	}
}
