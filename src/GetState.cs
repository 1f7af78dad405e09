/*
 * Seeds a new save, stores item and skill records in PlayerPrefs as colon-separated number
 * strings, and parses them back into the shared GlobalParam values. GetPlayerStatsu calls
 * GetItemParam, which zeroes the abirty totals and refills them from cleared unit abilities and
 * musou power. It then adds the equipped item stats on top. The stat, drop and soul getters read
 * those totals afterwards, so they reflect whatever GetItemParam last computed. The enemy and
 * damage formulas share GetLevelKeisuu and GetEnemyLevel, and the list builders refill static
 * lists and counters that other scripts read.
 */
using UnityEngine;

public class GetState : MonoBehaviour
{
	/// <summary>
	/// Base value and per-level growth for the enemy stat formulas; each pair feeds base +
	/// (long)(growth × level^1.35 / 100) × keisuu, and the DEF pair serves both physical and magic
	/// defense.
	/// </summary>
	static int enemyBaseATK = 10;
	static int enemyUpATK = 35;

	static int enemyBaseDEF = 10;
	static int enemyUpDEF = 42;

	static int enemyBaseHP= 15;
	static int enemyUpHP = 73;

    /// <summary>
    /// create game data
    /// </summary>
    public static void GameDataInstance()
    {
        //create item data array
        //make first hero item
        long[] materialItemData = { 0, 5, 0, 0, 100, 24, -1, -1, -1, -1, -1, -1, 0, 1, 0, 0 };
        // SetItemData with -1 takes the first free ItemData slot, so with no items stored yet
        // these two records land in slots 0 and 1, which EpuipeMaterial_0 and _1 below point at.
        // This array has 16 values; the trailing colon in the saved string adds an empty 17th
        // token, which ItemDatas reads back as -1.
        GetState.SetItemData(materialItemData, -1);

        long[] materialItemData2 = { 60, 0, 5, 10, 0, 0, -1, -1, -1, -1, -1, -1, 0, 1, 0, 0,0 };
        GetState.SetItemData(materialItemData2, -1);

        PlayerPrefs.SetInt("PlayerLevel_" + 0, 0);

        //武器1個目
        //防具 4つ
        PlayerPrefs.SetInt("EpuipeMaterial_" + 0, 0);
        // Equipment slots hold ItemData slot numbers; -1 marks an empty slot, which GetItemParam
        // skips unless it is the previewed slot.
        PlayerPrefs.SetInt("EpuipeMaterial_" + 1, 1);
        PlayerPrefs.SetInt("EpuipeMaterial_" + 2, -1);
        PlayerPrefs.SetInt("EpuipeMaterial_" + 3, -1);
        PlayerPrefs.SetInt("EpuipeMaterial_" + 4, -1);
        // Skill slots likewise hold SkillData slot numbers; slot 0 points at the skill stored at
        // index 0 below.
        PlayerPrefs.SetInt("EquipeSkill_" + 0, 0);
        PlayerPrefs.SetInt("EquipeSkill_" + 1, -1);
        PlayerPrefs.SetInt("EquipeSkill_" + 2, -1);
        PlayerPrefs.SetInt("EquipeSkill_" + 3, -1);

        PlayerPrefs.SetInt("NowRank", 10);

        //スキルの配列データを作る
        //最初のスキルをセットする
        long[] materialSkillData = { 33, 0, 15, 0, 0,
            0,
            0,
            0,
            0,
            0,
            0,
            1200,//necessityGemNum
            0,
            0,
            0,
            0 ,
            1
        };
        // Written to index 0 explicitly rather than to the first free slot, so EquipeSkill_0 above
        // refers to this record.
        GetState.SetSkillData(materialSkillData, 0);
        /*
            * 0 skillID
            * 1 skillLevle
            * 2 skillMagicDamagePower
            * 3 skillBat
            * 4 skillMaxDamagePower
            * 5 skillMinDamagePower
            * 6 skillMagicDistance
            * 7 buffType
            * 8 buffNum
            * 9 hunterTrunNum
            * 10 costLevel
            * 11 necessityGemNum
            * 12 greadUpNum
            * 13 buffType2
            * 14 buffNum2
            * 15 skillNameKey
            * 16 buffType3
            */

        //最初のアイテムをとって終了記録を作る
        PlayerPrefs.SetInt("GameDataInstance", 1);
        // The GameDataInstance flag just above is set only after all the starting records have
        // been stored.
        PlayerPrefs.SetFloat("BGMVol", 100);
        PlayerPrefs.SetFloat("SEVol", 100);
        PlayerPrefs.SetInt("NewReviewFlg", 1);
    }

    //プレイヤーステータスの取得
    public static void GetPlayerStatsu()
    {
        //プレイヤーのユニットID
        GlobalParam.unitID = PlayerPrefs.GetInt("NowUnitID");
        // Passing -1, -1 computes stats for the saved loadout with no previewed item.
        GetState.GetItemParam(-1, -1);

        // Copied into GlobalParam.haveGem, the value GoldCounter animates its label toward.
        GlobalParam.haveGem = PlayerPrefs.GetInt("Gem");
    }

