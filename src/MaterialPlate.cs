/*
 * Fills one scroller cell with an owned or newly obtained equipment item, skill or special
 * reinforcement stone, and handles the cell's action and lock buttons. InstancePlate reads
 * GetState.haveSkillDataList or haveMaterialDataList in the "Home" scene and
 * GetState.getMaterialDataList elsewhere. Equipped slots, lock flags and the gem total persist in
 * PlayerPrefs under keys built from slot numbers or dataIndex. windowType picks what Button does:
 * 1 sells for gems, 3 opens the upgrade window, and other values equip or unequip depending on
 * type. InstanceEquipPlate instead renders whatever sits in slot equipPos and sets type to 1, so
 * Button then unequips. ProtectionButton flips a lock flag and re-runs InstancePlate.
 */
using EnhancedUI;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;

public class MaterialPlate : EnhancedScrollerCellView
{
	/// <summary>
	/// Index into whichever GetState list InstancePlate reads; Button, ProtectionButton and
	/// CheckPotection reuse it, so it must still point at the same entry when they run.
	/// </summary>
	public int materialIndex;

	public int listIndex;

	/// <summary>
	/// Equipment slot number used to build the "EquipeSkill_" and "EpuipeMaterial_" keys.
	/// </summary>
	public int equipPos;

	/// <summary>
	/// 1 selects sell mode, 3 selects upgrade mode, and any other value selects equip mode.
	/// </summary>
	public int windowType;

	public Text button;

	public MaterialWindow materialWindow;

	public Image[] iconSprite;

	public GameObject buttonObj;

	public Text[] buttonText;

	public GameObject[] textObj;

	public Text[] MagicText;

	/// <summary>
	/// Slot 0 is the name, 1 the rarity label, 2 to 6 the stats, 7 the ability list, 8 and 9 two
	/// fixed labels, and 10 the item kind.
	/// </summary>
	public Text[] text;

	/// <summary>
	/// Set from outside for Home lists, but InstancePlate overwrites it for non-special entries
	/// outside Home, so later Button and ProtectionButton calls follow the last rendered entry.
	/// </summary>
	public bool skillFlg;

	public SkillWindow skillWindow;

	public GameObject equipeMark;

	public GameObject goldTextObj;

	/// <summary>
	/// Stays 0 (equip on click) unless InstanceEquipPlate sets it to 1 (unequip on click).
	/// </summary>
	private int type;

	public Sprite[] protectioButtonSprite;

	public GameObject itemRockMark;

	/// <summary>
	/// Reset to -1 on each render; GetItemKind and SetParamText index ItemData.ItemDatas with it,
	/// so it must be set before they run.
	/// </summary>
	private int itemID = -1;

	public SettingManerger setting;

