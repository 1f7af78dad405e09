/*
 * Fills one row of the unit list with the localized name and job, the learned and total ability
 * counts, the icon, fixed letter grades per unit id and a count from UnitDatas column 9. A unit
 * counts as unlocked when a PlayerLevel_ key exists for it. The current unit (NowUnitID) has its
 * button hidden, other unlocked units get an enabled job-change button, and locked units get a
 * disabled Locked button. AbirtyButton opens UnitAbrityWindow at the top, and Button asks for
 * confirmation through the yes/no dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;


public class UnitChoicePlate : EnhancedScrollerCellView {
	
	public Text[] text;
	public Image icon;
	public SettingManerger setting;
	private int unitID;
	public Button button;
	public Color[] color;
	/// <summary>
	/// Indexed directly by unitID, so one sprite is needed per unit.
	/// </summary>
	public Sprite[] unitSprite;
	
	public void ShowPlate(int _unitId){
		
		unitID = _unitId;
		
		//名前
		if (GlobalParam.langage == 0) {
			text [0].text = PlayerData.UnitNameJP [unitID];
			text [1].text = PlayerData.jobText [unitID];
		} else {
			text [0].text = PlayerData.UnitNameEN [unitID];
			text [1].text = PlayerData.jobTextEN [unitID];
		}

		//アビリティ数
		text [2].text = GetAbirtyNum () + " / "+PlayerData.UnitDatas [unitID, 14];

		//ボタン
		button.gameObject.SetActive (true);
		
		//アイコン
		icon.sprite = unitSprite [unitID];
		// Reset here because the locked branch switches the icon to color[1] and cells are reused.
		icon.color = color [0];
	
		
		if (PlayerPrefs.HasKey ("PlayerLevel_" + unitID)) {
			//ジョブ変更
			if (GlobalParam.langage == 0) {
				button.GetComponentInChildren<Text> ().text = "ジョブ\nチェンジ";
			} else {
				button.GetComponentInChildren<Text> ().text = "Job change";
			}

			
			if (unitID == PlayerPrefs.GetInt ("NowUnitID")) {
				//今のジョブ
				button.enabled = false;
				button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
				Image[] buttonColor = button.GetComponentsInChildren<Image> ();
				buttonColor [0].color = setting.ButtonColor [4];
				buttonColor [1].color = setting.ButtonColor [1];
				button.gameObject.SetActive (false);
			} else {
				//変更可能
				button.enabled = true;
				button.GetComponentInChildren<Text> ().color = setting.ButtonColor [0];
				Image[] buttonColor = button.GetComponentsInChildren<Image> ();
				buttonColor [0].color = setting.ButtonColor [3];
				buttonColor [1].color = setting.ButtonColor [0];
				
			}
		} else {
			//開放されていないジョブ
			icon.color = color [1];

			// Locked units keep the button visible but disabled.
			button.enabled = false;
			
			
			if (GlobalParam.langage == 0) {
				button.GetComponentInChildren<Text> ().text = "未解放";
			} else {
				button.GetComponentInChildren<Text> ().text = "Locked";
			}
			
			
			
			button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
			Image[] buttonColor = button.GetComponentsInChildren<Image> ();
			buttonColor [0].color = setting.ButtonColor [4];
			buttonColor [1].color = setting.ButtonColor [1];
		}

		//属性
		switch (unitID) {
		case 0:
			text [3].text = "B";
			text [4].text = "B";
			text [5].text = "B";
			break;
		case 1:
			text [3].text = "C";
			text [4].text = "S";
			text [5].text = "A";
			break;
		case 2:
			text [3].text = "A";
			text [4].text = "A";
			text [5].text = "C";
			break;
		case 3:
			text [3].text = "C";
			text [4].text = "B";
			text [5].text = "S";
			break;
		case 4:
			text [3].text = "S";
			text [4].text = "C";
			text [5].text = "B";
			break;
		case 5:
			text [3].text = "S";
			text [4].text = "S";
			text [5].text = "S";
			break;
		}

		//回数
		if (GlobalParam.langage == 0) {
			// The Japanese text appends a counter suffix, while English shows the bare number.
			text [6].text = PlayerData.UnitDatas [unitID, 9] + "回";
		} else {
			text [6].text = PlayerData.UnitDatas [unitID, 9].ToString();
		}
	}

	public void AbirtyButton(){
		// Sets flag [1] to block other guarded buttons; UnitAbrityWindow.CloseWindow clears it.
		if (!GlobalParam.windowOpenFlg [1]) {
			setting.soundController.SoundPlay (0);
			GlobalParam.windowOpenFlg [1] = true;
			// Zeroed so the new unit's list starts at the top instead of at an offset saved for
			// another unit.
			setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.scroolPos = 0;
			setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.OpenWindow(unitID);
		}
	}

	//変更ボタン
	public void Button(){
		if (!GlobalParam.windowOpenFlg [1]) {
			GlobalParam.windowOpenFlg [1] = true;
			// Dialog 5 receives the chosen unit and the current GlobalParam.unitID.
			setting.yesNoButtonControoler.ShowYesNoWindow (5, unitID, GlobalParam.unitID);
		}
	}

	/// <summary>
	/// Walks the block of UnitDatas[unit,14] ids starting at column 13 and counts those with
	/// UnitAbirtyClear == 1, returning 0 for an empty block.
	/// </summary>
	private int GetAbirtyNum(){
		int abirtyNum = 0;
		for (int i = 0; i < PlayerData.UnitDatas [unitID, 14]; i++) {
			int abirtyID = PlayerData.UnitDatas [unitID, 13] + i;
			if(PlayerPrefs.GetInt ("UnitAbirtyClear" + abirtyID) == 1){
				abirtyNum ++;
			}
		}

		return abirtyNum;
	}
}