    /// <summary>
    /// item parameter
    /// ATK,DEF,HP +  rage speed+
    /// </summary>
    public static void GetItemParam(int chengeItemDataIndex, int equipePos)
    {
        //get items
        GlobalParam.itemAddATK = 0;
        // Totals are rebuilt from zero on each call so bonuses do not stack across calls;
        // WeaponItemID stays -1 when slot 0 is empty.
        GlobalParam.itemAddDEF = 0;
        GlobalParam.itemAddHP = 0;
        GlobalParam.WeaponItemID = -1;

        for (int i = 0; i < GlobalParam.abirty.Length; i++)
        {
            GlobalParam.abirty[i] = 0;
        }

        // These must run before the slot loop: GetMaterialEpuipeNum reads abirty[17], which
        // GetUnitAbirty raises, so extra slots are counted only after it has run.
        GetState.GetUnitAbirty();
        GetState.GetMusouPower();

        for (int i = 0; i < GetState.GetMaterialEpuipeNum(); i++)
        {
            // A slot is read when it holds an item, or when it is the previewed slot even if
            // empty; with chengeItemDataIndex set, that record replaces the item at equipePos,
            // giving the stats the loadout would have with it in place.
            if (PlayerPrefs.GetInt("EpuipeMaterial_" + i) != -1 || (chengeItemDataIndex != -1 && equipePos == i))
            {
                long[] itemData = new long[16];

                if (chengeItemDataIndex == -1 || equipePos != i)
                {
                    //装備中のアイテムのデータ
                    itemData = GetState.ItemDatas(PlayerPrefs.GetInt("EpuipeMaterial_" + i));
                }
                else
                {
                    //変更中のアイテムデータ
                    itemData = GetState.ItemDatas(chengeItemDataIndex);
                }

                //幻影力
                for (int m = 0; m < 3; m++)
                {
                    // Values 6 to 11 are three (abirty index, amount) pairs: m = 0, 1, 2 read 6/7,
                    // 8/9 and 10/11, and an index of -1 marks an empty pair.
                    if (itemData[6 + m * 2] != -1)
                    {
                        GlobalParam.abirty[itemData[6 + m * 2]] += (int)itemData[7 + m * 2];
                    }
                }

                GlobalParam.itemAddATK += itemData[1];
                GlobalParam.itemAddDEF += itemData[2];
                GlobalParam.itemAddHP += itemData[3];
                // Only slot 0 sets WeaponItemID.
                if (i == 0)
                {
                    GlobalParam.WeaponItemID = (int)itemData[0];
                }

                // Column 7 of the item table is the weapon category. A sword sets range and speed
                // outright from values 4 and 5 in hundredths (120 gives 1.2), while wings and
                // tails add to range and subtract from speed. Slots run in order, so a sword in a
                // later slot overwrites earlier wing or tail changes.
                if (ItemData.ItemDatas[itemData[0], 7] == (int)Global.WEAPON.SWORD)
                {
                    GlobalParam.attackRage = itemData[4] / 100f;
                    GlobalParam.attackSpeed = itemData[5] / 100f;

                    //武器色==ユニット色なら攻撃力＋２０％
                    if (ItemData.ItemDatas[itemData[0], 8] == PlayerData.UnitDatas[GlobalParam.unitID, 6] || PlayerData.UnitDatas[GlobalParam.unitID, 6] == (long)Global.ELEMENT.MUGEN)
                    {
                        // When the weapon's element column matches the unit's, or the unit is
                        // MUGEN, 20% of the item's own ATK is added, truncated: 50 ATK gives +10.
                        GlobalParam.itemAddATK += (long)(itemData[1] * 0.2f);
                    }
                }
                else if (ItemData.ItemDatas[itemData[0], 7] == (int)Global.WEAPON.WING)
                {
                    GlobalParam.attackRage += itemData[4] / 100f;
                    GlobalParam.attackSpeed -= itemData[5] / 100f;
                }
                else if (ItemData.ItemDatas[itemData[0], 7] == (int)Global.WEAPON.TAIL)
                {
                    GlobalParam.attackRage += itemData[4] / 100f;
                    GlobalParam.attackSpeed -= itemData[5] / 100f;
                }
            }
        }

        // Percent bonuses: abirty[25] widens range and abirty[27] lowers the speed value, e.g.
        // speed 1.0 with abirty[27] = 20 becomes 0.8; speed is then floored at 0.1.
        GlobalParam.attackRage += GlobalParam.attackRage * GlobalParam.abirty[25]/100f;
        GlobalParam.attackSpeed -= GlobalParam.attackSpeed * GlobalParam.abirty[27] / 100f;

        if (GlobalParam.attackSpeed <= 0.1f)
        {
            GlobalParam.attackSpeed = 0.1f;
        }
    }


