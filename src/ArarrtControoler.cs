/*
 * Shows a short popup message and hides it again after a delay. ShowArrart activates arrartWindow
 * and restarts its DOTween animation. It then schedules HideArrart and picks the message text,
 * text color and sound from the type code and GlobalParam.langage. HideArrart plays the same tween
 * backwards, so hiding depends entirely on that animation. Each call cancels any pending hide
 * first, so a new message always gets its full display time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArarrtControoler : MonoBehaviour
{
	/// <summary>
	/// Needs a DOTweenAnimation on itself and a Text on itself or a child, because every message
	/// writes to the first Text that GetComponentInChildren finds.
	/// </summary>
	public GameObject arrartWindow;
	public int arrartParam;
	/// <summary>
	/// Only its soundController is used, and every handled type code plays one sound through it.
	/// </summary>
	public SettingManerger setting;
	/// <summary>
	/// Index 0 is used for purchase, unlock and point messages, index 1 for refusals, and index 2
	/// for gold and reward messages (types 12, 16 and 20). The array therefore needs at least three
	/// entries, or those cases throw.
	/// </summary>
	public Color[] arrartColor;

	/// <summary>
	/// Type is a message code from 0 to 26. Any other value matches no case, so the window still
	/// opens and closes but keeps the previous text and color, and no sound plays.
	/// </summary>
	public void ShowArrart(int type)
	{
		// The window is activated before the tween restarts, so the animation runs on an active
		// object. DORestart replays from the start even if a backward hide is still running.
		arrartWindow.SetActive(true);
		arrartWindow.GetComponent<DG.Tweening.DOTweenAnimation>().DORestart();

		// The earlier pending hide is cancelled before a new one is scheduled. Without this, a
		// message shown at t=0 and another at t=1 would vanish at t=1.5 instead of t=2.5.
		CancelInvoke("HideArrart");
		// Invoke finds HideArrart by its string name, so renaming that method makes these calls do
		// nothing without a compile error.
		Invoke("HideArrart", 1.5f);

		// Langage 0 selects the Japanese texts, and any other value falls to the second switch.
		if (GlobalParam.langage == 0)
		{
			// Refusals play sound 3 with color 1. Gold and reward messages (12, 16, 20) play sound
			// 10 with color 2. The purchase (13) plays sound 9, and unlocks and point gains play
			// sound 1, both with color 0.
			switch (type)
			{
				case 0:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "同じ種類のアクセサリーは２つ以上装備できません";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 1:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "同じ種類のスキルは２つ以上装備できません";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 2:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "ゴールドが足りません";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 3:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "装備品かスキルがいっぱいです。いらない装備品かスキルを売却してください";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 4:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "ブラッドポイントが足りません";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 5:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "全ての報酬を受け取ってください";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 6:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "動画の読み込みに失敗しました";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 7:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "これ以上強化できません";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 8:
					setting.soundController.SoundPlay(3);
					// The \n forces a line break, and the color tag recolors only the item name.
					// The tag renders only if the Text has rich text enabled.
					arrartWindow.GetComponentInChildren<Text>().text = "この装備を強化するには\n<color=#ffcc00>強化石の欠片</color>が必要です";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 9:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "この装備を強化するには\n<color=#ffcc00>強化石</color>が必要です";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 10:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "この装備を強化するには\n<color=#ffcc00>上質な強化石</color>が必要です";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 11:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "鍛冶屋はフロア8まで\nクリアすると利用できます";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 12:
					setting.soundController.SoundPlay(10);
					arrartWindow.GetComponentInChildren<Text>().text = "200ゴールド獲得しました！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[2];
					break;
				case 13:
					setting.soundController.SoundPlay(9);
					arrartWindow.GetComponentInChildren<Text>().text = "購入しました！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 14:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "ゴールドが足りません！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 15:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "これ以上このアイテムを持てません";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 16:
					setting.soundController.SoundPlay(10);
					arrartWindow.GetComponentInChildren<Text>().text = "報酬が3倍になりました！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[2];
					break;
				case 17:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "<color=#ffcc00>鍛冶屋</color>\nが利用できるようになりました";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					// Replaces the 1.5-second hide scheduled above with a 2-second one, so this
					// longer unlock message stays up longer.
					CancelInvoke("HideArrart");
					Invoke("HideArrart", 2f);
					break;
				case 18:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "フロア5までクリアすると\nランカーに挑戦できるようになります";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 19:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "アビリティポイントを<color=#ffcc00>10</color>獲得した！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 20:
					setting.soundController.SoundPlay(10);
					arrartWindow.GetComponentInChildren<Text>().text = "100ゴールド獲得しました！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[2];
					break;
				case 21:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "ジョブ<color=#ffcc00>[無双王]</color>が解放されました！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 22:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "エキシビジョンバトルは開発中です。\n遊べるようになるまで\nもう少しおまちください";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 23:
					setting.soundController.SoundPlay(1);
					// The amount shown is column 13 of ExivisonBattleData for the current
					// exivisonBattleID. That id must be a valid row before this call, or the
					// indexer throws before the text is set.
					arrartWindow.GetComponentInChildren<Text>().text = "無双パワーを<color=#ffcc00>" + GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, 13] + "</color>獲得した！";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 24:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "<color=#ffcc00>無双覚醒</color>と<color=#ffcc00>エキシビジョンバトル</color>\nが利用できるようになりました";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					// Replaces the default hide with a 3-second one, because this message
					// announces two features at once.
					CancelInvoke("HideArrart");
					Invoke("HideArrart", 3f);
					break;
				case 25:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "無双覚醒はフロア100まで\nクリアすると利用できます";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 26:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "エキシビジョンバトルは\nフロア100までクリアすると参加できます";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
			}
		}
		else
		{
			// Uses the same type codes, sounds and colors as the branch above, so any new code
			// must be added to both switches.
			switch (type)
			{
				case 0:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You can not equip two or more accessories of the same type.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 1:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You can not equip two or more skills of the same type.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 2:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You do not have enough gold.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 3:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "Equipment or skill is full. Sell \u200B\u200Bunneeded equipment or skills.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 4:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "ブラッドポイントが足りません";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 5:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "全ての報酬を受け取ってください";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 6:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "Failed to load video.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 7:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "Can not strengthen it any more.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 8:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You need a <color=#ffcc00>Piece of Reinforced Stone</color> to Upgrade this equipment.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 9:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You need a <color=#ffcc00>Reinforced Stone</color> to Upgrade this equipment.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 10:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You need a <color=#ffcc00>Fine Reinforced Stone</color> to Upgrade this equipment.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 11:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "The blacksmith can use it when it reaches floor 8.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 12:
					setting.soundController.SoundPlay(10);
					arrartWindow.GetComponentInChildren<Text>().text = "Earned 200 Gold!";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[2];
					break;
				case 13:
					setting.soundController.SoundPlay(9);
					arrartWindow.GetComponentInChildren<Text>().text = "You bought it.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 14:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You do not have enough gold.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 15:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "You can not have this item any more.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 16:
					setting.soundController.SoundPlay(10);
					arrartWindow.GetComponentInChildren<Text>().text = "The reward is tripled!";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[2];
					break;
				case 17:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "<color=#ffcc00>The blacksmith</color>\nis now available.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					// Extends the display to 2 seconds, as in the first branch.
					CancelInvoke("HideArrart");
					Invoke("HideArrart", 2f);
					break;
				case 18:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "Once you reach floor 5, you will be able to challenge the rankers.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 19:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "Earned <color=#ffcc00>10</color> Ability Points!";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 20:
					setting.soundController.SoundPlay(10);
					arrartWindow.GetComponentInChildren<Text>().text = "Earned 100 Gold!";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[2];
					break;
				case 21:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "The new job has been unlocked!";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 22:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "An exhibition battle is under development. Please wait a little while until you can play.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 23:
					setting.soundController.SoundPlay(1);
					// Reads the same ExivisonBattleData cell as the first branch, with the same
					// range requirement on exivisonBattleID.
					arrartWindow.GetComponentInChildren<Text>().text = "Earned <color=#ffcc00>" + GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, 13] + "</color> Battle Points";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					break;
				case 24:
					setting.soundController.SoundPlay(1);
					arrartWindow.GetComponentInChildren<Text>().text = "<color=#ffcc00>Battle Power</color> and <color=#ffcc00>Exhibition Battle</color>\n is Unlocked!";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[0];
					// Extends the display to 3 seconds, as in the first branch.
					CancelInvoke("HideArrart");
					Invoke("HideArrart", 3f);
					break;
				case 25:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "The Battle Power can use it when it reaches floor 100.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
				case 26:
					setting.soundController.SoundPlay(3);
					arrartWindow.GetComponentInChildren<Text>().text = "The Exhibition Battles can be joined when it reaches floor 100.";
					arrartWindow.GetComponentInChildren<Text>().color = arrartColor[1];
					break;
			}
		}
	}

	/// <summary>
	/// Reached only through Invoke after the delay. It never calls SetActive(false), so the window
	/// stays active and is hidden only by the backward tween.
	/// </summary>
	void HideArrart()
	{
		arrartWindow.GetComponent<DG.Tweening.DOTweenAnimation>().DOPlayBackwards();
	}
}
