/*
 * Fills a unit's detail window with its name, level, experience, combat stats, favored weapon,
 * unique skill, equipped materials and equipped skills, all read from PlayerPrefs and static game
 * tables. ShowMaterialWindow is the full refresh: it writes the stat texts, then calls
 * ShowUniqSkill for skill slot 0 and ShowSkills for the other skill slots. Each slot shows either
 * the item's icon, rarity colour, rarity-scaled shine and name, or a placeholder reading "not
 * equipped". The button handlers hide this window and open the material, skill or ability window.
 * They share GlobalParam.windowOpenFlg[1], which ShowUnitAbirty sets, and which blocks closing and
 * slot changes while it is true.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class WeaponLevelUpWindow : MonoBehaviour 
{
    public SettingManerger setting;

    /// <summary>
    /// Per-slot arrays (sprites, shines, buttons, rarity and name texts) are indexed by the same
    /// material slot number, so they must be the same length in the inspector.
    /// </summary>
    public Image[] materialSprite;

    public Image[] materialShaineSprite;

    public GameObject[] materilaButton;

    public Sprite materialAddSprite;

    public Text materialKoukaText;

    public MaterialWindow materialWindow;

    public GameObject levelUpNumObj;

    public Text[] reartyText;

    int needSoul;

    int needMagicSoul;

    public GameObject canvas;

    public Text[] materialNameText;

    public Image icon;

    public Text[] paramText;

    public Sprite[] unitSprite;

    /// <summary>
    /// Start positions for the floating level-up number, indexed by the type passed to
    /// StartLevelUpEff.
    /// </summary>
    public Vector3[] levelUpObjPos;

    public Image[] skillSprite;

    public Image[] skillShaineSprite;

    public GameObject[] skillButton;

    public Text[] skillReartyText;

    public Text[] skillNameText;

    public SkillWindow skillWindow;

    public UnitAbrityWindow unitAbrityWindow;

    /// <summary>
    /// Index 0 holds the unique skill name, 1 its description and 2 its recast time.
    /// </summary>
    public Text[] UniqSkillText;

    public Image uniqSkillSprite;

    /// <summary>
    /// Only activates the window; unlike ShowMaterialWindow it does not refresh any displayed
    /// values.
    /// </summary>
    public void ShowWindow()
    {
        this.gameObject.SetActive(true);

    }

    public void ShowMaterialWindow()
    {
        this.gameObject.SetActive(true);

        icon.sprite = unitSprite[GlobalParam.unitID];

        // Stat multiplier for the player's current level, shared by the ATK, DEF and HP lines
        // below.
        int keisuu = GetState.GetLevelKeisuu(PlayerPrefs.GetInt("PlayerLevel"));

        if(GlobalParam.langage == 0)
        {
            paramText[0].text = PlayerData.UnitNameJP[GlobalParam.unitID];
        }else
        {
            paramText[0].text = PlayerData.UnitNameEN[GlobalParam.unitID];
        }

        // Shown as the stored level plus one, so a stored 0 displays as 1.
        paramText[1].text = (PlayerPrefs.GetInt("PlayerLevel") + 1).ToString();

        // Current experience is stored as a string because PlayerPrefs has no 64-bit integer type;
        // Convert.ToInt64 throws if the stored text is not numeric.
        paramText[2].text = GlobalParam.GEtNum(Convert.ToInt64(PlayerPrefs.GetString("NowEXP"))) + " / " + GlobalParam.GEtNum(GetState.GetNextEXP(PlayerPrefs.GetInt("PlayerLevel")));

        paramText[3].text = GetLikeWeapon();

        paramText[4].text = GlobalParam.GEtNum(GetState.GetATK(keisuu, 0));

        paramText[5].text = GlobalParam.GEtNum(GetState.GetDEF(keisuu, 0));

        paramText[6].text = GlobalParam.GEtNum(GetState.GetHP(keisuu, 0));

        // Range is scaled by 100 and floored, so 1.5 displays as 150.
        paramText[7].text = ((int)Mathf.Floor(GlobalParam.attackRage * 100)).ToString();

        // Attack speed is inverted against 50, so a value of 0.25 gives 50 - 25 = 25; a larger raw
        // value shows a smaller number.
        paramText[8].text = (50 - (int)(GlobalParam.attackSpeed * 100)).ToString();

        ShowUniqSkill();

        /*装備している素材を表示*/
        for (int i = 0; i < GetState.GetMaterialEpuipeNum(); i++ )
        {
            materilaButton[i].SetActive(true);

            // A stored -1 marks an empty material slot.
            if (PlayerPrefs.GetInt("EpuipeMaterial_" + i) != -1)
            {

                // Item record fields used here: 0 is the sprite/name index, 12 the rarity, 13 the
                // level and 16 the plus value.
                long[] data = GetState.ItemDatas(PlayerPrefs.GetInt("EpuipeMaterial_" + i));

                materialShaineSprite[i].enabled = true;

                Vector3 shaineScale = new Vector3(1, 1, 1);

                //アイテムレアリティ別にシャインエフェクトサイズ変更
                switch (data[12])
                {
                    case 0:
                        shaineScale *= 0.8f;
                        break;
                    case 1:
                        shaineScale *= 1.0f;
                        break;
                    case 2:
                        shaineScale *= 1.2f;
                        break;
                    case 3:
                        shaineScale *= 1.4f;
                        break;
                    case 4:
                        shaineScale *= 1.6f;
                        break;
                    case 5:
                        shaineScale *= 1.8f;
                        break;

                }
                
                reartyText[i].gameObject.SetActive(true);

                materialSprite[i].sprite = setting.MaterialAtlas.sprite[data[0]];

                materialShaineSprite[i].color = materialWindow.setting.reartyColor[(int)data[12]];

                materialShaineSprite[i].transform.localScale = shaineScale;

                /*レアリティ*/
                reartyText[i].text = setting.reartyText[data[12]];

                reartyText[i].color = setting.reartyColor[(int)data[12]];

                /*アイテム名*/
                if (GlobalParam.langage == 0)
                {
                    materialNameText[i].text = "Lv." + data[13] + "\n" + ItemData.ItemNameJp[(int)data[0]];
                }
                else
                {
                    materialNameText[i].text = "Lv." + data[13] + "\n" + ItemData.ItemNameEN[(int)data[0]];

                }

                materialNameText[i].color = materialWindow.setting.reartyColor[(int)data[12]];

                // The plus suffix is appended only when positive, e.g. level 5 with plus 2 ends as
                // "Lv.5" on one line and the name followed by "+2" on the next.
                if (data[16] > 0)
                {

                    materialNameText[i].text += "+" + data[16];
                }
            }
            else
            {
                // Empty slot: shows the add icon, hides the shine and rarity label.
                materialSprite[i].sprite = materialAddSprite;

                materialShaineSprite[i].enabled = false;

                reartyText[i].gameObject.SetActive(false);

                if (GlobalParam.langage == 0)
                {
                    materialNameText[i].text = "未装備";
                }
                else
                {
                    materialNameText[i].text = "Not equipped";
                }
            }

        }
        /* スキル情報を表示*/
        ShowSkills();
      

    }

    /*得意武器の取得*/
    string GetLikeWeapon()
    {

        string likeWeapon = string.Empty;

        if (GlobalParam.langage == 0)
        {

            switch (PlayerData.UnitDatas[GlobalParam.unitID, 6])
            {

                case -1:
                    likeWeapon = "なし";
                    break;
                case 0:
                    likeWeapon = "剣";
                    break;
                case 1:
                    likeWeapon = "短剣";
                    break;
                case 2:
                    likeWeapon = "斧";
                    break;
                case 3:
                    likeWeapon = "槍";
                    break;
                // Casting the enum lets the element value that means any weapon share this switch
                // with the plain weapon numbers.
                case (int)Global.ELEMENT.MUGEN:
                    likeWeapon = "全て";
                    break;
            }
        }
        else
        {

            switch (PlayerData.UnitDatas[GlobalParam.unitID, 6])
            {

                case -1:
                    likeWeapon = "None";
                    break;
                case 0:
                    likeWeapon = "Sword";
                    break;
                case 1:
                    likeWeapon = "Dagger";
                    break;
                case 2:
                    likeWeapon = "Axe";
                    break;
                case 3:
                    likeWeapon = "Spear";
                    break;
                case (int)Global.ELEMENT.MUGEN:
                    likeWeapon = "All Weapon";
                    break;
            }

        }


        return likeWeapon;
    }


    /*レベルアップ時の数字演出*/
    void StartLevelUpEff(int type)
    {
        setting.soundController.SoundPlay(7);

        GameObject numObj = Instantiate(levelUpNumObj);

        numObj.transform.parent = canvas.transform;

        // Set after reparenting so the position is taken relative to the canvas.
        numObj.transform.localPosition = levelUpObjPos[type];

        Vector2 velocity = new Vector2(0, 100);

        numObj.GetComponent<Rigidbody2D>().velocity = velocity;

        Destroy(numObj, 2f);
    }

    public void CloseWindow()
    {
        // Ignored while the ability window flag is set.
        if (!GlobalParam.windowOpenFlg[1])
        {
            this.gameObject.SetActive(false);

        }
    }

    /*素材交換ボタンを押した時*/
    public void MaterialChangeButton(int num)
    {
        // Hides this window before opening the material window for slot num; nothing happens while
        // the ability window flag is set.
        if (!GlobalParam.windowOpenFlg[1])
        {
            this.gameObject.SetActive(false);

            setting.soundController.SoundPlay(0);

            materialWindow.OpenWindow(num, 0);
        }
    }

    /*スキル表示*/
    void ShowSkills()
    {


        for (int i = 1; i < skillButton.Length; i++)
        {
            // Only the first GetSkillEpuipeNum slots are usable; later buttons are hidden.
            if (i < GetState.GetSkillEpuipeNum())
            {
                skillButton[i].gameObject.SetActive(true);

                // Requires the key to exist as well, because GetInt returns 0 for a missing key
                // and 0 would otherwise look like a real skill.
                if (PlayerPrefs.GetInt("EquipeSkill_" + i) != -1 && PlayerPrefs.HasKey("EquipeSkill_" + i))
                {

                    // Skill record fields used here: 0 is the sprite/name index, 1 the plus value,
                    // 14 the rarity and 16 the level.
                    long[] data = GetState.SkillIndexData(PlayerPrefs.GetInt("EquipeSkill_" + i));

                    Vector3 shaineScale = new Vector3(1, 1, 1);

                    //アイテムレアリティ別にシャインエフェクトサイズ変更
                    switch (data[14])
                    {
                        case 0:
                            shaineScale *= 0.8f;
                            break;
                        case 1:
                            shaineScale *= 1.0f;
                            break;
                        case 2:
                            shaineScale *= 1.25f;
                            break;
                        case 3:
                            shaineScale *= 1.5f;
                            break;
                        case 4:
                            shaineScale *= 1.8f;
                            break;

                    }

                    skillShaineSprite[i].transform.localScale = shaineScale;


                    skillReartyText[i].gameObject.SetActive(true);

                    skillShaineSprite[i].enabled = true;

                    skillSprite[i].sprite = setting.skillAtlas.sprite[data[0]];

                    skillShaineSprite[i].color = setting.reartyColor[(int)data[14]];

                    skillReartyText[i].text = setting.reartyText[data[14]];

                    skillReartyText[i].color = setting.reartyColor[(int)data[14]];

                    if (GlobalParam.langage == 0)
                    {

                        skillNameText[i].text = "Lv." + data[16] + " " + PlayerData.SkillNameJp[data[0]];

                    }
                    else
                    {

                        skillNameText[i].text = "Lv." + data[16] + " " + PlayerData.SkillNameEn[data[0]];

                    }

                    if (data[1] > 0)
                    {
                        skillNameText[i].text += "+" + data[1];
                    }

                    skillNameText[i].color = setting.reartyColor[data[14]];

                }
                else
                {

                    skillSprite[i].sprite = materialAddSprite;

                    skillShaineSprite[i].enabled = false;

                    skillReartyText[i].gameObject.SetActive(false);

                    if (GlobalParam.langage == 0)
                    {
                        skillNameText[i].text = "未装備";
                    }
                    else
                    {
                        skillNameText[i].text = "Not equipped";
                    }
                }


            }else
            {
                skillButton[i].gameObject.SetActive(false);

            }
        }
    }
    /*スキル変更ボタンが押されたら*/
    public void SetSkillButton(int buttonNum)
    {
        // Same gate as the other buttons; this window hides, then the skill window opens for the
        // pressed slot.
        if (!GlobalParam.windowOpenFlg[1])
        {
            this.gameObject.SetActive(false);


            skillWindow.OpenWindow(buttonNum, 0);

            setting.soundController.SoundPlay(0);
        }
    }

    /*ユニットの固有能力状態表示*/
    public void ShowUnitAbirty()
    {
        setting.soundController.SoundPlay(0);

        // Setting this flag blocks CloseWindow, MaterialChangeButton and SetSkillButton until it
        // is cleared again.
        GlobalParam.windowOpenFlg[1] = true;

        // Resets the ability window's scroll position to the top before it opens.
        setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.scroolPos = 0;

        unitAbrityWindow.OpenWindow(GlobalParam.unitID);
    }

    /*武器のユニーク効果表示*/
    void ShowUniqSkill()
    {

        long[] UniqSkillData = GetState.SkillIndexData(PlayerPrefs.GetInt("EquipeSkill_0"));

        if (GlobalParam.langage == 0)
        {
            UniqSkillText[0].text = PlayerData.SkillNameJp[UniqSkillData[0]];
            // Recast is stored in hundredths of a second and divided as a long, so 250 displays as
            // 2 seconds.
            UniqSkillText[2].text = "リキャストタイム: " + UniqSkillData[11] / 100 + "秒";
        }
        else
        {
            UniqSkillText[0].text = PlayerData.SkillNameEn[UniqSkillData[0]];
            UniqSkillText[2].text = "Recast time: " + UniqSkillData[11] / 100 + " sec.";

        }

        uniqSkillSprite.sprite = setting.skillAtlas.sprite[UniqSkillData[0]];


        // Passes -1 as the first argument along with the full skill record to build the
        // description text.
        UniqSkillText[1].text = AbirtyText.BuildSkillText(-1, UniqSkillData);
    }
}