    //ユニット幻影力を取得
    static void GetUnitAbirty()
    {
        // A row counts once its UnitAbirtyClear key equals 1; column 0 names the abirty index and
        // column 1 the amount.
        for (int i = 0; i < PlayerData.UnitAbirtyDatas.GetLength(0); i++)
        {
            if (PlayerPrefs.GetInt("UnitAbirtyClear" + i) == 1)
            {
                switch (PlayerData.UnitAbirtyDatas[i, 0])
                {
                    case -1:
                        //幻影力が効かない時
                        break;
                    // Slot abilities add one per cleared row and ignore column 1.
                    case 16:
                        //装備枠増加
                        GlobalParam.abirty[16]++;
                        break;
                    case 17:
                        //装備枠増加
                        GlobalParam.abirty[17]++;
                        break;
                    // Stat abilities 21 to 23 apply whichever unit the row belongs to.
                    case 21:
                        //ATKUP
                        GlobalParam.abirty[21] += PlayerData.UnitAbirtyDatas[i, 1];
                        break;
                    case 22:
                        //DEF
                        GlobalParam.abirty[22] += PlayerData.UnitAbirtyDatas[i, 1];
                        break;
                    case 23:
                        //HP
                        GlobalParam.abirty[23] += PlayerData.UnitAbirtyDatas[i, 1];
                        break;
                    default:
                        // Other abilities apply only to their own unit: rows come in blocks of 21,
                        // so rows 0 to 20 belong to unit 0 and row 45 to unit 2 (45 / 21 = 2).
                        if (GlobalParam.unitID == i / 21)
                        {
                            GlobalParam.abirty[PlayerData.UnitAbirtyDatas[i, 0]] += PlayerData.UnitAbirtyDatas[i, 1];
                        }
                        break;
                }
            }
        }
    }

    //無双力ポイントを取得
    static void GetMusouPower()
    {
        for (int i = 0; i < GameData.MusouPowerData.GetLength(0); i++)
        {
            // An entry counts once its saved level is above 0 and adds column 1 of MusouPowerData
            // times that level to the abirty index in column 0, e.g. 3 per level at level 4 adds
            // 12.
            if (PlayerPrefs.GetInt("MusouPower" + i) > 0)
            {
                GlobalParam.abirty[GameData.MusouPowerData[i, 0]] += GetState.GetMusouPowerNum(i, PlayerPrefs.GetInt("MusouPower" + i));
                Debug.Log("無双力 " + GameData.MusouPowerData[i, 0] + " + " + GlobalParam.abirty[GameData.MusouPowerData[i, 0]] + " + " + GetState.GetMusouPowerNum(i, PlayerPrefs.GetInt("MusouPower" + i)));
            }
        }
    }

    //スキルリストの取得
    public static void GetSkillDataList(int type)
    {
        // haveSkillNum counts every stored skill, equipped or not, while the list and allSellNum
        // cover only the skills that pass the filter.
        GlobalParam.allSellNum = 0;
        GlobalParam.haveSkillNum = 0;
        GetState.haveSkillDataList.Clear();

        //今装備中のアイテムのDataIndexを取得
        int Epui0 = PlayerPrefs.GetInt("EquipeSkill_0");
        int Epui1 = PlayerPrefs.GetInt("EquipeSkill_1");
        int Epui2 = PlayerPrefs.GetInt("EquipeSkill_2");
        int Epui3 = PlayerPrefs.GetInt("EquipeSkill_3");

        for (int i = 0; i < GlobalParam.haveMaxSkillNum; i++)
        {
            // Every slot up to haveMaxSkillNum is scanned because stored skills can have gaps. In
            // the filter below, && binds tighter than ||, so type -1 also lists skills equipped in
            // slots 1 to 3 and hides only slot 0's skill.
            if (PlayerPrefs.HasKey("SkillData" + i))
            {
                //数をカウント
                GlobalParam.haveSkillNum++;

                //装備中のスキルでないかチェック
                if (i != Epui0 && i != Epui1 && i != Epui2 && i != Epui3 || type == -1 && i != Epui0)
                {
                    long[] skillDataArry = GetState.SkillIndexData(i);
                    // The 17 stored values are passed in order, followed by the slot number i so
                    // an entry can be traced back to its SkillData key.
                    haveSkillDataList.Add(new SkillDataList((int)skillDataArry[0], (int)skillDataArry[1], skillDataArry[2], (int)skillDataArry[3], (int)skillDataArry[4], (int)skillDataArry[5], (int)skillDataArry[6], (int)skillDataArry[7], (int)skillDataArry[8], (int)skillDataArry[9], (int)skillDataArry[10], (int)skillDataArry[11], (int)skillDataArry[12], (int)skillDataArry[13], (int)skillDataArry[14], (int)skillDataArry[15], (int)skillDataArry[16], i));

                    // Protected skills stay in the list but add nothing to allSellNum; unprotected
                    // ones add BuyPoint of value 14.
                    if (PlayerPrefs.GetInt("ProtectionSkill" + i) != 1)
                    {
                        GlobalParam.allSellNum += GetState.BuyPoint((int)skillDataArry[14]);
                    }
                }
            }
        }
    }

    //アイテムのユニット有無チェック
    static bool CheckAllUnitEpuipeSkills(int dataIndex)
    {
        // Returns false when dataIndex is one of the four equipped skill slots and a PlayerLevel_
        // key exists for the current unitID; otherwise returns true.
        bool check = true;
        for (int i = 0; i < PlayerData.UnitDatas.GetLength(0); i++)
        {


            if (PlayerPrefs.HasKey("PlayerLevel_" + GlobalParam.unitID))
            {
                //スキル枠の取得
                int sEpId0 = PlayerPrefs.GetInt("EquipeSkill_0");
                int sEpId1 = PlayerPrefs.GetInt("EquipeSkill_1");
                int sEpId2 = PlayerPrefs.GetInt("EquipeSkill_2");
                int sEpId3 = PlayerPrefs.GetInt("EquipeSkill_3");

                if (dataIndex == sEpId0 || dataIndex == sEpId1 || dataIndex == sEpId2 || dataIndex == sEpId3)
                {
                    check = false;
                    break;
                }               
            }
        }

        return check;
    }


