/*
 * Draws a skill for the gold treasure box, saves it at the given index through
 * GetState.SetSkillData and shows it in the result window.
 */
using UnityEngine;
using UnityEngine.UI;

// 金の宝箱（スキルガチャ）
public class SkillGatyaWindow : MonoBehaviour {

	public SettingManerger setting;

	// 結果表示
	public GameObject window;
	public Image icon;
	public Text nameText;
	public Text reartyText;
	public Text skillText;

	public void StartGetPark(int skillDataIndex)
	{
		// 到達フロアで出るスキルを重みで抽選
		int row = DropMaterial.GetSkillID(PlayerPrefs.GetInt("LastClearArea"));

		// 初期スキルと同じ作り方（レア度0 レベル1）
		long[] skillData = new long[17];
		// Slot 0 takes the skill ID from column 1 of the drawn row; the icon and name below are
		// looked up by it.
		skillData[0] = PlayerData.SkillDatas[row, 1];
		skillData[1] = 0;
		for (int i = 2; i < 14; i++)
		{
			skillData[i] = PlayerData.SkillDatas[row, i];
		}
		skillData[14] = 0;
		skillData[15] = 0;
		skillData[16] = 1;

		GetState.SetSkillData(skillData, skillDataIndex);

		// 結果表示
		window.SetActive(true);
		icon.sprite = setting.skillAtlas.sprite[skillData[0]];
		if (GlobalParam.langage == 0)
			nameText.text = "Lv." + skillData[16] + " " + PlayerData.SkillNameJp[skillData[0]];
		else
			nameText.text = "Lv." + skillData[16] + " " + PlayerData.SkillNameEn[skillData[0]];
		reartyText.text = setting.reartyText[skillData[14]];
		reartyText.color = setting.reartyColor[skillData[14]];
		skillText.text = AbirtyText.BuildSkillText(-1, skillData);
	}
}
