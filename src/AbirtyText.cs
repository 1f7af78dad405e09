/*
 * Builds the rich-text lines that describe ability bonuses and skills, colouring each number with
 * Unity `<color>` tags. Both methods pick Japanese text when `GlobalParam.langage` is 0 and
 * English for any other value. `BuildAbirtyText` turns an ability ID and its effect value into one
 * description. `BuildSkillText` first collects a skill's ID, effect value and hit count, either
 * from an array it is given or from one of two `GetState` lists chosen by the loaded scene, and
 * then describes the skill. The static `tmpUnitID` is shared state: callers must set it before
 * asking `BuildAbirtyText` for ID -1, because that case reads it to name the job.
 */
using UnityEngine;
public class AbirtyText : MonoBehaviour
{
	/// <summary>
	/// Read only by the ID -1 case, which shows the job name at index `tmpUnitID + 1`. It keeps
	/// whatever value was assigned last, so a stale value names the wrong job, and an index past
	/// the end of the name arrays throws.
	/// </summary>
	public static int tmpUnitID;
	/// <summary>
	/// Returns an empty string for any ID without a case, such as -2, 24, 26 or anything above 36.
	/// `koukaNum` is shown as given, except that ID 6 is scaled first. `jubFlg` only has an effect
	/// in the Japanese branch.
	/// </summary>
	public static string BuildAbirtyText (int ID, float koukaNum, bool jubFlg)
	{
		string abirtyText = string.Empty;
		string koukaText = string.Empty;
		// Critical chance (ID 6) is held in tenths of a percent, so 25 becomes 2.5 and is shown as
		// "+2.5%". The English branch uses the same scaled text.
		if (ID == 6) {
			koukaNum /= 10f;
		}
		// `float.ToString()` with no arguments uses the current culture and drops trailing zeros,
		// so 10 prints as "10" and 2.5 may print as "2,5" under some cultures.
		koukaText += koukaNum.ToString ();
		if (GlobalParam.langage == 0) {
			switch (ID) {
				case -1:
					// Unlocking a job names the next job, at the position after `tmpUnitID` in
					// `PlayerData.UnitNameJP`.
					abirtyText = abirtyText + "新ジョブ <color=#ffee88>" + PlayerData.UnitNameJP [AbirtyText.tmpUnitID + 1] + "</color> を解放";
					break;
				case 0:
					// Attack (ID 0) and the slot counts (IDs 16 and 17) are flat amounts, so no
					// percent sign follows the number.
					abirtyText = abirtyText + "攻撃力 <color=#ffee88>+" + koukaText + "</color>";
					break;
				case 1:
					// Player hitback (ID 1) shows a minus sign before the number, because the
					// bonus lowers a value; all other percentage bonuses here show a plus.
					abirtyText = abirtyText + "プレイヤーのヒットバック距離 <color=#ffee88>-" + koukaText + "%</color>";
					break;
				case 2:
					abirtyText = abirtyText + "敵のヒットバック距離 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 3:
					abirtyText = abirtyText + "ジャンプ攻撃のダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 4:
					abirtyText = abirtyText + "被ダメージ時に<color=#ffee88>" + koukaText + "%</color>の確率でカウンター発動";
					break;
				case 5:
					abirtyText = abirtyText + "弾き返した敵の遠距離攻撃で与えるダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 6:
					abirtyText = abirtyText + "クリティカル発生率 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 7:
					abirtyText = abirtyText + "敵から獲得するEXP <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 8:
					abirtyText = abirtyText + "アイテムのドロップ率 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 9:
					abirtyText = abirtyText + "移動速度 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 10:
					abirtyText = abirtyText + "スキルで与えるダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 11:
					abirtyText = abirtyText + "スキルのリキャスト速度 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 12:
					abirtyText = abirtyText + "通常攻撃ヒット時に<color=#ffee88>" + koukaText + "%</color>の確率で敵を凍結させる";
					break;
				case 13:
					abirtyText = abirtyText + "通常攻撃ヒット時に<color=#ffee88>" + koukaText + "%</color>の確率で敵を炎上させる";
					break;
				case 14:
					abirtyText = abirtyText + "ステージボスに与えるダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 15:
					abirtyText = abirtyText + "パリィした敵に与えるダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 16:
					abirtyText = abirtyText + "スキル装備数 <color=#ffee88>+" + koukaText + "</color>";
					break;
				case 17:
					abirtyText = abirtyText + "アクセサリ-装備数 <color=#ffee88>+" + koukaText + "</color>";
					break;
				case 18:
					abirtyText = abirtyText + "このジョブの攻撃力 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 19:
					abirtyText = abirtyText + "このジョブの防御力 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 20:
					abirtyText = abirtyText + "このジョブのHP <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 21:
					abirtyText = abirtyText + "全ジョブの攻撃力 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 22:
					abirtyText = abirtyText + "全ジョブの防御力 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 23:
					abirtyText = abirtyText + "全ジョブのHP <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 25:
					abirtyText = abirtyText + "攻撃範囲 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 27:
					abirtyText = abirtyText + "攻撃速度 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 28:
					abirtyText = abirtyText + "フロア移動時、HPが<color=#ffee88>" + koukaText + "%</color>回復する";
					break;
				case 29:
					abirtyText = abirtyText + "HP回復量 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 30:
					abirtyText = abirtyText + "チャージ攻撃リキャスト速度 <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 31:
					abirtyText = abirtyText + "チャージ攻撃のダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 32:
					abirtyText = abirtyText + "クリティカルヒットのダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 33:
					abirtyText = abirtyText + "敵を倒すたびにHPが<color=#ffee88>" + koukaText + "%</color>回復する";
					break;
				case 34:
					abirtyText = abirtyText + "パリィ成功時に<color=#ffee88>" + koukaText + "%</color>の確率でホームランアタックが発生";
					break;
				case 35:
					abirtyText = abirtyText + "ぶっ飛ばした敵に触れた敵のダメージ <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 36:
					abirtyText = abirtyText + "敵の遠距離攻撃ダメージ <color=#ffee88>-" + koukaText + "%</color>";
					break;
				}
				// With `jubFlg` set, the unlock, the two slot counts and the three all-job stat
				// bonuses get a second green line saying they apply to every job. Each listed ID
				// has a case above, so the tag never stands alone.
				if (jubFlg && (ID == -1 || ID == 16 || ID == 17 || ID == 21 || ID == 22 || ID == 23)) {
					abirtyText += "\n<color=#00ff88>[全ジョブで有効]</color>";
				}
		} else {
			// English texts for the same IDs. No all-jobs line is appended here, whatever `jubFlg`
			// is.
			switch (ID) {
				case -1:
					// Reads the same `tmpUnitID + 1` index as the Japanese case, but from
					// `PlayerData.UnitNameEN`, and puts "The" before the name.
					abirtyText = abirtyText + "Unlock <color=#ffee88>The " + PlayerData.UnitNameEN [AbirtyText.tmpUnitID + 1] + "</color>";
					break;
				case 0:
					abirtyText = abirtyText + "ATK <color=#ffee88>+" + koukaText + "</color>";
					break;
				case 1:
					abirtyText = abirtyText + "Player hitback distance <color=#ffee88>-" + koukaText + "%</color>";
					break;
				case 2:
					abirtyText = abirtyText + "Enemy hitback distance <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 3:
					abirtyText = abirtyText + "Jump Attack Damage <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 4:
					abirtyText = abirtyText + "Counterattack with <color=#ffee88>" + koukaText + "%</color> chance when damaged";
					break;
				case 5:
					abirtyText = abirtyText + "Increases <color=#ffee88>" + koukaText + "%</color> of the damage of the long-range attack that repealed.";
					break;
				case 6:
					// The value here was already divided by 10 before the language branch.
					abirtyText = abirtyText + "Chance of critical  <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 7:
					abirtyText = abirtyText + "Increases Exp earned from enemies by <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 8:
					abirtyText = abirtyText + "Increases drop rate of items by <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 9:
					abirtyText = abirtyText + "Movement speed <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 10:
					abirtyText = abirtyText + "Skills damage <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 11:
					abirtyText = abirtyText + "Skills recast speed <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 12:
					abirtyText = abirtyText + "Freeze enemies with <color=#ffee88>" + koukaText + "%</color> chance";
					break;
				case 13:
					abirtyText = abirtyText + "Fire enemies with <color=#ffee88>" + koukaText + "%</color> chance";
					break;
				case 14:
					abirtyText = abirtyText + "Damage to stage boss <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 15:
					abirtyText = abirtyText + "Increase your damage to parried enemies by <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 16:
					abirtyText = abirtyText + "Increase the number of skills you can equip by <color=#ffee88>+" + koukaText + "</color>";
					break;
				case 17:
					abirtyText = abirtyText + "Increase the number of Accessories you can equip by <color=#ffee88>+" + koukaText + "</color>";
					break;
				case 18:
					abirtyText = abirtyText + "ATK of this job <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 19:
					abirtyText = abirtyText + "DEF of this job <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 20:
					abirtyText = abirtyText + "HP of this job <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 21:
					abirtyText = abirtyText + "ATK of all job <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 22:
					abirtyText = abirtyText + "DEF of all job <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 23:
					abirtyText = abirtyText + "HP of all job <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 25:
					abirtyText = abirtyText + "Attack range <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 27:
					abirtyText = abirtyText + "Attack speed <color=#ffee88>+" + koukaText + "%</color>";
					break;
				case 28:
					abirtyText = abirtyText + "When moving floor, HP recovers <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 29:
					abirtyText = abirtyText + "Increase HP recovery by <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 30:
					abirtyText = abirtyText + "Increase Charge Attack recast speed by <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 31:
					abirtyText = abirtyText + "Increase Charge Attack damage by <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 32:
					abirtyText = abirtyText + "Increase Critical damage by  <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 33:
					abirtyText = abirtyText + "Each time you defeat an enemy, HP recovers <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 34:
					abirtyText = abirtyText + "Homerun attack occurs with <color=#ffee88>" + koukaText + "%</color> probability when Parry succeeds";
					break;
				case 35:
					abirtyText = abirtyText + "Increase enemy's damage that touched the knocked enemy by <color=#ffee88>" + koukaText + "%</color>";
					break;
				case 36:
					abirtyText = abirtyText + "Decrease enemy's long-range attack damage by  <color=#ffee88>" + koukaText + "%</color>";
					break;
				}
		}
		return abirtyText;
	}
	/// <summary>
	/// `dataIndex` is only used when `skillData` is null. Every `skillID` reaches a case or the
	/// default, and each of them assigns text, so the result is never empty. It can still throw on
	/// a bad index or an unknown skill row.
	/// </summary>
	public static string  BuildSkillText (int dataIndex,long[] skillData)
	{
		string skillText = string.Empty;
		long skillID;
		long koukaNum;
		long recastTime;
		long multiHitNum;
		// A supplied array must hold at least 12 elements. Index 0 is the ID, 2 is the effect
		// value, 4 is the hit count and 11 is the recast time.
		if (skillData != null) {
			skillID = skillData [0];
			koukaNum = skillData [2];
			recastTime = skillData [11];
			multiHitNum = skillData [4];
		} else {
			// In the scene named "Home", the values come from the owned-skill list. In any other
			// scene, they come from `getMaterialDataList`, whose `DEF` and `param2` fields carry
			// the effect value and hit count. In both cases `dataIndex` must be inside the chosen
			// list.
			if (Application.loadedLevelName == "Home") {
				skillID = GetState.haveSkillDataList [dataIndex].skillID;
				koukaNum = GetState.haveSkillDataList [dataIndex].damageKeisuu;
				recastTime = GetState.haveSkillDataList [dataIndex].rechageTime;
				multiHitNum = GetState.haveSkillDataList [dataIndex].subParam;
			} else {
				skillID = GetState.getMaterialDataList [dataIndex].ID;
				koukaNum = GetState.getMaterialDataList [dataIndex].DEF;
				recastTime = GetState.getMaterialDataList [dataIndex].Sp_id_kouka2;
				multiHitNum = GetState.getMaterialDataList [dataIndex].param2;
			}
		}
		// Each case chooses how `koukaNum` is shown. Most pass it through `GlobalParam.GEtNum`. ID
		// 21 divides it by 10 as a whole number, IDs 23, 28 and 29 divide it by 100 as a float,
		// and ID 8 shows no number.
		if (GlobalParam.langage == 0) {
			switch (skillID) {
				case 0L:
					skillText = "バリアを張り\n触れた敵に魔法ダメージを与える\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					break;
				case 3L:
					skillText = "高速で移動し\n触れた敵に魔法ダメージを与える\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					break;
				case 4L:
					skillText = "一定時間、物理攻撃力が<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "%</color>上昇する";
					break;
				case 8L:
					// The recast-all skill has no number in its text.
					skillText = "このスキル以外のスキルを全てリキャストする";
					break;
				case 20L:
					skillText = "一定時間、敵から獲得する経験値が<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "%</color>上昇する";
					break;
				case 21L:
					// Integer division drops the remainder, so a stored 25 is shown as a
					// multiplier of 2 rather than 2.5.
					skillText = "敵の遠距離攻撃を吸収し<color=#ffee88>" + koukaNum / 10L + "倍</color>にして弾き返す";
					break;
				case 23L:
					// Dividing by `100f` turns the stored value into a float multiplier: 150 is
					// shown as 1.5. The result is formatted with `float.ToString()`, not `GEtNum`,
					// so it follows the same culture rules.
					skillText = "高速の斬撃で物理攻撃力の<color=#ffee88>" + koukaNum / 100f + "倍</color>のダメージを敵全体に複数回与え、稀に凍結させる";
					break;
				case 28L:
					skillText = "物理攻撃力の<color=#ffee88>" + koukaNum / 100f + "倍</color>のダメージを与えるクナイを乱射する";
					break;
				case 29L:
					skillText = "強烈な雷撃により物理攻撃力の<color=#ffee88>" + koukaNum / 100f + "倍</color>のダメージを与える";
					break;
				case 32L:
					skillText = "一定時間\n魔法攻撃力<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>の攻撃を\n行う謎の生物を召喚する";
					break;
				case 33L:
					// Skill 33 heals a percentage of maximum HP, while skill 34 just below heals a
					// flat amount. Both values pass through `GEtNum`.
					skillText = "最大HPの<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "%</color>分、HPを回復する";
					break;
				case 34L:
					skillText = "HPを<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>回復する";
					break;
				default:
					{
					// Skills without their own case fall back on column 9 of SkillDatas. There, 1
					// adds freezing, 2 adds burning, and anything else describes damage only. A
					// value above zero describes multiple hits, while zero or below describes a
					// single hit. skillID must be a valid row of SkillDatas, or the lookup throws.
					if (PlayerData.SkillDatas [skillID, 9] == 1L) {
						if (multiHitNum > 0L) {
							skillText = "魔法ダメージを複数回与え\n確率で凍結させる\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						} else {
							skillText = "魔法ダメージを1回与え\n確率で凍結させる\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						}
					} else if (PlayerData.SkillDatas [skillID, 9] == 2L) {
						if (multiHitNum > 0L) {
							skillText = "魔法ダメージを複数回与え\n確率で炎上させる\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						} else {
							skillText = "魔法ダメージを1回与え\n確率で炎上させる\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						}
					} else if (multiHitNum > 0L) {
						skillText = "魔法ダメージを複数回与える\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					} else {
						skillText = "魔法ダメージを1回与える\n魔法攻撃力:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					}
					break;
					}
				}
		} else {
			// The English texts cover the same IDs and scale each value in the same way as the
			// Japanese cases.
			switch (skillID) {
				case 0L:
					skillText = "Make a barrier and damage the enemies you touch.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					break;
				case 3L:
					skillText = "Move at high speed and damage the enemies you touch.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					break;
				case 4L:
					skillText = "Attack power increases by <color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "%</color> for 10 seconds.";
					break;
				case 8L:
					skillText = "Instantly recast all skills except this one.";
					break;
				case 20L:
					skillText = "Increases Exp earned from enemies by <color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "%</color> for a fixed amount of time.";
					break;
				case 21L:
					// Uses the same whole-number division by 10 as the Japanese case, so 25 shows
					// as 2.
					skillText = "Absorb the enemy's long-range attacks and repel them with <color=#ffee88>" + koukaNum / 10L + "</color> times the damage.";
					break;
				case 23L:
					// Divides by 100 as a float, as in the Japanese cases 23, 28 and 29.
					skillText = "Inflicted <color=#ffee88>" + koukaNum / 100f + "</color> times damage to the entire enemy multiple times with a high-speed slash and freeze it infrequently.";
					break;
				case 28L:
					skillText = "Fire a kunai that gives <color=#ffee88>" + koukaNum / 100f + "</color> times the damage.";
					break;
				case 29L:
					skillText = "Gives <color=#ffee88>" + koukaNum / 100f + "</color> times the damage by lightning.";
					break;
				case 32L:
					skillText = "Summon a mysterious creature that attacks <color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color> magic attacks for a fixed amount of time.";
					break;
				case 33L:
					skillText = "Recover HP <color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "%</color> of the maximum HP.";
					break;
				case 34L:
					skillText = "Recover <color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color> HP.";
					break;
				default:
					{
					// The same column-9 lookup and hit-count split as the Japanese default, with
					// the same requirement that `skillID` is a valid row of `SkillDatas`.
					if (PlayerData.SkillDatas [skillID, 9] == 1L) {
						if (multiHitNum > 0L) {
							skillText = "Inflicts magical damage multiple times and freezes with probability.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						} else {
							skillText = "Inflicts magic damage once and freezes with probability.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						}
					} else if (PlayerData.SkillDatas [skillID, 9] == 2L) {
						if (multiHitNum > 0L) {
							skillText = "Inflicts magical damage multiple times and fires with probability.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						} else {
							skillText = "Inflicts magic damage once and fires with probability.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
						}
					} else if (multiHitNum > 0L) {
						skillText = "Inflicts magical damage multiple times.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					} else {
						skillText = "Inflicts magic damage once.\nMagic ATK:<color=#ffee88>" + GlobalParam.GEtNum (koukaNum) + "</color>";
					}
					break;
					}
				}
		}
		// The text is stored per language and chosen again on each call, so a change to
		// `GlobalParam.langage` shows up on the next call.
		return skillText;
	}
}