    /// <summary>
    /// スキル情報を取得する
    /// </summary>
    /// <param name="skillIndex">Skill index.</param>
    public static long[] SkillIndexData(int skillIndex)
    {
        // Parses a record written by SetSkillData: the string is split on ':' and the first 17
        // tokens are read, and an empty token, like the one after the trailing colon, becomes -1.
        long[] materialDataArry = new long[17];
        string materialData = PlayerPrefs.GetString("SkillData" + skillIndex);

        string[] materialDataArryWord = materialData.Split(':');

        for (int i = 0; i < materialDataArry.Length; i++)
        {
            if (materialDataArryWord[i] != string.Empty)
            {
                materialDataArry[i] = System.Convert.ToInt64(materialDataArryWord[i]);
            }
            else
            {
                materialDataArry[i] = -1;
            }
        }

        return materialDataArry;
    }

    /// <summary>
    /// ItemIndex番号を取得する。
    /// </summary>
    /// <returns>The item index.</returns>
    public static int GetSkillIndex()
    {
        // Returns the lowest SkillData slot with no key, or -1 when all haveMaxSkillNum slots are
        // taken.
        int skillIndex = -1;
        for (int i = 0; i < GlobalParam.haveMaxSkillNum; i++)
        {
            if (!PlayerPrefs.HasKey("SkillData" + i))
            {
                skillIndex = i;
                break;
            }
        }

        return skillIndex;
    }

    //スキルデータの保存
    public static int SetSkillData(long[] materialData, int materialIndex)
    {
        // Each value is followed by ':', so {33, 0, 15} becomes "33:0:15:"; the trailing colon is
        // why readers turn an empty token into -1.
        string MaterialDataStr = string.Empty;
        for (int i = 0; i < materialData.Length; i++)
        {
            MaterialDataStr += materialData[i].ToString() + ":";
        }

        // -1 asks for the first free slot; if none is free, nothing is written and -1 is returned,
        // so callers have to check the result.
        if (materialIndex == -1)
        {
            materialIndex = GetSkillIndex();
        }

        //装備usingIndex装備
        if (materialIndex != -1)
        {
            PlayerPrefs.SetString("SkillData" + materialIndex, MaterialDataStr);
        }

        //獲得カウントを＋する
        PlayerPrefs.SetInt("GetItemNumCount", PlayerPrefs.GetInt("GetItemNumCount") + 1);
        // GetItemNumCount rises on every call, even when no slot was free, and SetItemData raises
        // the same counter.
        return materialIndex;
    }


    //アイテムリストを取得する
    public static void GetMaterialDataList(int category, bool kyoukaWindowFlg)
    {
        // haveItemNum counts every stored item. The list holds only items in the requested
        // category (-1 for all), and it leaves out the five equipped slots unless kyoukaWindowFlg
        // is set.
        GlobalParam.allSellNum = 0;
        GlobalParam.haveItemNum = 0;
        haveMaterialDataList.Clear();

        //今装備中のアイテムのDataIndexを取得
        int EpMaId0 = PlayerPrefs.GetInt("EpuipeMaterial_0");
        int EpMaId1 = PlayerPrefs.GetInt("EpuipeMaterial_1");
        int EpMaId2 = PlayerPrefs.GetInt("EpuipeMaterial_2");
        int EpMaId3 = PlayerPrefs.GetInt("EpuipeMaterial_3");
        int EpMaId4 = PlayerPrefs.GetInt("EpuipeMaterial_4");

        int windowAddNum = 0;

        for (int i = 0; i < GlobalParam.haveMaxItemNum; i++)
        {
            // Categories above 2 are treated as 2.
            if (category > 2)
            {
                category = 2;
            }

            if (PlayerPrefs.HasKey("ItemData" + i))
            {
                //数をカウント
                GlobalParam.haveItemNum++;

                //装備中のアイテムでないか
                if ((i != EpMaId0 && i != EpMaId1 && i != EpMaId2 && i != EpMaId3 && i != EpMaId4) || kyoukaWindowFlg)
                {
                    long[] materialDataArry = GetState.ItemDatas(i);

                    // Column 7 of ItemData.ItemDatas is the category for the record's item ID in
                    // value 0.
                    if (category == ItemData.ItemDatas[materialDataArry[0], 7] || category == -1)
                    {
                        // Values 0 to 14 and 16 are passed, with the slot number i + windowAddNum
                        // taking the position of value 15.
                        haveMaterialDataList.Add(new MaterialDataList((int)materialDataArry[0], materialDataArry[1], materialDataArry[2], materialDataArry[3], (int)materialDataArry[4], (int)materialDataArry[5], (int)materialDataArry[6], (int)materialDataArry[7], (int)materialDataArry[8], (int)materialDataArry[9], (int)materialDataArry[10], (int)materialDataArry[11], (int)materialDataArry[12], (int)materialDataArry[13], (int)materialDataArry[14], i + windowAddNum, (int)materialDataArry[16]));

                        // Unprotected items add BuyPoint of value 12 to allSellNum.
                        if (PlayerPrefs.GetInt("ProtectionItem" + i) != 1)
                        {
                            GlobalParam.allSellNum += GetState.BuyPoint((int)materialDataArry[12]);
                        }
                    }
                }
            }
        }
    }

