/*
 * Static fields shared by every script hold the scene step, player stats, inventory counts,
 * settings and tuning values. None of them is saved on its own; values such as haveGem and unitID
 * are loaded from PlayerPrefs by GetState. GEtNum shortens large numbers for display.
 */
using UnityEngine;

public class GlobalParam : MonoBehaviour
{
    //シーンの遷移
    public enum STEP
    {
        /// <summary>
        /// NONE marks no step, and NUM equals the count of steps from TITLE to TYUTOREAL.
        /// </summary>
        NONE = -1,
        TITLE = 0,
        GAMESTANDBY,
        GAME,
        GAMEOVER,
        GAMECLEAR,
        TYUTOREAL,
        NUM,
    };


    public static STEP nextStep;
    public static STEP nowStep;

    //言語設定
    public static int langage = 0;

    //オーディオ設定
    public static bool audioFlg;

    //スキルの持てる上限数
    public static int haveMaxItemNum = 200;
    /// <summary>
    /// These caps bound the ItemData and SkillData slot scans in GetState, so only slots below them
    /// are found, listed or filled.
    /// </summary>
    public static int haveMaxSkillNum = 100;

    //左側とか右側なんとかメニューが開かれているか
    public static bool[] windowOpenFlg = new bool[3];

    //　現在の階層数
    public static int floorCount;

    //プレイヤーの移動距離
    public static float distance;

    //プレイヤーの上限移動距離
    public static int maxDistance;

    //プレイヤーの持ち直線数
    public static int haveGem;

    //所持アイテム数
    public static int haveItemNum;

    //所持スキル数
    public static int haveSkillNum;

    //１セション中の獲得アイテム数
    public static int getItemCount;

    //１セション中の獲得スキル数
    public static int getSkillCount;

    //ATK UP 倍率
    public static float ATKUP;

    //SoulUP 倍率
    public static float SoulUP;

    //今クリアしている リスタート・前回クリア面のAreaID
    public static int AreaID;

    //今クリアしているリスタート・前回クリア面のAreaStageID
    public static int AreaStageID;

    //今のエリアの難易度
    public static int difficultLevel;
    public static float gameTime;
    //累計ゲーム時間
    public static float totalGameTime;

    //実際のプレイヤーの攻撃力
    public static long playerATK;

    //虜人男軍団に囲まれたかどうか
    public static int torejyarCount;

    //エキストラモードかどうか
    public static bool extraMode = false;
    //エンディングかどうか
    public static bool endingFlg = false;

    //広告ボタンアクティブか
    public static bool loginAdButton = false;


    //実際のプレイヤーの防御力
    public static long playerDEF;

    //実際のプレイヤーのHP
    public static long playerHP;

    //実際のプレイヤーの最大HP
    public static long playerMaxHP;

    //プレイヤーの現在のユニットID
    public static int unitID;

    //BossFLG
    public static bool bossFlg;

    //コンティニュー
    public static bool contenueFlg;

    //実際のプレイヤーのアイテムATK
    public static long itemAddATK;

    //実際のプレイヤーのアイテムDEF
    public static long itemAddDEF;

    //実際のプレイヤーのアイテムHP
    public static long itemAddHP;

    //リーチ距離,倍率
    public static float attackRage;

    //攻撃速度,倍率
    public static float attackSpeed;

    //ノックバック距離
    public static float hitBackDistance;

    //移動速度
    public static float moveSpeed;

    //今何匹倒したか
    public static int koCount;
    //何コンボしているか
    public static int conboCount;

    /// <summary>
    /// Item ID of equipment slot 0, or -1 when that slot is empty; set by GetItemParam.
    /// </summary>
    public static int WeaponItemID;

    //アイテムドロップ時の追加値
    public static int dropAddPar;

    //パリィを使えるかどうか
    public static bool paryFlg;

    //バトルロイヤルに参加しているかどうか
    public static bool battleZoneFlg;

    //バトルロイヤルランキング
    public static int battleRank;

    //パリィカウント
    public static int paryCount;

    //オートセル設定をONにしているかどうか
    public static bool AutoSellFlg;

    //売れるアイテムの数
    public static int allSellNum;

    public static bool exivisonBattleFlg;
    public static int exivisonBattleID;
    public static int exivisonBossNum;

    //レベル制限数
    public static int levelLimit = 10;

    //エリアのこっどれ
    public static int[] areaBetweem = new int[8] { 116, 109, 125, 114, 102, 117, 105, 111 };

    //スーパーボスの数
    public static int superBossCount = 10;

    //デバッグフラグ
    //0:攻撃力大幅アップ
    //2:必ずアイテム手に入る
    //3:魂量大幅アップ
    public static bool[] debugFlg = new bool[5];

    //　ランダムで出すアイテルの最大値
    public static int itemLoopCount = 110;

    //ステージのオブジェクトの最大数
    public static int floorObjNum = 61;

    //アイテムのドロップ確率
    public static int defaltDropPar = 1000;
    /// <summary>
    /// Each suffix starts at ten times its unit, so 12,345 shows as "12.3K", 25,000,000 as "25.0M"
    /// and 9,999 stays "9999". Negatives mirror this, and F1 uses the current culture's decimal
    /// separator.
    /// </summary>
    public static string GEtNum(long num)
    {
        string outNum = string.Empty;
        if (num >= 10000000000 || num <= -10000000000)
        {
            outNum = (num / 1000000000.0f).ToString("F1") + "B";
        }
        else if (num >= 10000000 || num <= -10000000)
        {
            outNum = (num / 1000000.0f).ToString("F1") + "M";
        }
        else if (num >= 10000 || num <= -10000)
        {
            outNum = (num / 1000.0f).ToString("F1") + "K";
        }
        else
        {
            outNum = num.ToString();
        }

        return outNum;
    }

    /// <summary>
    /// Per-index ability totals, zeroed and rebuilt by GetItemParam. In GetState, 7 scales souls, 8
    /// drop rate, 16 and 17 extra slots, 18 to 23 stat percents, 25 range, 27 speed, 37 damage
    /// dealt and 38 damage taken.
    /// </summary>
    public static int[] abirty = new int[39];

}
