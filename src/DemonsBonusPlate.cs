/*
 * Fills one upgrade plate for the bonus selected by id. It writes the name, the description with
 * the current effect and the next-level effect, and a level counter. The level is read from
 * PlayerPrefs "DemonPower"+id and the cap from bonusData[id, 2]. The upgrade button is then
 * enabled while the level is below the cap or the cap is -1, and disabled otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemonsBonusPlate : MonoBehaviour 
{
	/// <summary>
	/// Selects the row in bonusName, bonusText and bonusData and the PlayerPrefs key suffix. The
	/// switch below formats only ids 0 to 8.
	/// </summary>
	public int id;
	/// <summary>
	/// Slot 0 holds the name, slot 1 the description, slot 2 becomes "-" at max level, and slot 3
	/// holds the level counter, so at least four entries are needed.
	/// </summary>
	public Text[] text;
	public SettingManerger setting;
	public Button button;

	public void ShowPlate()
	{
		text[0].text = PlayerData.bonusName[id];
		text[1].text = PlayerData.bonusText[id] + "\n\n";
		// GetInt returns 0 for a missing key, so a bonus that was never upgraded shows, for
		// example, "0/10" when the cap is 10.
		text[3].text = PlayerPrefs.GetInt("DemonPower" + id) + "/" + PlayerData.bonusData[id, 2];

		// Ids 0 and 1 show level+1, ids 2 and 5 show level+10, id 4 shows level×5 percent, id 8
		// shows level×10 percent, and id 7 shows the raw level. Ids 3 and 6 are computed by
		// GetState. For example, id 4 at level 2 shows "10%UP → 15%UP".
		switch(id)
		{
			case 0:
				// The next-level value after the arrow is appended only below the cap. With a cap
				// of -1 this test is false, so only the current value is shown.
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower0") + 1) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower0") + 2) + "</color>";
				else
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower0") + 1) + "</color>";
				break;
			case 1:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower1") + 1) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower1") + 2) + "</color>";
				else
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower1") + 1) + "</color>";
				break;
			case 2:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower2") + 10) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower2") + 11) + "</color>";
				else
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower2") + 10) + "</color>";
				break;
			case 3:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>+" + GetState.GetWeaponDemonPowerBunas(PlayerPrefs.GetInt("DemonPower3")) + "</color> → <color=#ffee88>+" + GetState.GetWeaponDemonPowerBunas(PlayerPrefs.GetInt("DemonPower3") + 1) + "</color>";
				else
					text[1].text += "<color=#ffee88>+" + GetState.GetWeaponDemonPowerBunas(PlayerPrefs.GetInt("DemonPower3")) + "</color>";
				break;
			case 4:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower4") * 5)+ "%UP</color> → <color=#ffee88>" + ((PlayerPrefs.GetInt("DemonPower4") + 1) * 5) + "%UP</color>";
				else
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower4") * 5)+ "%UP</color>";
				break;
			case 5:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower5") + 10) + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower5") + 11) + "</color>";
				else
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower5") + 10) + "</color>";
				break;
			case 6:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>+" + GetState.GetMagicDemonPowerBunas(PlayerPrefs.GetInt("DemonPower6")) + "</color> → <color=#ffee88>+" + GetState.GetMagicDemonPowerBunas(PlayerPrefs.GetInt("DemonPower6") + 1) + "</color>";
				else
					text[1].text += "<color=#ffee88>+" + GetState.GetMagicDemonPowerBunas(PlayerPrefs.GetInt("DemonPower6")) + "</color>";
				break;
			case 7:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>" + PlayerPrefs.GetInt("DemonPower7") + "</color> → <color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower7") + 1) + "</color>";
				else
					text[1].text += "<color=#ffee88>" + PlayerPrefs.GetInt("DemonPower7") + "</color>";

				break;
			case 8:
				if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id))
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower8") * 10)+ "%UP</color> → <color=#ffee88>" + ((PlayerPrefs.GetInt("DemonPower8") + 1) * 10) + "%UP</color>";
				else
					text[1].text += "<color=#ffee88>" + (PlayerPrefs.GetInt("DemonPower8") * 10)+ "%UP</color>";

				break;
		}

		// A cap of -1 means the bonus never maxes out, so the button stays enabled.
		if(PlayerData.bonusData[id, 2] > PlayerPrefs.GetInt("DemonPower" + id) || PlayerData.bonusData[id, 2] == -1)
		{
			button.enabled = true;
			button.GetComponent<Image>().color = setting.ButtonColor[0];
		}
		else
		{
			// At the cap the button is turned off, greyed with ButtonColor[1], and its label is
			// replaced.
			button.enabled = false;
			text[2].text = "-";
			button.GetComponent<Image>().color = setting.ButtonColor[1];
			button.GetComponentInChildren<Text>().text = "これ以上\n強化できません";
		}
	}
		
	/// <summary>
	/// Only clears windowOpenFlg[0] and makes no other change.
	/// </summary>
	public void Button()
	{
		GlobalParam.windowOpenFlg[0] = false;
	}
}