    //アイテムのユニット有無チェック
    static bool CheckAllUnitEpuipeItems(int dataIndex)
    {
        // Returns false when dataIndex is one of the five equipped item slots and a PlayerLevel_
        // key exists for the current unitID; otherwise returns true.
        bool check = true;
        for (int i = 0; i < PlayerData.UnitDatas.GetLength(0); i++)
        {


            if (PlayerPrefs.HasKey("PlayerLevel_" + GlobalParam.unitID))
            {
                //アイテム枠の取得
                int mEpId0 = PlayerPrefs.GetInt("EpuipeMaterial_0");
                int mEpId1 = PlayerPrefs.GetInt("EpuipeMaterial_1");
                int mEpId2 = PlayerPrefs.GetInt("EpuipeMaterial_2");
                int mEpId3 = PlayerPrefs.GetInt("EpuipeMaterial_3");
                int mEpId4 = PlayerPrefs.GetInt("EpuipeMaterial_4");

                if (dataIndex == mEpId0 || dataIndex == mEpId1 || dataIndex == mEpId2 || dataIndex == mEpId3 || dataIndex == mEpId4)
                {
                    check = false;
                    break;
                }
            }
        }

        return check;
    }


    //アイテムデータを保存する
    public static int SetItemData(long[] itemData, int dataIndex)
    {
        // Same format as SetSkillData; an item saved from a 16-value array reads back with value
        // 16 as -1.
        string itemDataStr = string.Empty;
        for (int i = 0; i < itemData.Length; i++)
        {
            itemDataStr += itemData[i].ToString() + ":";
        }

        //ここでデータに保存
        if (dataIndex == -1)
        {
            // -1 means the first free ItemData slot; with all haveMaxItemNum slots full, nothing
            // is saved and -1 is returned.
            dataIndex = GetState.GetItemDataIndex();
        }

        if (dataIndex != -1)
        {
            //アイテムを新規作成
            PlayerPrefs.SetString("ItemData" + dataIndex, itemDataStr);
        }

        //獲得カウントを＋する
        PlayerPrefs.SetInt("GetItemNumCount", PlayerPrefs.GetInt("GetItemNumCount") + 1);
        return dataIndex;
    }

    /// <summary>
    /// ItemIndex番号を取得する。
    /// </summary>
    /// <returns>The item index.</returns>
    public static int GetItemDataIndex()
    {
        // Lowest ItemData slot with no key, or -1 when every slot below haveMaxItemNum is used.
        int itemIndex = -1;
        for (int i = 0; i < GlobalParam.haveMaxItemNum; i++)
        {
            if (!PlayerPrefs.HasKey("ItemData" + i))
            {
                itemIndex = i;
                break;
            }
        }

        return itemIndex;
    }

    /// <summary>
    /// // Itemのデータを返す
    /// _itemDataArry[0]、ItemID
    /// _itemDataArry[1]、Atk
    /// _itemDataArry[2]、Def
    /// _itemDataArry[3]、Hp
    /// _itemDataArry[4]、faceColor
    /// _itemDataArry[5]、face
    /// _itemDataArry[6]、buffType1
    /// _itemDataArry[7]、buffUP1
    /// _itemDataArry[8]、buffType1
    /// _itemDataArry[9]、buffUP1
    /// _itemDataArry[10]、buffType1
    /// _itemDataArry[11]、buffUP1
    /// _itemDataArry[12],itemLevel
    /// _itemDataArry[13],GreadUpNum
    /// </summary>
    /// <param name="itemDataIndex"></param>
    /// <returns></returns>
    public static long[] ItemDatas(int itemDataIndex)
    {
        // Reads the first 17 colon-separated tokens of the record; empty tokens become -1.
        long[] _itemDataArry = new long[17];
        string _itemData = PlayerPrefs.GetString("ItemData" + itemDataIndex);

        string[] _itemDataArryWord = _itemData.Split(':');

        for (int i = 0; i < _itemDataArry.Length; i++)
        {
            if (_itemDataArryWord[i] != string.Empty)
            {
                _itemDataArry[i] = System.Convert.ToInt64(_itemDataArryWord[i]);
            }
            else
            {
                _itemDataArry[i] = -1;
            }
        }

        return _itemDataArry;
    }

    /// <summary>
    /// ダメージ計算
    /// </summary>
    /// <returns>The damage.</returns>
    public static long GetDamage(float distance, bool SkillAttackFlg, int skillID, long skillATK, long def)
    {
        long _damage = 0;

        //距離の絶対値を取る
        if (distance < 0)
        {
            distance = distance * -1;
        }

        // Normal attacks and skills 23, 28 and 29 start from playerATK; other skills start from
        // the skillATK passed in.
        if(SkillAttackFlg)
        {
            if(skillID == 23 || skillID == 28 || skillID == 29)
            {
                _damage = GlobalParam.playerATK;
            }
            else
            {
                _damage = skillATK;
            }
        }
        else
        {
            _damage = GlobalParam.playerATK;
        }

        // ATK^3 / (ATK^2 + DEF^2) shrinks damage as defense rises toward attack: ATK 100 gives 100
        // against DEF 0, 1,000,000 / 20,000 = 50 against DEF 100, and 20 against DEF 200.
        _damage = (long)(System.Math.Pow(_damage, 3) / (System.Math.Pow(_damage, 2) + System.Math.Pow(def, 2)));



        if (SkillAttackFlg)
        {
            if (skillID == 23 || skillID == 28 || skillID == 29)
            {
                // Those three skills then take SkillDatas column 2 as a percentage, so 150 turns
                // 50 into 75; normal attacks instead gain abirty[37] percent.
                _damage = (long)(_damage * PlayerData.SkillDatas[skillID, 2] / 100f);
            }
        }
        else
        {
            _damage += (long)(_damage * GlobalParam.abirty[37] /100f);
        }

        if (GlobalParam.debugFlg[0])
        {
            // Debug flag 0 replaces any result with a fixed large value.
            _damage = 10000000000000;
        }

        return _damage;
    }

