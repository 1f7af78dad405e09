/*
 * Loads and saves the sound volumes and auto-sell rarities in PlayerPrefs, keeping sliders, labels
 * and the sound controller in step. LoadSetting fills the controls from saved values; each change
 * handler saves first, then applies and redraws.
 */
using UnityEngine;
using UnityEngine.UI;

// 設定ウィンドウ（音量と自動売却レアリティ）
public class SettingWindow : MonoBehaviour {

	public SettingManerger setting;

	// 音量 0～100
	public Slider BGMSlider;
	public Slider SESlider;
	public Text BGMVolText;
	public Text SEVolText;

	// 帰還時に自動売却するレアリティ（この値以下、-1はなし）
	public Text autoItemSellText;
	public Text autoSkillSellText;

	public void LoadSetting()
	{
		BGMSlider.value = PlayerPrefs.GetFloat("BGMVol");
		SESlider.value = PlayerPrefs.GetFloat("SEVol");
		// Volumes are stored as floats and shown truncated; PlayerPrefs returns 0 for a missing
		// key, so an unsaved volume shows 0.
		BGMVolText.text = ((int)PlayerPrefs.GetFloat("BGMVol")).ToString();
		SEVolText.text = ((int)PlayerPrefs.GetFloat("SEVol")).ToString();

		ShowRearty(autoItemSellText, PlayerPrefs.GetInt("AutoItemSellRearty"));
		ShowRearty(autoSkillSellText, PlayerPrefs.GetInt("AutoSkillSellRearty"));
	}

	// スライダーの値変更
	public void ChangeBGMVol(float vol)
	{
		PlayerPrefs.SetFloat("BGMVol", vol);
		// AudioSource volume runs 0 to 1, so the slider value is divided by 100; 50 gives 0.5.
		setting.soundController.BGMObj.volume = vol / 100;
		BGMVolText.text = ((int)vol).ToString();
	}

	public void ChangeSEVol(float vol)
	{
		PlayerPrefs.SetFloat("SEVol", vol);
		setting.soundController.audio.volume = vol / 100;
		SEVolText.text = ((int)vol).ToString();
	}

	// ボタンで1段階ずつ（num = 1 か -1）
	public void ChangeAutoItemSellRearty(int num)
	{
		// Clamp keeps the value from -1 to the last rarity index; if reartyText has five names, 4
		// plus 1 stays 4 and -1 minus 1 stays -1.
		int rearty = Mathf.Clamp(PlayerPrefs.GetInt("AutoItemSellRearty") + num, -1, setting.reartyText.Length - 1);
		PlayerPrefs.SetInt("AutoItemSellRearty", rearty);
		setting.soundController.SoundPlay(0);
		ShowRearty(autoItemSellText, rearty);
	}

	public void ChangeAutoSkillSellRearty(int num)
	{
		int rearty = Mathf.Clamp(PlayerPrefs.GetInt("AutoSkillSellRearty") + num, -1, setting.reartyText.Length - 1);
		PlayerPrefs.SetInt("AutoSkillSellRearty", rearty);
		setting.soundController.SoundPlay(0);
		ShowRearty(autoSkillSellText, rearty);
	}

	void ShowRearty(Text label, int rearty)
	{
		// -1 has no rarity name, so it shows a language-dependent off label in ButtonColor[1];
		// other values index reartyText and reartyColor.
		if (rearty == -1)
		{
			if (GlobalParam.langage == 0)
				label.text = "なし";
			else
				label.text = "OFF";
			label.color = setting.ButtonColor[1];
		}
		else
		{
			label.text = setting.reartyText[rearty];
			label.color = setting.reartyColor[rearty];
		}
	}
}
