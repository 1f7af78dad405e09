/*
 * Rolls the loot of a defeated enemy, queues it in GetState.getMaterialDataList and passes it to
 * battleViwe.GetMaterial for display. A roll of 0 to 99 gives a stone below 20, a skill from 20 to
 * 39, and from 40 tries the equipment table. Each result fills a 17-slot array laid out by kind,
 * with -10000 or -20000 in slot 1 marking skills and stones. When equipment or skill space is full
 * nothing is added and dataIndex -1 is passed on.
 */
using UnityEngine;

//倒した敵の戦利品 持ち帰りリストに入れて取得表示を出す
public class DropMaterial : MonoBehaviour {

	public SettingManerger setting;

	//種類の確率(%) 残りは装備品
	int stonePar = 20;
	int skillPar = 20;

	//dropType 1ならスペシャルドロップの表から引く
	public void InstanceDropITem (int dropType) {
		int kind = Random.Range(0, 100);
		int itemID = -1;
		// Example: kind 57 tries the equipment table; if that returns -1, the else-if below takes
		// it as a skill because 57 is also at least 20.
		if (kind >= stonePar + skillPar) {
			itemID = GetDoropItem.DropItemCheck(GlobalParam.AreaID, dropType == 1);
		}

		long[] materialData = new long[17];
		// Read before any Add, so it is the position the new entry takes in the list.
		int dataIndex = GetState.getMaterialDataList.Count;

		if (itemID != -1) {
			//装備品 ItemDatasの値をそのまま使う
			materialData[0] = itemID;
			materialData[1] = ItemData.ItemDatas[itemID, 1];
			materialData[2] = ItemData.ItemDatas[itemID, 2];
			materialData[3] = ItemData.ItemDatas[itemID, 3];
			materialData[4] = ItemData.ItemDatas[itemID, 4];
			materialData[5] = ItemData.ItemDatas[itemID, 5];
			for (int i = 0; i < 6; i++) {
				materialData[6 + i] = ItemData.ItemDatas[itemID, 9 + i];
			}
			materialData[12] = ItemData.ItemDatas[itemID, 15];
			materialData[13] = 1;

			//もう持てない 強化石は枠を使わない
			if (GlobalParam.haveItemNum + GetState.getMaterialDataList.FindAll(m => m.ATK != -10000 && m.ATK != -20000).Count >= GlobalParam.haveMaxItemNum) {
				dataIndex = -1;
			} else {
				GetState.getMaterialDataList.Add(new MaterialDataList(itemID, materialData[1], materialData[2], materialData[3], (int)materialData[4], (int)materialData[5], (int)materialData[6], (int)materialData[7], (int)materialData[8], (int)materialData[9], (int)materialData[10], (int)materialData[11], (int)materialData[12], 1, 0, dataIndex, 0));
				GlobalParam.getItemCount++;
			}
		} else if (kind >= stonePar) {
			//スキル SkillIndexDataと同じ並び [1]は取得表示用に-10000
			int skillID = GetSkillID(GlobalParam.AreaID);
			materialData[0] = skillID;
			materialData[1] = -10000;
			for (int i = 2; i < 14; i++) {
				materialData[i] = PlayerData.SkillDatas[skillID, i];
			}
			materialData[14] = GetRearty();
			materialData[15] = 0;
			materialData[16] = 1;

			// Skill space is checked against owned skills plus getSkillCount.
			if (GlobalParam.haveSkillNum + GlobalParam.getSkillCount >= GlobalParam.haveMaxSkillNum) {
				dataIndex = -1;
			} else {
				GetState.getMaterialDataList.Add(new MaterialDataList(skillID, -10000, materialData[2], materialData[3], (int)materialData[4], (int)materialData[5], (int)materialData[8], (int)materialData[9], (int)materialData[10], (int)materialData[11], (int)materialData[12], (int)materialData[13], (int)materialData[14], 0, 1, dataIndex, 0));
				GlobalParam.getSkillCount++;
			}
		} else {
			//強化石 0欠片70% 1強化石25% 2上質5%
			int r = Random.Range(0, 100);
			int stoneID = 0;
			// Example: r 96 gives stone 2, r 80 gives 1, r 10 gives 0; stones are always added,
			// with no space check.
			if (r >= 95) stoneID = 2;
			else if (r >= 70) stoneID = 1;
			materialData[0] = stoneID;
			materialData[1] = -20000;

			GetState.getMaterialDataList.Add(new MaterialDataList(stoneID, -20000, 0, 0, 0, 0, -1, -1, -1, -1, -1, -1, 0, 0, 0, dataIndex, 0));
			GlobalParam.getItemCount++;
		}

		setting.battleViwe.GetMaterial(dataIndex, materialData);

		// The object stays two seconds after the loot is handled.
		Destroy(gameObject, 2f);
	}

	//SkillGetParの1列目が重み、2列目のエリアから出る(金の宝箱も使う)
	public static int GetSkillID (int areaID) {
		// The first pass sums the weights of rows allowed in this area; the second returns the ID
		// of the row where the running total first passes the roll. Example: weights 3 and 1 with
		// roll 3 return the second row. If no row qualifies, maxPar is 0, the roll is 0 and the
		// method returns 0.
		int maxPar = 0;
		for (int i = 0; i < PlayerData.SkillGetPar.GetLength(0); i++) {
			if (PlayerData.SkillGetPar[i, 2] <= areaID) maxPar += PlayerData.SkillGetPar[i, 1];
		}
		int randam = Random.Range(0, maxPar);
		int outPar = 0;
		for (int i = 0; i < PlayerData.SkillGetPar.GetLength(0); i++) {
			if (PlayerData.SkillGetPar[i, 2] <= areaID) {
				outPar += PlayerData.SkillGetPar[i, 1];
				if (outPar > randam) return PlayerData.SkillGetPar[i, 0];
			}
		}
		return 0;
	}

	//スキルのレア度 0:50% 1:25% 2:13% 3:7% 4:4% 5:1%
	int GetRearty () {
		int r = Random.Range(0, 100);
		// The checks are cumulative, so r 90 returns 3.
		if (r < 50) return 0;
		if (r < 75) return 1;
		if (r < 88) return 2;
		if (r < 95) return 3;
		if (r < 99) return 4;
		return 5;
	}
}