    /// <summary>
    /// 与えるダメージ計算
    /// </summary>
    /// <returns>The damage.</returns>
    public static long GetEnemyDamage(long enemyATK)
    {
        long _damage = 0;

        // Same curve as GetDamage with enemy ATK against playerDEF. abirty[38] then cuts the
        // result by that percent and the floor is 1: 100 against 100 gives 50, and abirty[38] = 10
        // leaves 45.
        _damage = (long)(System.Math.Pow(enemyATK, 3) / (System.Math.Pow(enemyATK, 2) + System.Math.Pow(GlobalParam.playerDEF, 2)));

        _damage -= (long)(_damage * GlobalParam.abirty[38]/100f);

        if (_damage < 1)
        {
            _damage = 1;
        }

        return _damage;
    }

    /// <summary>
    /// 敵の攻撃力を取得する
    /// </summary>
    public static long GetEnemyATK(int EnemyID,int areaID)
    {
        long nowLevel = GetEnemyLevel(areaID);
        // keisuu starts at 1.5 and falls by 0.00001 per GetLevelKeisuu point, floored at 0.62 once
        // that value reaches 88,000.
        float keisuu = 1.5f - GetLevelKeisuu(areaID) * 0.00001f;

        if (keisuu < 0.62f)
        {
            keisuu = 0.62f;
        }

        // Area 10 with AreaStageID 0 gives level 30, and 30^1.35 ≈ 98.65, so 35 × 98.65 / 100
        // truncates to 34. Then 10 + 34 × 1.4999 truncates to 60, and column 13 scales that by
        // percent, so 100 keeps it at 60.
        long ATK = (long)(enemyBaseATK + (long)(enemyUpATK * Mathf.Pow(nowLevel, 1.35f) / 100f) * keisuu);

        //敵の倍率
        ATK = (long)(ATK * EnemyData.EnemyDatas[EnemyID, 13] / 100f);

        return ATK;
    }

    /// <summary>
    /// 敵の防御力を取得する
    /// </summary>
    public static long GetEnemyDEF(int EnemyID,int areaID)
    {
        long nowLevel = GetEnemyLevel(areaID);
        float keisuu = 1.5f - GetLevelKeisuu(areaID) * 0.00001f;

        if (keisuu < 0.62f)
        {
            keisuu = 0.62f;
        }

        // Same shape with the DEF constants (71 for that area-10 example) scaled by column 14;
        // GetEnemyMagicDEF below differs only in using column 17.
        long DEF = (long)(enemyBaseDEF + (long)(enemyUpDEF * Mathf.Pow(nowLevel, 1.35f) / 100f) * keisuu);

        //敵の倍率
        DEF = (long)(DEF * EnemyData.EnemyDatas[EnemyID, 14] / 100f);

        return DEF;
    }

    /// <summary>
    /// 敵の魔法防御力を取得する
    /// </summary>
    public static long GetEnemyMagicDEF(int EnemyID, int areaID)
    {
        long nowLevel = GetEnemyLevel(areaID);
        float keisuu = 1.5f - GetLevelKeisuu(areaID) * 0.00001f;

        if (keisuu < 0.62f)
        {
            keisuu = 0.62f;
        }

        long DEF = (long)(enemyBaseDEF + (long)(enemyUpDEF * Mathf.Pow(nowLevel, 1.35f) / 100f) * keisuu);

        //敵の倍率
        DEF = (long)(DEF * EnemyData.EnemyDatas[EnemyID, 17] / 100f);

        return DEF;
    }

    /// <summary>
    /// 敵のHPを取得する
    /// </summary>
    public static long GetEnemyHP(int EnemyID, int areaID)
    {
        long nowLevel = GetEnemyLevel(areaID);
        float keisuu = 1.5f - GetLevelKeisuu(areaID) * 0.00001f;

        if (keisuu < 0.62f)
        {
            keisuu = 0.62f;
        }

        // The HP base for the area-10 example is 15 + 72 × 1.4999, truncated to 122, before column
        // 1 scales it.
        long HP = (long)(enemyBaseHP + (long)(enemyUpHP * Mathf.Pow(nowLevel, 1.35f) / 100f) * keisuu);

        //敵の倍率
        HP = (long)(HP * EnemyData.EnemyDatas[EnemyID, 1] / 100f);

        return HP;
    }

    static long GetEnemyLevel(int areaID)
    {
        // Level is keisuu × (3 + stage × (0.002 + keisuu × 0.0000007)), truncated, plus
        // GlobalParam.AreaStageID. Stage is capped at 300 while keisuu keeps growing: area 10
        // gives 10 × 3.02007 = 30.2, so 30 plus AreaStageID.
        int keisuu = GetLevelKeisuu(areaID);
        int tmpStageID = areaID;

        if (tmpStageID > 300)
        {
            tmpStageID = 300;
        }

        long level = (long)(keisuu * (3f + tmpStageID * (0.002f + keisuu * 0.0000007f)))+ GlobalParam.AreaStageID;

        return level;
    }

