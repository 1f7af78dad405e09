/*
 * Holds the game's fixed tuning and text tables as public static arrays: stage and floor make-up,
 * clear conditions, a floor ID order, awakening costs with their Japanese and English names and
 * descriptions, and exhibition battle and enemy rosters. Nothing is computed. The numeric tables
 * are rectangular int[,] arrays, so every row in one table must list the same number of values or
 * the file fails to compile. A -1 fills unused slots in the clear and exhibition tables. The
 * awakening rows and their four string arrays are linked only by position, so they must be
 * reordered or extended together.
 */
using UnityEngine;
 
/// <summary>
/// Deriving from MonoBehaviour lets the class sit on a GameObject, but every member besides the
/// constructor is static. The tables are therefore reached through the type name and shared by all
/// code and instances alike, and changing an array entry at runtime changes it for every reader.
/// </summary>
public class GameData : MonoBehaviour
{
    /// <summary>
    /// Left empty because the tables are static field initializers, which C# runs once before the
    /// type is first used, not once per instance. Unity creates MonoBehaviour components itself,
    /// through AddComponent or scene loading rather than through new, so no setup belongs here.
    /// </summary>
    public GameData()
    {
    }
    //ステージデータ
    public static int[,] StageDatas = new int[,] {
        //{ 敵兵, 城壁兵，砦内敵兵，兵ブロック数，将棋ブロック数，フロアデータ }
        {5, 5, 5, 0, 0,  0, 0,10 },
        {12, 14, 14, 14, 14, 10, 0,10},
        {12, 12, 13, 14, 14,10,1,25 },
		{10, 10, 10, 10, 10,10,0,45},
		{10, 10, 10, 10, 10,10,0,70},
	};

	//フロアデータ
    public static int[,] FloorDatas = new int[,] {
        //{ 敵兵数,大砲ブロック数，マドレーヌ,城兵/ルーイン/エルーシャ/ビューネ ,ヴァリスバーン, 部隊長}
        {5, 0, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},
		{4, 1, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},{4, 1, 0, 0, 0,  0},{4, 1, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},{4, 1, 0, 0, 0,  0},
		{4, 1, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},{4, 1, 0, 0, 0,  0},{4, 1, 0, 0, 0,  0},{5, 0, 0, 0, 0,  0},{4, 1, 0, 0, 0,  0},
		{3, 1, 1, 0, 0,  0},{5, 0, 0, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},
		{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},
		{2, 2, 2, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},
		{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},
		{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},
		{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},
		{3, 1, 1, 0, 0,  0},{4, 1, 0, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},
		{1, 2, 2, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},
		{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},
		{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},
		{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},
		{2, 2, 1, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 1, 0, 0,  0},
		{2, 2, 2, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 2, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 0, 2, 0, 0,  0},
		{2, 2, 2, 0, 0,  0},{3, 2, 0, 0, 0,  0},{3, 2, 1, 0, 0,  0},{2, 2, 2, 0, 0,  0},{3, 2, 1, 0, 0,  0},{2, 1, 2, 0, 0,  0},
		{2, 2, 2, 0, 0,  0},{3, 2, 1, 0, 0,  0},{3, 2, 1, 0, 0,  0},{0, 2, 3, 0, 0,  0},{1, 1, 2, 0, 0,  0},{0, 2, 2, 0, 0,  0},
		{0, 1, 4, 0, 0,  0},{3, 2, 0, 0, 0,  0},{1, 3, 1, 0, 0,  0},{1, 4, 1, 0, 0,  0},{2, 2, 2, 0, 0,  0},{2, 2, 1, 0, 0,  0},
		{3, 2, 2, 0, 0,  0},{1, 1, 3, 0, 0,  0},{3, 1, 1, 0, 0,  0},{2, 2, 2, 0, 0,  0},{1, 4, 0, 0, 0,  0},{2, 3, 1, 0, 0,  0},
		{0, 3, 3, 0, 0,  0}
    };
	//クリア条件
	//0,v:将軍討伐,1:生存時間,2:防衛対象防衛数_n=m,10指定=人気柱,-1:指定しない
	//(1,v:英雄防衛数,2:t,3:t,4:t),
	//(1,v:パティ討伐数,2:m,3:t,4:t),
	//(1,v:スフレ討伐数,2:m,3:t,4:t),
	//(1,v:六花討伐数,2:m,3:t,4:t),
	//(2,v:エンブレム数,2:m,3:t,4:t)
    public static int[,] StageClearDatas = new int[,] {
        //{クリア条件1, 2，3，4 , 5, 60秒, 6，7,450秒, 8, 400, 300,6,7, 180秒 }
        {2, 0, -1,3,0,600,1,0,450,  3,400, 300 ,1, 0, 200},
        {2, 0, -1,3,0,600,1,0,450,  3,400, 300,1, 0 ,200},
        {2, 0, -1, 3,0,600,1,0,450,  3,400, 300,1, 0 ,200},
        {0, 1500, -1, 3,0,680,1,0,530,  3,400, 380,1, 0 ,280}
    };
	//ステージIDとステージ名の対応
	//一覧取得が書きにくそうなので固定値追加
	public static int[] FloorID = 
	{
		0,2,5,8,18,
		1,26,32,47,
		6,11,14,19,25,27,33,49,50,
		3,13,20,23,28,37,41,44,
		7,12,15,21,30,38,31,39,51,
		4,9,16,22,45,24,29,34,40,43,
		10,36,17,42,46,35,48,52,
		8,53,12,54,50,55,21,56,
	};
	
