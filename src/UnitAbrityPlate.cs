/*
 * Fills one scroller row for a unit ability from PlayerData.UnitAbirtyDatas, where columns 0 and 1
 * feed the text and icon and column 2 is the point cost. It sets the unlock button to one of three
 * looks: hidden when learned, enabled when affordable, or disabled when points are short or the
 * prerequisite is not met. Button saves the list's scroll offset in UnitAbrityWindow and passes
 * the ability and unit ids to the yes/no dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;


public class UnitAbrityPlate : EnhancedScrollerCellView {

	public Text[] text;
	public Image icon;
	/// <summary>
	/// color[0] tints the icon of a learned ability and color[1] tints any other.
	/// </summary>
	public Color[] color;
	public SettingManerger setting;
	/// <summary>
	/// Row index into UnitAbirtyDatas and suffix of the UnitAbirtyClear key.
	/// </summary>
	private int id;
	private int unitID;
	public Color noPointColor;

	public GameObject button;

	public void ShowPlate(int _id, int _unitID){
		id = _id;
		unitID = _unitID;
		//解放ポイント
		int point = PlayerData.UnitAbirtyDatas [id, 2];
		if (GlobalParam.langage == 0) {
			text [0].text = "必要アビリティポイント: " + point.ToString ();
		} else {
			text [0].text = "Ability points: " + point.ToString ();
		}
			
		//説明文
		AbirtyText.tmpUnitID = unitID;
		text [1].text = AbirtyText.BuildAbirtyText (PlayerData.UnitAbirtyDatas [id, 0],PlayerData.UnitAbirtyDatas [id, 1],true);

		//アイコン
		if (PlayerData.UnitAbirtyDatas [id, 0] == -1) {
			icon.sprite = setting.abirtyAtlas.sprite [0];
		} else {
			icon.sprite =  setting.abirtyAtlas.sprite [PlayerData.UnitAbirtyDatas [id, 0]];
		}

		//パネルの色
		if (PlayerPrefs.GetInt ("UnitAbirtyClear"+id) == 1) {
			icon.color = color [0];
			
		} else {
			icon.color = color [1];
		}

		//button
		button.SetActive (true);

		//開放
		if (id % 21 == 0 && PlayerPrefs.HasKey("PlayerLevel_" + unitID) || id % 21 != 0 && PlayerPrefs.GetInt("UnitAbirtyClear" + (id-1)) == 1 ) {
		
			if (PlayerPrefs.GetInt ("UnitAbirtyClear" + id) == 1) {
				button.SetActive (false);
				if (GlobalParam.langage == 0) {
					text [0].text = "習得ずみ";
				} else {
					text [0].text = "Unlocked";
				}
			} else {
				//開放ポイント確認
				if (point > PlayerPrefs.GetInt ("UnlockPoint")){
					//足りない
					button.GetComponent<Button> ().enabled = false;
					// Indexes 0 and 1 assume the button holds at least two Image components, taken
					// in hierarchy order.
					Image[] buttonImage = button.GetComponentsInChildren<Image> ();
					buttonImage [0].color = setting.ButtonColor [4];
					buttonImage [1].color = setting.ButtonColor [1];
					button.GetComponentInChildren<Text> ().color = noPointColor;
					if (GlobalParam.langage == 0) {
						button.GetComponentInChildren<Text> ().text = "ポイント\n不足";
					} else {
						button.GetComponentInChildren<Text> ().text = "Insufficient points";
					}
					button.GetComponentInChildren<Text> ().color = noPointColor;
				}else{
					//開放可能
					button.GetComponent<Button> ().enabled = true;
					Image[] buttonImage = button.GetComponentsInChildren<Image> ();
					buttonImage [0].color = setting.ButtonColor [3];
					buttonImage [1].color = setting.ButtonColor [0];
					if (GlobalParam.langage == 0) {
						button.GetComponentInChildren<Text> ().text = "習得";
					} else {
						button.GetComponentInChildren<Text> ().text = "Unlock";
					}
					button.GetComponentInChildren<Text> ().color = setting.ButtonColor [0];
				}
			}

		
		} else {
			//条件未開放
			button.GetComponent<Button> ().enabled = false;
			Image[] buttonImage = button.GetComponentsInChildren<Image> ();
			buttonImage [0].color = setting.ButtonColor [4];
			buttonImage [1].color = setting.ButtonColor [1];
			button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
			if (GlobalParam.langage == 0) {
				button.GetComponentInChildren<Text> ().text = "習得";
			} else {
				button.GetComponentInChildren<Text> ().text = "Unlock";
			}
			button.GetComponentInChildren<Text> ().color = setting.ButtonColor [1];
		}
	}

	//習得押した時
	public void Button(){
		// Sets flag [2] and clears [1] before opening dialog 7, and a second tap while [2] is set
		// is ignored.
		if (!GlobalParam.windowOpenFlg [2]) {
			GlobalParam.windowOpenFlg [2] = true;
			GlobalParam.windowOpenFlg [1] = false;
			// The saved y offset is reapplied by UnitAbrityWindow after its next reload, so the
			// list returns to this row.
			setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.scroolPos = 
				setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.m_scroller.GetComponent<ScrollRect>().content.anchoredPosition.y;
			setting.yesNoButtonControoler.ShowYesNoWindow(7,id,unitID);
		}
	}
}