    //その時のレベルでのATKを返す
    public static long GetATK(int level, int demonsPowerLevel)
    {
        // Unit columns 0 and 1 give the base and the growth by level^1.3, both scaled down by 100,
        // plus item ATK and then the abirty[18] + abirty[21] percent. With 1000, 500, level 10 and
        // no items, 10 + 0.99 truncates to 10, and a 20 percent bonus makes 12.
        long _ATK =  (long)(PlayerData.UnitDatas[GlobalParam.unitID, 0] / 100f + (long)((PlayerData.UnitDatas[GlobalParam.unitID, 1] * Mathf.Pow(level,1.3f)) / 100f) / 100f + GlobalParam.itemAddATK);
        _ATK += (long)(_ATK * (GlobalParam.abirty[18] + GlobalParam.abirty[21]) / 100f);
        return _ATK;
    }
    //その時のレベルでのHPを返す
    public static long GetHP(int level, int demonsPowerLevel)
    {
        // HP uses columns 4 and 5 with abirty[20] and abirty[23], in the same shape as GetATK.
        long _HP = (long)(PlayerData.UnitDatas[GlobalParam.unitID, 4] / 100f + (long)((PlayerData.UnitDatas[GlobalParam.unitID, 5] * Mathf.Pow(level, 1.3f)) / 100f)/100f + GlobalParam.itemAddHP);
        _HP += (long)(_HP * (GlobalParam.abirty[20] + GlobalParam.abirty[23]) / 100f);
        return _HP;
    }
    //その時のレベルでのDEFを返す
    public static long GetDEF(int level, int demonsPowerLevel)
    {
        // DEF uses columns 2 and 3 with abirty[19] and abirty[22], in the same shape as GetATK.
        long _DEF = (long)(PlayerData.UnitDatas[GlobalParam.unitID, 2] / 100f + (long)((PlayerData.UnitDatas[GlobalParam.unitID, 3] * Mathf.Pow(level, 1.3f)) / 100f) / 100f + GlobalParam.itemAddDEF);
        _DEF += (long)(_DEF * (GlobalParam.abirty[19] + GlobalParam.abirty[22]) / 100f);
        return _DEF;
    }

    //その時のレベルでの魔法ATKを返す
    public static long GetMagicATK(int level, long skillATK)
    {
        // Returns skillATK as given.
        long _ATK = skillATK;
        return _ATK;
    }

    public static int GetWeaponDemonPowerBunas(int demonsPowerLevel)
    {
        // (level × 10)^(1 + level × 0.01), truncated: level 10 gives 100^1.1 ≈ 158 and level 0
        // gives 0; the magic version below uses the same formula.
        int baseNum = (int)Mathf.Pow(demonsPowerLevel*10, 1+demonsPowerLevel*0.01f);
        return baseNum;
    }

    public static int GetMagicDemonPowerBunas(int demonsPowerLevel)
    {
        int baseNum = (int)Mathf.Pow(demonsPowerLevel * 10, 1 + demonsPowerLevel * 0.01f);
        return baseNum;
    }

    public static int GetMaterialEpuipeNum()
    {
        // Slot count is WEAPON.MAX_VALUE plus extra slots from abirty[17], so it holds the right
        // value only after GetUnitAbirty has filled abirty.
        int epuCount = GlobalParam.abirty[17] + (int)Global.WEAPON.MAX_VALUE;
        return epuCount;
    }

    public static int GetSkillEpuipeNum()
    {
        // Skill slot count is SKILLPOS.MAX_VALUE plus extra slots from abirty[16].
        int epuCount = GlobalParam.abirty[16] + (int)Global.SKILLPOS.MAX_VALUE;
        return epuCount;
    }

    //来客時の獲得魔コイン
    public static int GetGatyaPoint()
    {
        int getNum = 100;
        return getNum;
    }

    //アイテム売却して得られる魔指輪の数
    public static int GetSellPoint()
    {

        int getNum = 100;
        return getNum;
    }

    /// <summary>
    /// マテリアルドロップがShuKutoku
    /// </summary>
    /// <returns></returns>
    public static bool CheckMaterialDrop()
    {
        bool dropFlg = false;
        // Random.Range with ints returns 0 to 9999, so GetDropPar is a chance out of 10,000 and
        // the default 1000 means 10%; debug flag 2 forces a drop.
        if(Random.Range(0, 10000)< GetDropPar(GlobalParam.dropAddPar))
        {
            dropFlg = true;
        }

        if (GlobalParam.debugFlg[2])
        {
            dropFlg = true;
        }

        return dropFlg;
    }

    /// <summary>
    /// ドロップ確率を取得する
    /// </summary>
    /// <returns></returns>
    public static float GetDropPar(int addNum)
    {
        // The flat addNum is added before the abirty[8] percent bonus, and the result is capped at
        // 10,000, a certain drop: 1000 with abirty[8] = 50 gives 1500.
        float Par = GlobalParam.defaltDropPar + addNum;

        Par += (int)(Par * GlobalParam.abirty[8] / 100f);

        if (Par > 10000f)
        {
            Par = 10000f;
        }


        return Par;
    }