	//武将覚醒データ
	//{[0]：武将タイプ[1]：必要武勲[2]：必要金品}
    public static int[,] MusouPowerData = new int[,] {
        {37,  5, 10 }, //0 力の覚醒
        {38,  5, 10 }, //1 防御の覚醒
        {23,  10,10 }, //2 体力の覚醒
        {3,   15,10 }, //3 空中戦の覚醒
        {5,   30,10 }, //4 弾き返しの覚醒
        {10,  10, 5 }, //5 スキル力の覚醒
        {11,  5 , 5 }, //6 スキル装填の覚醒
        {15,  15, 10}, //7 パリィ力の覚醒
        {31,  30, 10}, //8 強撃の覚醒
        {32,  30, 10}, //9 運撃の覚醒
        {35,  30, 10}, //10 吹き飛ばしの覚醒
	};
	/// <summary>
	/// Japanese display names for the awakenings, one per row of MusouPowerData and in the same
	/// order: index 0 is the row {37, 5, 10}, which by the table's column comment asks 5 武勲 and 10
	/// 金品 for 力の覚醒. All four awakening string arrays hold 11 entries, matching the 11 rows, so an
	/// index that is valid for the data table is valid here too.
	/// </summary>
	public static string[] MusouPowerNameJP = {
        "力の覚醒",            //0
        "防御の覚醒",          //1
        "体力の覚醒",          //2
        "空中戦の覚醒",        //3
        "弾き返しの覚醒",      //4
        "スキル力の覚醒",      //5
        "スキル装填の覚醒",    //6
        "パリィ力の覚醒",      //7
        "強撃の覚醒",          //8
        "運撃の覚醒",          //9
        "吹き飛ばしの覚醒"    //10
	};
	/// <summary>
	/// Japanese effect descriptions, indexed like MusouPowerNameJP. For example, index 6 pairs
	/// スキル装填の覚醒, whose row {11, 5, 5} costs 5 and 5, with the text about faster skill recast. A new
	/// awakening needs its data row and an entry at the same position in this array and the other
	/// three string arrays.
	/// </summary>
	public static string[] MusouPowerTextJP = {
        "敵に与えるダメージが増加する",         //0
        "敵から受けるダメージが減少する",       //1
        "HPが増加する",                         //2
        "ジャンプ中に敵に与えるダメージが増加する", //3
        "弾き返した遠距離攻撃で与えるダメージが増加する",//4
        "スキルで与えるダメージが増加する",      //5
        "スキルのリキャスト速度が増加する",      //6
        "パリィした敵に与えるダメージが増加する",//7
        "チャージ攻撃で与えるダメージが増加する",//8
        "クリティカルで与えるダメージが増加する",//9
        "ぶっ飛ばした敵に触れた敵に与えるダメージが増加する" //10
	};
	/// <summary>
	/// English names in the same order as the Japanese list, so one index serves both languages.
	/// Index 4, "The Reflection", matches 弾き返しの覚醒 and its row {5, 30, 10}.
	/// </summary>
	public static string[] MusouPowerNameEN = {
        "The Power",            //0
        "The Defense",          //1
        "The Vitality",          //2
        "The Air Fights",        //3
        "The Reflection",      //4
        "The Skills Power",      //5
        "The Skill Recast",    //6
        "The Parrying",      //7
        "The Charge Attack",          //8
        "The Critical",          //9
        "The Knocked"    //10
	};
	/// <summary>
	/// English effect descriptions, index-aligned with MusouPowerTextJP. Index 9, about critical
	/// damage, belongs to 運撃の覚醒, whose row {32, 30, 10} asks 30 武勲 and 10 金品 according to the
	/// table's column comment. Keep each translation at the same position as its Japanese text,
	/// since nothing but order links them.
	/// </summary>
	public static string[] MusouPowerTextEN = {
        "Increases physical attack damage.",         //0
        "The damage received from the enemy is reduced.",       //1
        "Increases HP.",                         //2
        "Increases jump attack damage.", //3
        "Increases the damage of the long-range attack that repealed.",//4
        "Increases skills damage.",      //5
        "Increases skills recast speed.",      //6
        "Increase your damage to parried enemies.",//7
        "Increase charge attack damage.",//8
        "Increase critical damage.",//9
        "Increase enemy's damage that touched the knocked enemy." //10
	};