	/// <summary>
	/// Collects the entry's values into locals from the source list, then renders one of three
	/// layouts (special stone, skill, item), then rarity styling and the action button. Locals left
	/// at their defaults for a layout are simply not shown.
	/// </summary>
	public void InstancePlate(int _materialIndex, int _listIndex)
	{
		listIndex = _listIndex;
		materialIndex = _materialIndex;
		itemID = -1;
		long atk = 0L;
		long def = 0L;
		long param1 = 0L;
		int param2 = 0;
		int param3 = 0;
		int spId1 = 0;
		int spId2 = 0;
		int spId3 = 0;
		int spEffect1 = 0;
		int spEffect2 = 0;
		int spEffect3 = 0;
		int rarity = -1;
		int level = 0;
		int upgradeCount = 0;
		bool isSpecialItem = false;
		// Home shows owned entries with lock and equipped marks; other scenes show freshly
		// obtained entries from getMaterialDataList.
		if (Application.loadedLevelName == "Home")
		{
			if (skillFlg)
			{
				itemID = GetState.haveSkillDataList[materialIndex].skillID;
				rarity = GetState.haveSkillDataList[materialIndex].rearty;
				param2 = GetState.haveSkillDataList[materialIndex].rechageTime;
				level = GetState.haveSkillDataList[materialIndex].level;
				upgradeCount = GetState.haveSkillDataList[materialIndex].kyoukakaisuu;
				// A stored value of 1 means locked; the lock image gets colour 0 and sprite 0 in
				// that case, otherwise colour 1 and sprite 1.
				if (PlayerPrefs.GetInt("ProtectionSkill" + GetState.haveSkillDataList[materialIndex].dataIndex) == 1)
				{
					itemRockMark.GetComponent<Image>().color = setting.ButtonColor[0];
					itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[0];
				}
				else
				{
					itemRockMark.GetComponent<Image>().color = setting.ButtonColor[1];
					itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[1];
				}
				// Cleared first so a reused cell does not keep an old equipped mark.
				equipeMark.SetActive(false);
				if (windowType == 3)
				{
					bool isEquipped = false;
					// Only slots 1 to 3 are checked for skills.
					for (int i = 1; i < 4; i++)
					{
						if (GetState.haveSkillDataList[materialIndex].dataIndex == PlayerPrefs.GetInt("EquipeSkill_" + i))
						{
							isEquipped = true;
							break;
						}
					}
					if (isEquipped)
					{
						equipeMark.SetActive(true);
					}
				}
			}
			else
			{
				itemID = GetState.haveMaterialDataList[materialIndex].ID;
				atk = GetState.haveMaterialDataList[materialIndex].ATK;
				def = GetState.haveMaterialDataList[materialIndex].DEF;
				param1 = GetState.haveMaterialDataList[materialIndex].param1;
				param2 = GetState.haveMaterialDataList[materialIndex].param2;
				param3 = GetState.haveMaterialDataList[materialIndex].param3;
				spId1 = GetState.haveMaterialDataList[materialIndex].Sp_id1;
				spId2 = GetState.haveMaterialDataList[materialIndex].Sp_id2;
				spId3 = GetState.haveMaterialDataList[materialIndex].Sp_id3;
				spEffect1 = GetState.haveMaterialDataList[materialIndex].Sp_id_kouka1;
				spEffect2 = GetState.haveMaterialDataList[materialIndex].Sp_id_kouka2;
				spEffect3 = GetState.haveMaterialDataList[materialIndex].Sp_id_kouka3;
				rarity = GetState.haveMaterialDataList[materialIndex].rearty;
				level = GetState.haveMaterialDataList[materialIndex].Level;
				upgradeCount = GetState.haveMaterialDataList[materialIndex].kyoukakaisuu;
				if (PlayerPrefs.GetInt("ProtectionItem" + GetState.haveMaterialDataList[materialIndex].dataIndex) == 1)
				{
					itemRockMark.GetComponent<Image>().color = setting.ButtonColor[0];
					itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[0];
				}
				else
				{
					itemRockMark.GetComponent<Image>().color = setting.ButtonColor[1];
					itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[1];
				}
				equipeMark.SetActive(false);
				if (windowType == 3)
				{
					bool isEquippedItem = false;
					// Slot 0 and slot 1 match only their own key; any other equipPos counts as
					// equipped if the item sits in any of slots 2 to 4.
					if (equipPos == 0)
					{
						if (GetState.haveMaterialDataList[materialIndex].dataIndex == PlayerPrefs.GetInt("EpuipeMaterial_0"))
						{
							isEquippedItem = true;
						}
					}
					else if (equipPos == 1)
					{
						if (GetState.haveMaterialDataList[materialIndex].dataIndex == PlayerPrefs.GetInt("EpuipeMaterial_1"))
						{
							isEquippedItem = true;
						}
					}
					else
					{
						for (int j = 2; j < 5; j++)
						{
							if (GetState.haveMaterialDataList[materialIndex].dataIndex == PlayerPrefs.GetInt("EpuipeMaterial_" + j))
							{
								isEquippedItem = true;
								break;
							}
						}
					}
					if (isEquippedItem)
					{
						equipeMark.SetActive(true);
					}
				}
			}
		}
		else
		{
			// Locking applies only to owned entries, so the lock control is hidden outside Home.
			itemRockMark.SetActive(false);
			// ATK of -20000 marks a special stone and -10000 a skill; any other value is a normal
			// item.
			if (GetState.getMaterialDataList[materialIndex].ATK == -20000)
			{
				isSpecialItem = true;
			}
			else if (GetState.getMaterialDataList[materialIndex].ATK == -10000)
			{
				skillFlg = true;
				itemID = GetState.getMaterialDataList[materialIndex].ID;
				rarity = GetState.getMaterialDataList[materialIndex].rearty;
				param2 = GetState.getMaterialDataList[materialIndex].Sp_id_kouka2;
				// For obtained skills, recharge time is read from Sp_id_kouka2 and the displayed
				// level from getNum.
				level = GetState.getMaterialDataList[materialIndex].getNum;
			}
			else
			{
				skillFlg = false;
				itemID = GetState.getMaterialDataList[materialIndex].ID;
				atk = GetState.getMaterialDataList[materialIndex].ATK;
				def = GetState.getMaterialDataList[materialIndex].DEF;
				param1 = GetState.getMaterialDataList[materialIndex].param1;
				param2 = GetState.getMaterialDataList[materialIndex].param2;
				param3 = GetState.getMaterialDataList[materialIndex].param3;
				spId1 = GetState.getMaterialDataList[materialIndex].Sp_id1;
				spId2 = GetState.getMaterialDataList[materialIndex].Sp_id2;
				spId3 = GetState.getMaterialDataList[materialIndex].Sp_id3;
				spEffect1 = GetState.getMaterialDataList[materialIndex].Sp_id_kouka1;
				spEffect2 = GetState.getMaterialDataList[materialIndex].Sp_id_kouka2;
				spEffect3 = GetState.getMaterialDataList[materialIndex].Sp_id_kouka3;
				rarity = GetState.getMaterialDataList[materialIndex].rearty;
				level = GetState.getMaterialDataList[materialIndex].Level;
			}
		}
		if (isSpecialItem)
		{
			textObj[0].SetActive(false);
			textObj[1].SetActive(true);
			if (GlobalParam.langage == 0)
			{
				text[10].text = "特殊";
			}
			else
			{
				text[10].text = "Special";
			}
			// The entry's ID selects both the stone sprite and the case below; IDs 0, 1 and 2 get
			// names and fixed rarities 2, 3 and 4.
			iconSprite[0].sprite = setting.kyoukaItemSprite[GetState.getMaterialDataList[materialIndex].ID];
			switch (GetState.getMaterialDataList[materialIndex].ID)
			{
			case 0:
				if (GlobalParam.langage == 0)
				{
					text[0].text = "強化石の欠片";
					MagicText[0].text = "装備品の強化に使う石\n比較的手に入りやすい";
				}
				else
				{
					text[0].text = "Piece of Reinforced Stone";
					MagicText[0].text = "Stones used to strengthen equipment.\nIt is relatively easy to obtain.";
				}
				rarity = 2;
				break;
			case 1:
				if (GlobalParam.langage == 0)
				{
					text[0].text = "強化石";
					MagicText[0].text = "装備品の強化に使う石\nなかなか手に入らない一品";
				}
				else
				{
					text[0].text = "Reinforced Stone";
					MagicText[0].text = "Stones used to strengthen equipment.\nValuable item which is not readily available.";
				}
				rarity = 3;
				break;
			case 2:
				if (GlobalParam.langage == 0)
				{
					text[0].text = "上質な強化石";
					MagicText[0].text = "装備品の強化に使う石\n非常に希少でほとんど手に入らない";
				}
				else
				{
					text[0].text = "Fine Reinforced Stone";
					MagicText[0].text = "Stones used to strengthen equipment.\nVery rare and hardly available.";
				}
				rarity = 4;
				break;
			}
		}
		else if (skillFlg)
		{
			textObj[0].SetActive(false);
			textObj[1].SetActive(true);
			if (GlobalParam.langage == 0)
			{
				text[0].text = "Lv." + level + " " + PlayerData.SkillNameJp[itemID];
			}
			else
			{
				text[0].text = "Lv." + level + " " + PlayerData.SkillNameEn[itemID];
			}
			// Upgrade count is only known for owned skills, so the "+n" suffix appears only in
			// Home; e.g. level 5 with 2 upgrades reads "Lv.5 Name+2".
			if (Application.loadedLevelName == "Home" && upgradeCount > 0)
			{
				Text nameText = this.text[0];
				nameText.text = nameText.text + "+" + upgradeCount;
			}
			iconSprite[0].sprite = setting.skillAtlas.sprite[itemID];
			MagicText[0].text = AbirtyText.BuildSkillText(materialIndex, null);
			if (GlobalParam.langage == 0)
			{
				// Integer division drops the remainder: param2 of 350 shows "3".
				MagicText[1].text = "<color=#ffee88>" + param2 / 100 + "</color>秒";
			}
			else
			{
				MagicText[1].text = "<color=#ffee88>" + param2 / 100 + "</color>sec.";
			}
			text[10].text = GetItemKind();
		}
		else
		{
			textObj[1].SetActive(false);
			textObj[0].SetActive(true);
			if (GlobalParam.langage == 0)
			{
				text[0].text = "Lv." + level + " " + ItemData.ItemNameJp[itemID];
			}
			else
			{
				text[0].text = "Lv." + level + " " + ItemData.ItemNameEN[itemID];
			}
			// The scene check runs first, so haveMaterialDataList is only indexed in Home, where
			// materialIndex refers to it.
			if (Application.loadedLevelName == "Home" && GetState.haveMaterialDataList[materialIndex].kyoukakaisuu > 0)
			{
				Text nameText = this.text[0];
				nameText.text = nameText.text + "+" + GetState.haveMaterialDataList[materialIndex].kyoukakaisuu;
			}
			iconSprite[0].sprite = materialWindow.setting.MaterialAtlas.sprite[itemID];
			SetParamText(2, atk);
			SetParamText(3, def);
			SetParamText(4, param1);
			SetParamText(5, param2);
			SetParamText(6, param3);
			// The ability list starts empty; each present ability (id not -1) adds a "・" line, the
			// last without a trailing newline, and "None" is used if none were added.
			text[7].text = string.Empty;
			if (spId1 != -1)
			{
				Text effectText = this.text[7];
				effectText.text = effectText.text + "・" + AbirtyText.BuildAbirtyText(spId1, spEffect1, false) + "\n";
			}
			if (spId2 != -1)
			{
				Text effectText = this.text[7];
				effectText.text = effectText.text + "・" + AbirtyText.BuildAbirtyText(spId2, spEffect2, false) + "\n";
			}
			if (spId3 != -1)
			{
				Text effectText = this.text[7];
				effectText.text = effectText.text + "・" + AbirtyText.BuildAbirtyText(spId3, spEffect3, false);
			}
			if (text[7].text == string.Empty)
			{
				if (GlobalParam.langage == 0)
				{
					text[7].text = "なし";
				}
				else
				{
					text[7].text = "None";
				}
			}
			// The parents of these labels are re-shown each time, since the same cell may have
			// shown a skill layout before.
			text[8].transform.parent.gameObject.SetActive(true);
			text[9].transform.parent.gameObject.SetActive(true);
			if (GlobalParam.langage == 0)
			{
				text[8].text = "攻撃範囲";
				text[9].text = "攻撃速度";
			}
			else
			{
				text[8].text = "Attack\nrange";
				text[9].text = "Attack\nspeed";
				// The English labels are set to font size 30, while the Japanese branch leaves the
				// size untouched.
				text[8].fontSize = 30;
				text[9].fontSize = 30;
			}
			text[10].text = GetItemKind();
		}
		// rarity indexes the text and colour tables, so it must hold a valid index here.
		text[1].text = setting.reartyText[rarity];
		text[1].color = setting.reartyColor[rarity];
		iconSprite[1].color = setting.reartyColor[rarity];
		iconSprite[2].color = setting.reartyColor[rarity];
		// Icon frame scale grows 0.2 per rarity step from 0.8 at rarity 0: rarity 3 gives 1.4.
		// Values outside 0 to 5 leave scale 1.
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
		// Button parts are reset to their default look before the window-specific setup below.
		goldTextObj.SetActive(false);
		buttonText[0].gameObject.SetActive(true);
		// The first two Image components under the button are recoloured; their order follows the
		// child hierarchy.
		Image[] buttonImages = buttonObj.GetComponentsInChildren<Image>();
		if (Application.loadedLevelName == "Home")
		{
			buttonImages[0].color = setting.ButtonColor[3];
			buttonImages[1].color = setting.ButtonColor[0];
			buttonObj.GetComponent<Button>().enabled = true;
		}
		if (windowType == 1)
		{
			// In sell mode a locked entry disables the button and shows "Locked"; an unlocked one
			// shows the gem reward from GetState.BuyPoint(rarity) instead of the label.
			if (CheckPotection(skillFlg))
			{
				buttonObj.GetComponent<Button>().enabled = false;
				buttonImages[0].color = setting.ButtonColor[4];
				buttonImages[1].color = setting.ButtonColor[1];
				if (GlobalParam.langage == 0)
				{
					buttonText[0].text = "ロック中";
				}
				else
				{
					buttonText[0].text = "Locked";
				}
			}
			else
			{
				buttonText[1].text = "x" + GetState.BuyPoint(rarity);
				buttonText[0].gameObject.SetActive(false);
				buttonText[1].gameObject.SetActive(true);
				goldTextObj.SetActive(true);
			}
		}
		else if (windowType == 3)
		{
			if (GlobalParam.langage == 0)
			{
				button.GetComponentInChildren<Text>().text = "強化";
			}
			else
			{
				button.GetComponentInChildren<Text>().text = "Upgrade";
			}
		}
		else if (Application.loadedLevelName == "Home")
		{
			if (GlobalParam.langage == 0)
			{
				button.GetComponentInChildren<Text>().text = "装備";
			}
			else
			{
				button.GetComponentInChildren<Text>().text = "Equip";
			}
		}
		else
		{
			// Outside Home there is no action; the equipped mark is reused as a "Sold" label.
			buttonObj.SetActive(false);
			if (GlobalParam.AutoSellFlg)
			{
				bool isSold = false;
				// An entry counts as auto-sold when its rarity is at or below the stored threshold
				// for its kind: threshold 2 and rarity 1 show "Sold". Special stones are never
				// marked.
				if (skillFlg && PlayerPrefs.GetInt("AutoSkillSellRearty") >= rarity && !isSpecialItem)
				{
					isSold = true;
				}
				else if (!skillFlg && PlayerPrefs.GetInt("AutoItemSellRearty") >= rarity && !isSpecialItem)
				{
					isSold = true;
				}
				if (isSold)
				{
					equipeMark.SetActive(true);
					if (GlobalParam.langage == 0)
					{
						equipeMark.GetComponent<Text>().text = "売却済";
					}
					else
					{
						equipeMark.GetComponent<Text>().text = "Sold";
					}
				}
				else
				{
					equipeMark.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Returns the localized kind label. Skills always give Magic; items map column 8 of
	/// ItemData.ItemDatas, values 0 to 9, to a weapon, armour or accessory name. Other values give
	/// an empty string.
	/// </summary>
	private string GetItemKind()
	{
		string kind = string.Empty;
		if (GlobalParam.langage == 0)
		{
			if (skillFlg)
			{
				kind = "魔法";
			}
			else
			{
				switch (ItemData.ItemDatas[itemID, 8])
				{
				case 0:
					kind = "剣";
					break;
				case 1:
					kind = "短剣";
					break;
				case 2:
					kind = "斧";
					break;
				case 3:
					kind = "槍";
					break;
				case 4:
					kind = "鎧";
					break;
				case 5:
					kind = "ローブ";
					break;
				case 6:
					kind = "籠手";
					break;
				case 7:
					kind = "盾";
					break;
				case 8:
					kind = "魔石";
					break;
				case 9:
					kind = "装飾品";
					break;
				}
			}
		}
		else if (skillFlg)
		{
			kind = "Magic";
		}
		else
		{
			switch (ItemData.ItemDatas[itemID, 8])
			{
			case 0:
				kind = "Sword";
				break;
			case 1:
				kind = "Dagger";
				break;
			case 2:
				kind = "Axe";
				break;
			case 3:
				kind = "Spear";
				break;
			case 4:
				kind = "Armor";
				break;
			case 5:
				kind = "Clothes";
				break;
			case 6:
				kind = "Gauntlet";
				break;
			case 7:
				kind = "Shield";
				break;
			case 8:
				kind = "Stone";
				break;
			case 9:
				kind = "Antique";
				break;
			}
		}
		return kind;
	}

	/// <summary>
	/// Writes one stat into text[num]. Zero always shows "-". Slots 5 and 6 get a sign prefix when
	/// column 7 of the item's ItemDatas row is nonzero. Otherwise slot 6 shows 50 minus the value
	/// and slot 5 shows the plain value. Remaining slots use GlobalParam.GEtNum.
	/// </summary>
	private void SetParamText(int num, long kaoukaNum)
	{
		if (kaoukaNum == 0)
		{
			text[num].text = "-";
		}
		else if (num == 6)
		{
			if (ItemData.ItemDatas[itemID, 7] != 0)
			{
				if (kaoukaNum > 0)
				{
					// Positive values get an explicit plus: 5 shows "+5", while -3 shows "-3" in
					// the branch below.
					text[num].text = "+" + Mathf.Floor(kaoukaNum);
				}
				else
				{
					text[num].text = Mathf.Floor(kaoukaNum).ToString();
				}
			}
			else
			{
				// With column 7 zero, slot 6 shows the value subtracted from 50: a value of 20
				// shows "30".
				text[num].text = (50f - Mathf.Floor(kaoukaNum)).ToString();
			}
		}
		else if (num == 5)
		{
			if (ItemData.ItemDatas[itemID, 7] != 0)
			{
				if (kaoukaNum > 0)
				{
					text[num].text = "+" + Mathf.Floor(kaoukaNum);
				}
				else
				{
					text[num].text = Mathf.Floor(kaoukaNum).ToString();
				}
			}
			else
			{
				text[num].text = Mathf.Floor(kaoukaNum).ToString();
			}
		}
		else
		{
			text[num].text = GlobalParam.GEtNum(kaoukaNum);
		}
	}

	/// <summary>
	/// Renders the item or skill stored in slot equipPos, or hides the cell when the slot is empty.
	/// The rarity styling at the end runs even for a hidden cell, with rarity left at 0.
	/// </summary>
	public void InstanceEquipPlate()
	{
		itemRockMark.SetActive(false);
		int rarity = 0;
		// Marks this cell as an equipped slot so Button unequips instead of equipping.
		type = 1;
		if (skillFlg)
		{
			// The HasKey check is needed because GetInt returns 0, not -1, for a key that was
			// never written.
			if (PlayerPrefs.GetInt("EquipeSkill_" + equipPos) == -1 || !PlayerPrefs.HasKey("EquipeSkill_" + equipPos))
			{
				gameObject.SetActive(false);
			}
			else
			{
				gameObject.SetActive(true);
				// Indexes used from this array: 0 skill id, 16 level, 1 upgrade count, 11 recharge
				// time, 14 rarity.
				long[] skillData = GetState.SkillIndexData(PlayerPrefs.GetInt("EquipeSkill_" + equipPos));
				textObj[0].SetActive(false);
				textObj[1].SetActive(true);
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
					Text nameText = this.text[0];
					nameText.text = nameText.text + "+" + skillData[1];
				}
				iconSprite[0].sprite = setting.skillAtlas.sprite[skillData[0]];
				// Unlike InstancePlate, the skill text is built from the fetched slot data rather
				// than null.
				MagicText[0].text = AbirtyText.BuildSkillText(materialIndex, skillData);
				if (GlobalParam.langage == 0)
				{
					// Integer division again: a stored 350 shows "3".
					MagicText[1].text = "<color=#ffee88>" + skillData[11] / 100 + "</color>秒";
				}
				else
				{
					MagicText[1].text = "<color=#ffee88>" + skillData[11] / 100 + "</color>sec.";
				}
				rarity = (int)skillData[14];
				// itemID is not set on this path; GetItemKind does not read it for skills.
				text[10].text = GetItemKind();
			}
		}
		else if (PlayerPrefs.GetInt("EpuipeMaterial_" + equipPos) == -1 || !PlayerPrefs.HasKey("EpuipeMaterial_" + equipPos))
		{
			gameObject.SetActive(false);
		}
		else
		{
			gameObject.SetActive(true);
			// Indexes used from this array: 0 item id, 1 to 5 stats, 6 to 11 three ability
			// id/effect pairs (-1 id means none), 12 rarity, 13 level, 16 upgrade count.
			long[] itemData = GetState.ItemDatas(PlayerPrefs.GetInt("EpuipeMaterial_" + equipPos));
			textObj[1].SetActive(false);
			textObj[0].SetActive(true);
			if (GlobalParam.langage == 0)
			{
				text[0].text = "Lv." + itemData[13] + " " + ItemData.ItemNameJp[itemData[0]];
			}
			else
			{
				text[0].text = "Lv." + itemData[13] + " " + ItemData.ItemNameEN[itemData[0]];
			}
			if (itemData[16] > 0)
			{
				Text nameText = this.text[0];
				nameText.text = nameText.text + "+" + itemData[16];
			}
			rarity = (int)itemData[12];
			// itemID must be set before SetParamText and GetItemKind, since both look up
			// ItemData.ItemDatas with it.
			itemID = (int)itemData[0];
			SetParamText(2, itemData[1]);
			SetParamText(3, itemData[2]);
			SetParamText(4, itemData[3]);
			SetParamText(5, itemData[4]);
			SetParamText(6, itemData[5]);
			text[7].text = string.Empty;
			if (itemData[6] != -1)
			{
				Text effectText = this.text[7];
				effectText.text = effectText.text + "・" + AbirtyText.BuildAbirtyText((int)itemData[6], (int)itemData[7], false) + "\n";
			}
			if (itemData[8] != -1)
			{
				Text effectText = this.text[7];
				effectText.text = effectText.text + "・" + AbirtyText.BuildAbirtyText((int)itemData[8], (int)itemData[9], false) + "\n";
			}
			if (itemData[10] != -1)
			{
				Text effectText = this.text[7];
				effectText.text = effectText.text + "・" + AbirtyText.BuildAbirtyText((int)itemData[10], (int)itemData[11], false);
			}
			if (text[7].text == string.Empty)
			{
				if (GlobalParam.langage == 0)
				{
					text[7].text = "なし";
				}
				else
				{
					text[7].text = "None";
				}
			}
			text[8].transform.parent.gameObject.SetActive(true);
			text[9].transform.parent.gameObject.SetActive(true);
			if (GlobalParam.langage == 0)
			{
				text[8].text = "攻撃範囲";
				text[9].text = "攻撃速度";
			}
			else
			{
				text[8].text = "Attack\nrange";
				text[9].text = "Attack\nspeed";
				text[8].fontSize = 30;
				text[9].fontSize = 30;
			}
			text[10].text = GetItemKind();
			iconSprite[0].sprite = materialWindow.setting.MaterialAtlas.sprite[itemID];
		}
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

	/// <summary>
	/// Runs the cell's action. A skill entry checks windowType 1, then 3, then type 0 and 1; an
	/// item entry checks windowType 1, then 3, and otherwise equips or unequips.
	/// </summary>
	public void Button()
	{
		// Clicks do nothing while window flag 2 is set.
		if (GlobalParam.windowOpenFlg[2])
		{
			return;
		}
		if (skillFlg)
		{
			if (windowType == 1)
			{
				// Selling deletes the saved entry, adds BuyPoint of its rarity to the gem total
				// and saves it under "Gem".
				PlayerPrefs.DeleteKey("SkillData" + GetState.haveSkillDataList[materialIndex].dataIndex);
				GlobalParam.haveGem += GetState.BuyPoint(GetState.haveSkillDataList[materialIndex].rearty);
				PlayerPrefs.SetInt("Gem", GlobalParam.haveGem);
				// The current scroll offset is copied into the window's scrollPos before
				// OpenBuyParkWindow is called.
				skillWindow.scrollPos = skillWindow.scrollerController.m_scroller.GetComponent<ScrollRect>().content.anchoredPosition.y;
				skillWindow.OpenBuyParkWindow();
				skillWindow.setting.soundController.SoundPlay(9);
				return;
			}
			if (windowType == 3)
			{
				setting.homeControoler.epuipeYesNoWindow.ShowKyoukaWindow(GetState.haveSkillDataList[materialIndex].dataIndex, true);
				// The upgrade window keeps a reference to this cell.
				setting.homeControoler.kyoukaWindow.tmpKyoukaMateriakPlate = this;
				return;
			}
			if (type == 0)
			{
				bool canEquip = true;
				// A skill cannot take slot equipPos if another slot already holds a skill with the
				// same skillID; slot -1 values are skipped. Refusal shows alert 1.
				for (int i = 0; i < GetState.GetSkillEpuipeNum(); i++)
				{
					if (i != equipPos && PlayerPrefs.GetInt("EquipeSkill_" + i) != -1)
					{
						long[] equippedSkill = GetState.SkillIndexData(PlayerPrefs.GetInt("EquipeSkill_" + i));
						if (GetState.haveSkillDataList[materialIndex].skillID == equippedSkill[0])
						{
							canEquip = false;
							break;
						}
					}
				}
				if (canEquip)
				{
					PlayerPrefs.SetInt("EquipeSkill_" + equipPos, GetState.haveSkillDataList[materialIndex].dataIndex);
					skillWindow.setting.homeControoler.OpenSkillSetWindow(false);
					skillWindow.setting.homeControoler.skillWindow.CloseSkillWindow(false);
					skillWindow.setting.soundController.SoundPlay(1);
				}
				else
				{
					skillWindow.setting.ararrtControoler.ShowArrart(1);
				}
				return;
			}
			if (type == 1)
			{
				skillWindow.setting.soundController.SoundPlay(1);
				// Unequipping writes -1, the value InstanceEquipPlate treats as an empty slot.
				PlayerPrefs.SetInt("EquipeSkill_" + equipPos, -1);
				skillWindow.setting.homeControoler.OpenSkillSetWindow(false);
				skillWindow.setting.homeControoler.skillWindow.CloseSkillWindow(false);
			}
		}
		else if (windowType == 1)
		{
			PlayerPrefs.DeleteKey("ItemData" + GetState.haveMaterialDataList[materialIndex].dataIndex);
			GlobalParam.haveGem += GetState.BuyPoint(GetState.haveMaterialDataList[materialIndex].rearty);
			PlayerPrefs.SetInt("Gem", GlobalParam.haveGem);
			materialWindow.scrollPos = materialWindow.scrollerController.m_scroller.GetComponent<ScrollRect>().content.anchoredPosition.y;
			materialWindow.OpenBuyParkWindow();
			materialWindow.setting.soundController.SoundPlay(9);
		}
		else if (windowType == 3)
		{
			setting.homeControoler.epuipeYesNoWindow.ShowKyoukaWindow(GetState.haveMaterialDataList[materialIndex].dataIndex, false);
			setting.homeControoler.kyoukaWindow.tmpKyoukaMateriakPlate = this;
		}
		else
		{
			// Equipped-slot cells (type not 0) unequip; GetItemParam(-1, -1) is called after each
			// slot change.
			if (type != 0)
			{
				materialWindow.setting.soundController.SoundPlay(1);
				PlayerPrefs.SetInt("EpuipeMaterial_" + equipPos, -1);
				GetState.GetItemParam(-1, -1);
				materialWindow.setting.homeControoler.OpenWeaponLevelWindow(false);
				materialWindow.setting.homeControoler.weaponLevelUpWindow.materialWindow.CloseMaterialWindow(false);
				return;
			}
			bool canEquipItem = true;
			// Two items of the same kind (column 8 of ItemData.ItemDatas) cannot be equipped in
			// different slots; refusal shows alert 0.
			for (int j = 0; j < GetState.GetMaterialEpuipeNum(); j++)
			{
				if (j != equipPos && PlayerPrefs.GetInt("EpuipeMaterial_" + j) != -1)
				{
					long[] equippedItem = GetState.ItemDatas(PlayerPrefs.GetInt("EpuipeMaterial_" + j));
					if (ItemData.ItemDatas[GetState.haveMaterialDataList[materialIndex].ID, 8] == ItemData.ItemDatas[equippedItem[0], 8])
					{
						canEquipItem = false;
						break;
					}
				}
			}
			if (canEquipItem)
			{
				// An empty target slot is filled at once; an occupied slot hides the list and
				// hands materialIndex and equipPos to the confirm window. A key that was never
				// written reads 0 here and takes the confirm path.
				if (PlayerPrefs.GetInt("EpuipeMaterial_" + equipPos) == -1)
				{
					materialWindow.setting.soundController.SoundPlay(1);
					PlayerPrefs.SetInt("EpuipeMaterial_" + equipPos, GetState.haveMaterialDataList[materialIndex].dataIndex);
					GetState.GetItemParam(-1, -1);
					materialWindow.setting.homeControoler.OpenWeaponLevelWindow(false);
					materialWindow.setting.homeControoler.weaponLevelUpWindow.materialWindow.CloseMaterialWindow(false);
				}
				else
				{
					materialWindow.gameObject.SetActive(false);
					setting.homeControoler.epuipeYesNoWindow.ShowWindow(materialIndex, equipPos);
				}
			}
			else
			{
				materialWindow.setting.ararrtControoler.ShowArrart(0);
			}
		}
	}

	/// <summary>
	/// Flips the lock flag for the entry: deletes the key when it is 1, otherwise writes 1. The
	/// sound plays first.
	/// </summary>
	public void ProtectionButton()
	{
		setting.soundController.SoundPlay(0);
		if (skillFlg)
		{
			if (PlayerPrefs.GetInt("ProtectionSkill" + GetState.haveSkillDataList[materialIndex].dataIndex) == 1)
			{
				PlayerPrefs.DeleteKey("ProtectionSkill" + GetState.haveSkillDataList[materialIndex].dataIndex);
				itemRockMark.GetComponent<Image>().color = setting.ButtonColor[0];
				itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[0];
			}
			else
			{
				PlayerPrefs.SetInt("ProtectionSkill" + GetState.haveSkillDataList[materialIndex].dataIndex, 1);
				itemRockMark.GetComponent<Image>().color = setting.ButtonColor[1];
				itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[1];
			}
		}
		else if (PlayerPrefs.GetInt("ProtectionItem" + GetState.haveMaterialDataList[materialIndex].dataIndex) == 1)
		{
			PlayerPrefs.DeleteKey("ProtectionItem" + GetState.haveMaterialDataList[materialIndex].dataIndex);
			itemRockMark.GetComponent<Image>().color = setting.ButtonColor[0];
			itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[0];
		}
		else
		{
			PlayerPrefs.SetInt("ProtectionItem" + GetState.haveMaterialDataList[materialIndex].dataIndex, 1);
			itemRockMark.GetComponent<Image>().color = setting.ButtonColor[1];
			itemRockMark.GetComponent<Image>().sprite = protectioButtonSprite[1];
		}
		// Re-rendering rebuilds the lock image, button state and labels from the updated
		// PlayerPrefs, replacing the colours set just above.
		InstancePlate(materialIndex, listIndex);
	}

	/// <summary>
	/// Reports whether the entry's lock key holds 1. The parameter hides the field of the same
	/// name, so the caller's value decides which list is read.
	/// </summary>
	private bool CheckPotection(bool skillFlg)
	{
		bool result = false;
		if (skillFlg)
		{
			if (PlayerPrefs.GetInt("ProtectionSkill" + GetState.haveSkillDataList[materialIndex].dataIndex) == 1)
			{
				result = true;
			}
		}
		else if (PlayerPrefs.GetInt("ProtectionItem" + GetState.haveMaterialDataList[materialIndex].dataIndex) == 1)
		{
			result = true;
		}
		return result;
	}
}