    /// <summary>
    /// 戦いで得られる魂の数
    /// </summary>
    /// <param name="num"></param>
    /// <returns></returns>
    public static long GetSoul(int num, int enemyID)
    {
        //10日で得られる量がだいたい，レベル100になる時になるようにする
        long baseSoul = (long)(GetState.GetNextEXP(GlobalParam.AreaID)/ 85f);

        // The base above is one 85th of GetNextEXP for GlobalParam.AreaID (area 10 needs 1600,
        // giving 18); column 16 of the enemy row then scales it by percent.
        baseSoul = (long)(baseSoul * EnemyData.EnemyDatas[enemyID, 16] / 100f);

        // SoulUP is a plain multiplier, so 0.5 adds half, while abirty[7] is a percent and
        // DemonPower8 adds 10% per saved point.
        baseSoul += (long)(baseSoul * GlobalParam.SoulUP);
        baseSoul += (long)(baseSoul * GlobalParam.abirty[7] / 100f);

        //魔力8で倍増
        baseSoul += (long)(baseSoul * PlayerPrefs.GetInt("DemonPower8") * 0.1f);

        // The total is split by num with integer division and floored at 1, so even a tiny share
        // yields one soul; debug flag 3 then multiplies it by 100.
        baseSoul = baseSoul / num;
        if (baseSoul < 1)
        {
            baseSoul = 1;
        }

        //デバッグフラグ
        if (GlobalParam.debugFlg[3])
        {
            baseSoul = baseSoul * 100;
        }

        return baseSoul;
    }

    //今のレベルから次のレベルに上がるまでに必要な経験値の数を取得する
    public static long GetNextEXP(int nowLelel)
    {
        long base_keisuu = GetState.GetLevelKeisuu(nowLelel);
        // 100 + k × 10 × (5 + k) with k from GetLevelKeisuu: level 10 gives 100 + 10 × 150 = 1600.
        long _nextExp = 100 + base_keisuu * (10 * (5 + base_keisuu));
        return _nextExp;
    }

    //グレードアップに消費する値を取得
    public static long[] GetItemGreadNum(long[] itemData, int greadUpCount,bool skillFlg)
    {
        //グレードアップに必要な数を計算する
        if (skillFlg)
        {
            // The passed array is changed in place and also returned. Skills grow only value 2,
            // while items grow values 1 to 3 by 1.06 + 0.002 per prior grade-up plus a flat 1, 1
            // and 4. Values of 0 or below are left unchanged.
            if (itemData[2] > 0)
            {
                itemData[2] = (long)(itemData[2] * (1.06f + (greadUpCount * 0.002f)));
            }
        }
        else
        {
            if (itemData[1] > 0)
            {
                itemData[1] = (long)(itemData[1] * (1.06f + (greadUpCount * 0.002f))+1f);
            }
            if (itemData[2] > 0)
            {
                itemData[2] = (long)(itemData[2] * (1.06f + (greadUpCount * 0.002f))+1f);
            }
            if (itemData[3] > 0)
            {
                itemData[3] = (long)(itemData[3] * (1.06f + (greadUpCount * 0.002f))+4f);
            }
        }

        return itemData;
    }

    public static int GetLevelKeisuu(int areaID)
    {
        // Grows linearly until the power term overtakes it: area 10 gives 10, and area 200 gives
        // 200^1.41 − 160, about 1595.
        int keisuu = (int)Mathf.Max(areaID,Mathf.Pow(areaID, 1.01f + areaID * 0.002f)-160);
        return keisuu;
    }

    public static int BuyPoint(int rearty)
    {
        //アイテムを売る場合はゴールドが発生する
        int plusPoint = 1;

        // Rarity 0 to 6 maps to 1, 2, 3, 5, 8, 14 and 20; any other value, including -1, keeps the
        // default 1.
        switch (rearty)
        {
            case 0:
                plusPoint = 1;
                break;
            case 1:
                plusPoint = 2;
                break;
            case 2:
                plusPoint = 3;
                break;
            case 3:
                plusPoint = 5;
                break;
            case 4:
                plusPoint = 8;
                break;
            case 5:
                plusPoint = 14;
                break;
            case 6:
                plusPoint = 20;
                break;
        }

        return plusPoint;
    }

    public static System.Collections.Generic.List<MaterialDataList> getMaterialDataList = new System.Collections.Generic.List<MaterialDataList>();
    /// <summary>
    /// These static lists are cleared and refilled by GetMaterialDataList and GetSkillDataList, so
    /// entries stay current only until the next rebuild.
    /// </summary>
    public static System.Collections.Generic.List<MaterialDataList> haveMaterialDataList = new System.Collections.Generic.List<MaterialDataList>();
    //持っているスキルのリストデータ
    public static System.Collections.Generic.List<SkillDataList> haveSkillDataList = new System.Collections.Generic.List<SkillDataList>();

    public static int GetMusouPowerNum(int ID, int level)
    {
        int powerNum = 0;

        // Linear in level: column 1 of the entry times the level.
        powerNum = GameData.MusouPowerData[ID, 1] * level;
        return powerNum;
    }

    public static int GetNeedMusouPowerPoints(int ID, int level)
    {
        int needPoints = 0;
        // Cost rises by 5 per level from 20, so level 3 needs 35; ID does not affect it.
        needPoints = level * 5+20;
        return needPoints;
    }
}
