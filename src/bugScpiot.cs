/*
 * Debug panel actions that edit saved PlayerPrefs values and GlobalParam fields directly, toggle
 * the debug window and per-index debug switches, and echo some values to labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class bugScpiot : MonoBehaviour {

	bool windowFlg;
	public GameObject debugWindow;
	public Text[] text;
	public Text clearArea;
	public Text LevelText;

	public void DetaReset () {
		// Erases every saved value, then reloads the Home scene.
		PlayerPrefs.DeleteAll ();
		Application.LoadLevel ("Home");
	}

	public void GoldGet () {
		// Changes only the in-memory count; nothing is written to PlayerPrefs here.
		GlobalParam.haveGem += 1000;
	}

	public void ReserGold () {
		PlayerPrefs.SetInt ("HaveSoul", 0);
	}

	public void MusouPower () {
		PlayerPrefs.SetInt ("BattlePoints", 100);
	}

	public void SPGet () {
		PlayerPrefs.SetInt ("SpecialPoints", 1000);
	}

	public void DemonPower () {
		PlayerPrefs.SetInt ("UnlockPoint",PlayerPrefs.GetInt ("UnlockPoint")+1);
	}

	public void DebugWindow () {
		if (windowFlg) {
			debugWindow.SetActive (false);
			windowFlg = false;
		} else {
			debugWindow.SetActive (true);
			windowFlg =true;
		}
	}

	public void BattleDebug (int num) {
		// num indexes both GlobalParam.debugFlg and the label array, so the two must line up.
		if (GlobalParam.debugFlg [num]) {
			GlobalParam.debugFlg [num] = false;
			text [num].text = "OFF";
		} else {
			GlobalParam.debugFlg [num] = true;
			text [num].text = "ON";
		}
	}

	public void AreaPlus (int num) {
		PlayerPrefs.SetInt ("LastClearArea",PlayerPrefs.GetInt ("LastClearArea")+num);
		clearArea.text = "エリア " + PlayerPrefs.GetInt ("LastClearArea") +" : pt " + PlayerPrefs.GetInt ("UnlockPoint");
	}

	public void Level (int num) {
		// Each level added also grants one UnlockPoint, so a negative num removes both.
		PlayerPrefs.SetInt ("PlayerLevel",PlayerPrefs.GetInt ("PlayerLevel")+num);
		PlayerPrefs.SetInt ("UnlockPoint",PlayerPrefs.GetInt ("UnlockPoint")+num);
		LevelText.text = "レベル " + PlayerPrefs.GetInt ("PlayerLevel");
	}

	public void AddGold () {
		// The saved Gem count and the in-memory count both go up by 1000.
		PlayerPrefs.SetInt ("Gem",PlayerPrefs.GetInt ("Gem")+1000);
		GlobalParam.haveGem += 1000;

	}
}
