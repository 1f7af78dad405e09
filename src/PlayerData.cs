/*
 * Defines two row classes, MaterialDataList and SkillDataList, and a MonoBehaviour, PlayerData,
 * that holds the game's balance data in public static tables and string arrays. Each row class
 * copies one entry's values into public fields through its constructor. Its static comparers have
 * the (T, T) to int shape that List<T>.Sort accepts as a Comparison<T>, and each orders by a
 * single field. PlayerData's tables are parallel: the same row index selects matching entries
 * across tables of equal length. No method in this file reads the tables.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;//DOTweenアニメーション
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using System;
using System.Reflection;//ログ出力

// レア度ソート用
public class MaterialDataList
{
    /// <summary>
    /// One entry's values, filled only by the constructor below. No field is validated, so
    /// out-of-range or negative values pass through unchanged.
    /// </summary>
    public int ID;
    /// <summary>
    /// ATK, DEF and param1 are long while every other field is int, so code that copies them into
    /// ints must narrow them explicitly.
    /// </summary>
    public long ATK;
    public long DEF;
    public long param1;
    public int param2;
    public int param3;
    public int rearty;
    public int getNum;
    public int Level;
    public int dataIndex;
    public int Sp_id1;
    public int Sp_id2;
    public int Sp_id3;
    public int Sp_id_kouka1;
    public int Sp_id_kouka2;
    public int Sp_id_kouka3;
    public int kyoukakaisuu;
    /// <summary>
    /// The parameter order differs from the field order above. Each Sp_id is followed by its
    /// Sp_id_kouka, and rearty, Level, getNum, dataIndex and kyoukakaisuu come last. Because all of
    /// these are ints, swapping two arguments still compiles but stores values in the wrong fields.
    /// </summary>
    public MaterialDataList(int ID, long ATK, long DEF, long param1, int param2, int param3, int Sp_id1, int Sp_id_kouka1, int Sp_id2, int Sp_id_kouka2, int Sp_id3, int Sp_id_kouka3, int rearty, int Level, int getNum, int dataIndex,int kyoukakaisuu)
    {
        this.rearty = rearty;
        this.ID = ID;
        this.ATK = ATK;
        this.DEF = DEF;
        this.param1 = param1;
        this.param2 = param2;
        this.param3 = param3;
        this.getNum = getNum;
        this.Sp_id_kouka1 = Sp_id_kouka1;
        this.Sp_id_kouka2 = Sp_id_kouka2;
        this.Sp_id_kouka3 = Sp_id_kouka3;
        this.dataIndex = dataIndex;
        this.Level = Level;
        this.Sp_id1 = Sp_id1;
        this.Sp_id2 = Sp_id2;
        this.Sp_id3 = Sp_id3;
        this.kyoukakaisuu = kyoukakaisuu;
    }
    /// <summary>
    /// Ascending by rearty, with null placed before any non-null entry and two nulls equal. For
    /// example, rearty 3 against 5 gives 3.CompareTo(5) = -1, so the 3 comes first. Equal rearty
    /// gives 0, and since List&lt;T&gt;.Sort is not stable, tied entries may come out in any order.
    /// </summary>
    public static int CompareReartyAsc(MaterialDataList a, MaterialDataList b)
    {
        if (a == null)
        {
            if (b == null) return 0;
            return -1;
        }
        if (b == null) return 1;

        return a.rearty.CompareTo(b.rearty);
    }
    /// <summary>
    /// The exact reverse of CompareReartyAsc. It compares b to a, and nulls go after every non-null
    /// entry. With rearty 3 against 5 it returns 5.CompareTo(3) = 1, so the 5 sorts first.
    /// </summary>
    public static int CompareReartyDesc(MaterialDataList a, MaterialDataList b)
    {
        if (a == null)
        {
            if (b == null) return 0;
            return 1;
        }
        if (b == null) return -1;
        return b.rearty.CompareTo(a.rearty);
    }

    /// <summary>
    /// The same null rule as CompareReartyAsc, but keyed on Level. For example, Level 1 against 10
    /// returns -1, so the Level 1 entry comes first.
    /// </summary>
    public static int CompareLevelAsc(MaterialDataList a, MaterialDataList b)
    {
        if (a == null)
        {
            if (b == null) return 0;
            return -1;
        }
        if (b == null) return 1;

        return a.Level.CompareTo(b.Level);
    }

    /// <summary>
    /// The reverse of CompareLevelAsc, including nulls, which move to the end. With Level 1 against
    /// 10 it returns 1, so the Level 10 entry sorts first.
    /// </summary>
    public static int CompareLevelDesc(MaterialDataList a, MaterialDataList b)
    {
        if (a == null)
        {
            if (b == null) return 0;
            return 1;
        }
        if (b == null) return -1;

        return b.Level.CompareTo(a.Level);
    }

}

/// <summary>
/// Every member is static, so each table is reached as PlayerData.Name without an instance and is
/// shared by all readers; a write to any element is seen everywhere. Each int[,] is rectangular, so
/// all rows of one table must keep the same number of values or the file will not compile.
/// UnitDatas has six rows of sixteen values, which line up with the six entries each in UnitNameJP,
/// UnitNameEN, jobText and jobTextEN. UnitAbirtyDatas has 126 rows of three values.
/// </summary>
public class PlayerData : MonoBehaviour
{
    //キャラクターのデータ   ステータスと固有スキル
    static public int[,] UnitDatas= {
        //アビリティ,魔石,武器,魔法,上限値
        {500, 7500, 500, 7500,  5000, 30000,    -1,   33,  270,    2,  100, 1,  1 ,  0, 21,  0},
        {450, 6750,  600,  9000, 5250, 31500,     2,   4, 365,    1,  93, 1,  1, 21, 21, 30},
        {525, 7875,  525,  7875, 4500, 27000,    1,  28,  250,    3,  110, 1,  1, 42, 21, 60},
        {425,  6375,  475,  7125, 6000, 36000,     3,   8,  300,    1,  88, 1,  2, 63, 21,120},
        {600,  9000,  425,  6375, 4750, 28500,     0,  23,  260,    2,  100, 1,  1, 84, 21, 90},

        {600,  9000, 600, 9000, 6000, 36000,    99,  29,  260,    3,  105, 1,  1,105, 21, 90},
    };

    //タイプ,剣,魔,指, 基礎ジャスト,基礎ガード,基礎攻撃
    static public int[,] UnitAbirtyDatas={
        {20, 5, 2},{6,20,2},{29,20,2},{21,  5,  4},{17,  1, 3},{19,  5, 4},{25, 20, 3},{17,  1,  4},{18,  5, 4},{22,  5,  5},
        { -1,  5, 5},{ 8, 10,  3},{20,  5,  4},{ 7, 10,  3},{23,  5,  5},{18, 5, 4},{28, 15,  3},{21,  5,  5},{19,  5, 4},{32, 25,  3},
        {23,  5, 5},{ 3, 25,  2},{18,  6,  3},{16,  1,  4},{31, 15,  2},{22, 5, 5},{30, 20,  3},{19,  6,  4},{34, 15,  3},{20,  6,  4},
        {21,  5, 5},{ -1,  5,  5},{15, 20,  3},{18,  4,  4},{23,  5,  5},{31, 20, 3},{19,  7,  4},{35, 30,  3},{21,  5,  5},{30, 20,  3},
        {20,  7, 4},{21,  5,  5},{ 3, 25,  2},{18,  6,  3},{30, 20,  2},{23, 5, 5},{ 5, 35,  3},{20,  6,  4},{ 2, 20,  3},{19,  6, 4},
        {10, 20,  3},{22,  6,  5},{ -1, 5,  5},{36, 15,  3},{18,  6, 4},{22, 5, 5},{ 3, 25,  3},{20,  6,  4},{21,  5, 5},{ 5, 35, 3},
        {19,  4, 4},{36, 15,  3},{23,  5,  5},{11, 15,  2},{18,  5, 3},{16,  1, 4},{23, 5, 5},{29, 30,  2},{20,  6, 4},{10, 20, 2},

        {19,  6, 4},{13,  6,  3},{22,  5,  5},{ -1, 5,  5},{18,  5,  4},{10, 20, 3},{22, 5, 5},{ 5, 80,  3},{34, 10,  3},{20,  6,  4},
        {23,  5,  5},{10, 20,  3},{19,  6,  4},{21,  5,  5},{15, 15,  2},{11, 25, 2},{18,  6,  4},{30, 20,  2},{22,  5,  5},{15, 20,  3},
        {19,  6,  4},{33,  3,  3},{20,  6,  4},{25, 15,  3},{21,  5,  5},{ 5, 50, 3},{27, 10,  3},{18,  6,  4},{23, 5, 5},{12,  4,  3},
        {20,  6, 4},{22,  5,  5},{15, 30,  3},{19,  4,  4},{21,  5,  5},{ 2, 20, 4},{ 3, 30,  4},{18,  6,  6},{15, 25, 5},{22,  6,  8},
        {5, 50, 5},{19,  6,  7},{34, 15,  5},{20,  6,  7},{31, 30,  5},{21,  6, 10},{ 6,  25,  5},{10, 25,  5},{18,  7, 8},{23,  6, 10},
        {30, 20, 5},{20,  7,  8},{22,  6, 10},{36, 25,  6},{19,  7, 10},{21,  6, 12},
    };

    /*   確率,クールタイム
    //魔法バリア[数値1：ジャストガード増加 数値2：ノックバック]
    //キャノンボール[数値1：当て身成功数増加 数値2：与えるダメージアップ％]
    //ブラックボール[角度]
    //ヘビークラッシュ
    //バーサーク[数値1：攻撃力％増加 数値2：与えるダメージ％増加 数値3：受けるダメージ減少]
    //ハリケーン[数値1：射出間隔 数値2：回転速度 数値3：消費量増加]状態3，4
    //トルネード[数値1：射出間隔 数値2：回転速度 数値3：消費量増加]状態3
    //状態遷移[フィールド発動中は状態2　それ以降は状態1]
    //スキル回復速度[数値：CT％減少]

    //スキル2　フロストボール
    //スキル3　ファイアソード
    //スキル4　ファイアーストーム[角度]
    //スキル5　ファイアウォール[状態遷移する秒数]状態5
    //スキル6　アイシクル[数値1：効果時間 数値2：追跡能力 状態6]
    //スキル7　アイスストーム
    //スキル8　疾風剣[数値1・2：移動速度 3：消費量増加 状態5]
    //スキル9　アイスボム
    //スキル10　バスターフォース[角度]

    //スキル11　アトミックスパーク[数値：自分が触れれるダメージ％]
    //スキル12　スパーク[数値1・2：当たり判定サイズ 3..追跡能力]
    //スキル13　ソウルスティール[数値1：敵が1度に出すソウル数 2..消滅までの秒数]
    //スキル14　マジックシールド[数値：カウンターダメージ％]
    //スキル15　ソニックショット[数値1･2：射出個数 3：ダメージ%]
    //スキル16　雪月花[数値1･2：当たり判定サイズ 3：ダメージ 4：ノックバック移動]
    //スキル17　サイクロン
    //スキル18　サンダー[数値1：複数段撃ち数 2：段間待機秒数 3なし]
    //スキル19　サンダーボール[数値：目安箱登場確率％増加]
    //スキル20　スプラッシュ[数値は影響なし、弾速で調整]

    //スキル21　クナイ乱舞[数値1・2：射出個数 3：ダメージ%]
    //スキル22　サンダーソード[状態遷移する秒数]
    //スキル23　アイスソード
    //スキル24　プラズマソード
    //スキル25　ポヨン・ポヨン[数値：ノックバック増加]

    //スキル26　応急手当て[最大HP％回復・ダメージ消し　効果秒数
    //スキル27　ヒール[数値：持ちキャラに最大HP％回復]
    
    //[num0:ID num1:基礎消費ソウル[1-15] num2:獲得確率[1-100] ,num3,num4,num5,num6,num7,num8
    */
    static public int[,] SkillDatas=
    {
        {4,    0,  60,  120,   -1,  500,   -1,   0,  30,    0,   0,1500,   1,120,   0, 0,  1,  1},
        {2,    1, 110,   50,   -1,   75,   15,   0,  30,    2, 300,1200,   1, 50,  50, 1,  1,  0},
        {8,    2,  45, -200,   10,  200,   90,  30,  50,    0,   0,2500,   1,-200,  0, 1,  1,  1},
        {1,    3, 100,  120,   -1,   30,    0, -24,  15,    0,   0,1100,   1,100,   0, 0,  1,  1},
        {5,    4, 100,   -1,   -1, 1000,   -1,  -1,  -1,   -1,  -1,1800,  -1, -1,  -1, 0,  0,  1},

        //スキル2
        {2,    5,  39,   -1,   10,  200,   80,   0,  30,    0,   0,1600,   1, 50,   0, 1,  1,  1},
        {2,    6,  40,    5,   10,  100,    0,   0,  30,    0, 150,1000,   1, 50,   0, 0,  1,  1},
        {6,    7,  41,  -50,   10,  100,   -1,   0,   0,    0,   0,1200,   1,-50,   0, 1,  1,  1},
        {11,    8,  -100,   50,   -1,  -1,   -1,   -1,  -1,    -1,   -1,1200,   -1,-1,   0, 0,  0,  0},
        {2,    9, 125,   50,   -1,   75,   -1,   0,  30,    1, 300,1500,   1, 50,  50, 1,  1,  0},

        //スキル3
        {2,   10,  42,   50,   10,  100,  -50,   0,  25,    2,   0,1000,   1, 50,  30, 1,  1,  1},
        {3,   11, 150,   -1,   -1, 250,  100,   0,  30,    2,   0,1800,   1,250, 100, 1,  1,  1},
        {9,   12,  60,   -1,   20,  300,  110, -20,  30,    2,   0, 800,   1,100,  30, 1,  1,  1},
        {2,   13,  70,   50,   -1,  75,   -1,   0,  15,    1, 300, 500,   0, 50, 100, 1,  1,  0},
        {8,   14,  65,   10,   25, 100,   75,  50,  30,    1,   0,1500,   1, 80,  15, 1,  1,  1},

        //スキル4
        {2,   15, 105,   75,   -1,  75,   -1,    0,   15,    0, 200,1000,    1,200,   0, 1,  1,  1},
        {3,   16, 120,  -1,    -1, 100,   90,   10,  30,    1,   0, 900,   1,100,  70, 1,  1,  1},
        {6,   17,  40,   75,   10, 100,   42,    0,  30,    0,   0,1200,   1, 50,   0, 1,  1,  1},
        {6,   18,  51,   50,   20, 200,  100,  75,   50,    0,   0,2000,   1, 50,   0, 1,  1,  1},
        {3,   19, 120,  150,   -1,  20,   -1,    0,  30,   0,   0,1000,   1,150,   0, 1,  1,  1},

        //スキル5
        {7,   20, 100,   -1,   -1,1000,   -1,   -1,   -1,  -1,  -1,1600,  -1, -1,  -1,-1,  1,  0},
        {4,   21,  70,   -1,   -1,  50,   20,    0,  30,    0,   0, 500,   1, -1,   0, 1,  1,  1},
        {2,   22, 110,   -1,   -1,  75,   -1,    0,  30,    0, 300,1250,   1,150,   0, 1,  1,  0},
        {12,   23,  70,    5,   10, 150,  125,    0,   0,  1,   0,1300,   1,  0,  15, 1,  0,  1},
        {3,   24,  32, -250,   10, 250,   -1,    0,  30,    0, 100,1400,   1,-250,  0, 1,  1,  1},

        //スキル6
        {3,   25, 120,   50,   -1,  20,  120,  -20,  30,    0,   0,1000,   1,200,   0, 1,  1,  1},
        {3,   26,  37, -200,   15, 200,   90,   10,  30,    0,   0,1100,   1,-200,  0, 1,  1,  1},
        {3,   27, 120,    0,   -1,  20,   50,    0,  15,    0,   0, 500,   1,100,   0, 1,  1,  1},
        {12,  28, 110,   70,    7,100,    -1,    0, 0,   4,   0, 800,   1, 50,    0, 1, 0,  1},
        {2,   29, 550,   25,   -1, 20, 1200,  -20,  20,    0,   0, 900,   1,250,   0, 1,  1,  1},

        //スキル7
        {2,   30,  90,   35,   -1,  50,  -50,    0,25, 1, 0, 700,   1, 50,   70, 1,  1,  1},
        {2,   31,  57,  -50,    10,  60,  -50,    0,   25,  0, 0,1400,   1,-100, 0, 1,  1,  1},
        {4,   32, 100,   50,   25,1200,    0,   25,    0,    3, 0,1900,   1, 50,    0, 0,  1,  1},
        {10,   33,  15,    0,    0,   0,    0,    0,    0,    0, 0,1200,   0,  0,    0, 0, 0,  0},
        {10,   34,  60,    0,    0,   0,    0,    0,    0,    0, 0,2000,   0,  0,    0, 0, 0,  0},
    };
    // スキル獲得チャンス
    static public int[,] SkillGetPar =
    {
        { 0 ,100,   0},
        { 1 ,100,   0},
        { 2 ,100,  75},
        { 3 ,100,   0},
        { 4 ,0,    -3},

        { 5 ,100,  54},
        { 6 ,100,  12},
        { 7 ,100,  60},
        { 8 ,0,    -3},
        { 9 ,100,  24},

        { 10 ,100,  57},
        { 11 ,100,  42},
        { 12 ,100,  15},
        { 13 ,100,   6},
        { 14 ,100,  63},

        { 15 ,100,  27},
        { 16 ,100,  30},
        { 17 ,100,  45},
        { 18 ,100,  66},
        { 19 ,100,  18},

        { 20 ,0,    69},
        { 21 ,0,    21},
        { 22 ,100,  48},
        { 23 ,0,    -3},
        { 24 ,100,  33},

        { 25 ,100,  72},
        { 26 ,100,  51},
        { 27 ,100,   9},
        { 28 ,0,    -3},
        { 29 ,0,    -3},

        { 30 ,100,  36},
        { 31 ,100,   0},
        { 32 ,100,  39},
        { 33 ,0,    -3},
        { 34 ,100,   3},
    };

    //スキル名称
    static public string[]SkillNameJp =
    {
        "マジックバリア","キャノンボール","ブラックホール","ヘビィクラッシュ","バーサク",
        "ハリケーン","トルネード","デビルフィールド","スキルチャージ",        "フロストボール","ファイアソード","ファイアストーム","ファイアウォール","アイシクル","アイスストーム",
        "疾風剣","アイスボム","バスターフォース","アトミックスパーク","スパーク","ソウルスティール","マジックシールド","ソニックショット","雪月花","サイクロン","サンダー","サンダーボール",
        "スプラッシュ","クナイ乱舞","サンダーソード","アイスソード","プラズマソード","ポヨン・ポヨン","応急手当て","ヒール"
        };

    /// <summary>
    /// Both name arrays hold 35 entries. SkillDatas and SkillGetPar each have 35 rows. A SkillDatas
    /// row's second value and a SkillGetPar row's first value run from 0 to 34, matching the row's
    /// own index. So one index selects a skill's Japanese name, English name, data row and chance
    /// row together, and inserting or removing a skill means editing all four at the same position.
    /// </summary>
    static public string[] SkillNameEn =
    {
        "Magic Barrier","Cannon Ball","Black Hole","Heavy Crash","Bursack",
        "Hurricane","Tornado","Devilfield","Skill Charge",
        "Frost Ball","Fire Sword","Fire Storm","Firewall",
        "Icicle","Ice Storm","Shippu Sword","Ice Bomb","Buster Force","Atomic Spark",
        "Spark","Soul Steel","Magic Shield","Sonic Shot","Snow-Slash",
        "Cyclone","Thunder","Thunderball","Splash","Kunai Dance","Thunder Sword",
        "Ice Sword","Plasma Sword","Poyong Poyong","First Aid","Heal"
    };
    
    /// <summary>
    /// Nine rows of three values, matching the nine entries in bonusName and bonusText. Row i of
    /// this table goes with entry i of both string arrays, so the three must stay in the same order
    /// and length.
    /// </summary>
    static public int[,] bonusData =
    {
        {200, 400, 2},
        {100, 350, 4},
        {50, 75, 20},
        {50, 75, 20},
        {250, 250, 5},
        {50, 75, 20},
        {50, 75, 20},
        {1000, 1500, 2},
        {500, 500, 5}
    };

    //ボーナス名称
    static public string[] bonusName =
    {
        "アビリティ装備数増加",
        "魔石装備数増加",
        "剣のレベル上限UP",
        "物理攻撃力UP",
        "レアリティUP",
        "指輪レベル上限UP",
        "魔法攻撃力UP",
        "リザレクト回数増加",
        "獲得ソウル増加"
    };

    //ボーナス名称
    static public string[] bonusText =
    {
        "アビリティ装備数",
        "魔石装備数",
        "剣のレベル上限",
        "物理攻撃力",
        "高レアリティの\nアビリティ出現率",
        "指輪レベル上限",
        "魔法攻撃力",
        "リザレクト回数",
        "敵から獲得するソウル"
    };

    //職
    static public string[] UnitNameJP=
    {
        "トレジャーハンター",
        "ウォリアー",
        "ニンジャ",
        "ソーサラー",
        "サムライ",
        "無双王",
    };


    //職説明
    static public string[] jobText=
    {
        "極めて平均的な能力のジョブ。\n扱いやすいが得意武器がないのが残念",
        "防御力とHPが高いジョブ。得意武器は斧。\n固有スキルで攻撃力も大幅に上げられる",
        "3段ジャンプで空中戦を得意とするジョブ。\n足も早め。得意武器は短剣。",
        "スキルを大きく強化できるジョブ。\n得意武器は槍。",
        "攻撃に特化したジョブ。\nパリィからの攻撃が強力。得意武器は剣。",
        "無双者の頂点。各ジョブのアビリティを\n全て習得すると解放される",
    };

    //職
    static public string[] UnitNameEN=
    {
        "Treasure Hunter",
        "Warrior",
        "Ninja",
        "Sorcerer",
        "Samurai",
        "Supreme King",
    };

    //職説明
    static public string[] jobTextEN=
    {
        "An average, all-rounder class. Easy to control, but lacks a weapon specialty.",
        "This class offers high defense and HP. Skilled with axes.",
        "This class uses a triple jump for midair attacks.  Skilled with daggers.",
        "This class lets you maximize your skills. Skilled with spears.",
        "Also skilled at parrying into attacks. Skilled with swords.",
        "Unlocked when mastering all abilities.",
    };

}