	//試合データ (negative1 = empty slot)
		//0:対戦名インデックス(JP,EN)
    public static int[,] ExivisonBattleData = new int[,]{
        { 84, 110,-1,-1,-1,-1, 1, 100, 1, 4, 9, -1,-1,30},
        { 85, 135,-1,-1,-1,-1, 1, 125, 1, 1, 8, -1,-1,35},
        { 86, 165,94,160,-1,-1, 0, 0, 2, 0, 7, 10 ,-1,40},

        { 87, 190,-1,-1,-1,1, 1, 180, 1, 2, 6, -1,-1,45},
        { 88, 200,95,210,96,210, 0, 195, 3, 0, 5, 11, 12,50},
        { 84, 230,85,230,-1,-1, 1, 220, 2, 1, 9, 8, -1,55},

        { 89, 250,97,258,-1,-1 , 0, 0, 2, 0, 4, 13, -1,60},
        { 90, 275,-1,-1,-1,-1, 1, 265, 1, 2, 3, -1, -1,65},
        { 98, 290,-1,-1,-1,-1, 1, 280, 1, 3, 14, -1,-1,70},
        { 91, 305,-1,-1,-1,-1, 1, 295, 1, 3, 2, -1, -1,75},

        { 85, 310,87,315,92,320, 1,310, 3, 1, 8, 6, 1 ,80},
        { 97, 335,96,335,95,335, 1,325, 3, 0, 13, 12, 11,85},
        { 92, 355,93,365,-1,-1, 0, 0, 2, 0, 1, 0 ,-1,90},

        { 90, 375,89,375,91,375, 1, 365, 3, 1, 3, 4 , 2,95},
        { 99, 405,-1,-1,-1,-1, 0, 0, 1, 0, 15, -1, -1,100},      
    };
	//武将ステータス
	//0　敵ID
	//1　人気
	//2　敵ID
	//3　人気
	//4　敵ID
	//5　人気
	//6 敵ID
	//7 人気
    public static int[,] ExivisonEnemyData = new int[,]{
        {0, 10, 1,10, 2, 10, 3, 20, 5, 25},//0//0,本田
        {16, 15, 48, 15, 74,15,68, 15,69, 15},//1//1,公孫x3
        {-1, -1, -1, -1, -1,-1, -1, -1, -1, -1},//2//2,
        {13, 65, 40, 35, -1,-1, -1, -1, -1, -1},//3//3,美濃x2 
        {4, 35, 11, 30, 12,20, 41, 10, 53,5},//4//4.常山x2 
        {14, 20,15, 20,46,15, 57,20, 65,15},//5//5,上杉x3 
        {-1, -1, -1, -1, -1,-1, -1, -1, -1, -1},//6//6,
        {82,40, 2,40,10,20, -1,-1, -1,-1},//7//7,尼子x2 
        {18, 25,33,15,39,25, 67,20,35,15},//8//8,上杉x3 
        {8,20,9,20,28,20, 7,20,27,20,},//9//9,朝倉x3 
        {4,35,11,30,12,20, 41,10,53,5},//10//10,常山x2 
        {21,20,22,10,56,15,71,10,19,10},//11//11,織田x3 
        {-1, -1, -1, -1, -1,-1, -1, -1, -1, -1},//12//12,
        {0, 20, 10, 15, 40, 20,59,20,73,10},//13//13,本田x2 
        {-1, -1, -1, -1, -1,-1, -1, -1, -1, -1}//14//14,
    };

	//試合名ランダム
	public static string[] ExivisonTitleJP = {
		"雑魚の中のオオカミ",
		"古代兵器大集合！",
		"大乱闘！肉弾戦ブラザーズ！",
		"ミン一族の逆襲",
		"アッバスと美しき侍女達！",
		"惹かれ合う二人",
		"兄と妹、二人の剣士",
		"集結！ブレイバス騎士団",
		"Let's モンスターハンティング！",
		"復活！クレイド山賊団",
		"超弾幕！？近づくものは許さない！",
		"無双ランカーを超える強者たち",
		"打ち破れ！最強のコンビネーション！",
		"ドリームマッチ！",
		"もう一つの無双王決定戦"
	};
	/// <summary>
	/// English battle titles are numbered generic labels, "Exhibition Battle 1" onward, not
	/// translations of ExivisonTitleJP. An entry here therefore says nothing about the Japanese
	/// title at the same position.
	/// </summary>
	public static string[] ExivisonTitleEN = {
		"Exhibition Battle 1",
		"Exhibition Battle 2",
		"Exhibition Battle 3",
		"Exhibition Battle 4",
		"Exhibition Battle 5",
		"Exhibition Battle 6",
		"Exhibition Battle 7",
		"Exhibition Battle 8",
		"Exhibition Battle 9",
		"Exhibition Battle 10",
		"Exhibition Battle 11",
		"Exhibition Battle 12",
		"Exhibition Battle 13",
		"Exhibition Battle 14",
		"Exhibition Battle 15",
		"Exhibition Battle 16"
	};
}
