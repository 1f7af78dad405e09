using UnityEngine;
using UnityEngine.UI;

// 装備中スキル1枠の表示
public class SkillPlate : MonoBehaviour {

	public int parkEquipPos;

	public SettingManerger setting;

	// 0 名前 1 レアリティ
	public Text[] text;

	// 0 アイコン 1,2 レア枠
	public Image[] iconSprite;

	// 0 説明 1 リキャスト
	public Text[] MagicText;

	public void InstanceEquipPlate()
	{
		long[] skillData = GetState.SkillIndexData(PlayerPrefs.GetInt("EquipeSkill_" + parkEquipPos));

		if (GlobalParam.langage == 0)
		{
			text[0].text = "Lv." + skillData[16] + " " + PlayerData.SkillNameJp[skillData[0]];
		}
		else
		{
			text[0].text = "Lv." + skillData[16] + " " + PlayerData.SkillNameEn[skillData[0]];
		}
		if (skillData[1] > 0)
		{
			text[0].text += "+" + skillData[1];
		}

		iconSprite[0].sprite = setting.skillAtlas.sprite[skillData[0]];
		MagicText[0].text = AbirtyText.BuildSkillText(-1, skillData);
		if (GlobalParam.langage == 0)
		{
			MagicText[1].text = "<color=#ffee88>" + skillData[11] / 100 + "</color>秒";
		}
		else
		{
			MagicText[1].text = "<color=#ffee88>" + skillData[11] / 100 + "</color>sec.";
		}

		// レア度で枠の大きさと色
		int rarity = (int)skillData[14];
		Vector3 localScale = new Vector3(1f, 1f, 1f);
		switch (rarity)
		{
		case 0:
			localScale *= 0.8f;
			break;
		case 1:
			localScale *= 1f;
			break;
		case 2:
			localScale *= 1.2f;
			break;
		case 3:
			localScale *= 1.4f;
			break;
		case 4:
			localScale *= 1.6f;
			break;
		case 5:
			localScale *= 1.8f;
			break;
		}
		iconSprite[1].transform.localScale = localScale;
		text[1].text = setting.reartyText[rarity];
		text[1].color = setting.reartyColor[rarity];
		iconSprite[1].color = setting.reartyColor[rarity];
		iconSprite[2].color = setting.reartyColor[rarity];
	}
}