// レア度ソート用
public class SkillDataList
{
    /// <summary>
    /// One skill entry, filled only by the constructor, with no checks on any value.
    /// </summary>
    public int skillID;
    public int kyoukakaisuu;
    /// <summary>
    /// damageKeisuu is the only long field, and the constructor takes it as long. Every other value
    /// is an int.
    /// </summary>
    public long damageKeisuu;
    public int hitBackKeisuuX;
    public int subParam;
    public int showObjTime;
    public int ObjPosX;
    public int ObjPosY;
    public int ObjKillTime;
    public int stateNum;
    public int moveSpeed;
    public int rechageTime;
    public int kantuuFlg;
    public int hitBackKeisuuY;
    public int rearty;
    public int getNum;
    public int level;
    public int dataIndex;
    /// <summary>
    /// Unlike MaterialDataList, the parameters here follow the field declaration order one for one.
    /// An argument list can therefore be checked against the field list above it. Many parameters
    /// are adjacent ints, so a shifted argument compiles silently.
    /// </summary>
    public SkillDataList(int skillID, int kyoukakaisuu, long damageKeisuu,int hitBackKeisuuX ,int subParam ,int showObjTime ,int ObjPosX ,int ObjPosY, int ObjKillTime, int stateNum, int moveSpeed,int rechageTime,int kantuuFlg,int hitBackKeisuuY, int rearty, int getNum, int level, int dataIndex)
    {
        this.skillID = skillID;
        this.kyoukakaisuu = kyoukakaisuu;
        this.damageKeisuu = damageKeisuu;
        this.hitBackKeisuuX = hitBackKeisuuX;
        this.subParam = subParam;
        this.showObjTime = showObjTime;
        this.ObjPosX = ObjPosX;
        this.ObjPosY = ObjPosY;
        this.ObjKillTime = ObjKillTime;
        this.stateNum = stateNum;
        this.moveSpeed = moveSpeed;
        this.rechageTime = rechageTime;
        this.kantuuFlg = kantuuFlg;
        this.hitBackKeisuuY = hitBackKeisuuY;
        this.rearty = rearty;
        this.getNum = getNum;
        this.level = level;
        this.dataIndex = dataIndex;
    }
    /// <summary>
    /// Ascending by rearty, with nulls first and two nulls equal, the same as
    /// MaterialDataList.CompareReartyAsc. For example, rearty 2 against 4 returns -1. This class
    /// has no Level comparer, so sorting skills by level needs a new method or a lambda. Ties
    /// return 0, and List&lt;T&gt;.Sort may reorder them.
    /// </summary>
    public static int CompareReartyAsc(SkillDataList a, SkillDataList b)
    {
        if (a == null)
        {
            if (b == null) return 0;
            return -1;
        }
        if (b == null) return 1;

        return a.rearty.CompareTo(b.rearty);
    }
    /// <summary>
    /// The reverse of CompareReartyAsc: b is compared to a, and nulls move after every non-null
    /// entry. With rearty 2 against 4 it returns 4.CompareTo(2) = 1, so the 4 sorts first.
    /// </summary>
    public static int CompareReartyDesc(SkillDataList a, SkillDataList b)
    {
        if (a == null)
        {
            if (b == null) return 0;
            return 1;
        }
        if (b == null) return -1;
        return b.rearty.CompareTo(a.rearty);
    }
}
