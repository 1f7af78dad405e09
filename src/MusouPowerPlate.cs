/*
 * Fills one row of the upgrade list for the power ID, whose level is stored under "MusouPower"
 * plus the ID. ShowPlate computes the cost of the next level and sets the name, the description,
 * and the current and next values. The button is enabled only when the level is below
 * MusouPowerData[ID,2] and BattlePoints cover the cost. ByuButton opens a confirmation dialog with
 * that cost and saves the list's scroll offset on the owning window.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class MusouPowerPlate : EnhancedScrollerCellView {

    private int ID;

    /// <summary>
    /// ByuButton compares points against the value from the most recent ShowPlate call.
    /// </summary>
    private int salePoint;

    public SettingManerger setting;

    public GameObject musouPowerTextObj;

    public UnityEngine.UI.Button button;

    public UnityEngine.UI.Text[] text;

    public UnityEngine.UI.Image iconSprite;

    public void ShowPlate(int id)
    {

        ID = id;

        // The cost depends on the current level, so a level change needs ShowPlate to run again.
        salePoint = GetState.GetNeedMusouPowerPoints(ID ,PlayerPrefs.GetInt("MusouPower" + ID));
       

        iconSprite.sprite = setting.homeControoler.musouWindow.iconSprite[ID];

        if (GlobalParam.langage == 0)
        {
            text[0].text = GameData.MusouPowerNameJP[ID];
            text[1].text = GameData.MusouPowerTextJP[ID];

            
            // The maximum check comes first, so a maxed power shows MAX even when points are
            // short.
            if (PlayerPrefs.GetInt("MusouPower" + ID) >= GameData.MusouPowerData[ID,2])
            {
                button.enabled = false;
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = "MAX";
                button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[1];
            }
            else if (PlayerPrefs.GetInt("BattlePoints") < salePoint)
            {
                button.enabled = false;
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = "ポイント\n不足";
                button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[1];
            }
            else
            {
                button.enabled = true;
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = "強化";
                button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[0];
            }
        }
        else
        {
            text[0].text = GameData.MusouPowerNameEN[ID];
            text[1].text = GameData.MusouPowerTextEN[ID];


            if (PlayerPrefs.GetInt("MusouPower" + ID) >= GameData.MusouPowerData[ID, 2])
            {
                button.enabled = false;
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = "MAX";
                button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[1];
            }
            else if (PlayerPrefs.GetInt("BattlePoints") < salePoint)
            {
                button.enabled = false;
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = "Not\nenough\npoints";
                button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[1];
            }
            else
            {
                button.enabled = true;
                button.GetComponentInChildren<UnityEngine.UI.Text>().text = "Upgrade";
                button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[0];
            }
        }

        // Level 0 shows the bare name; level 3, for example, appends " Lv.3".
        if (PlayerPrefs.GetInt("MusouPower" + ID) != 0)
            text[0].text += " Lv." + PlayerPrefs.GetInt("MusouPower" + ID);

        // ID 1 shows its values with a minus sign and every other ID with a plus. text[2] is the
        // current level's value and text[3] the next level's.
        if (ID == 1)
        {
            text[2].text = "-" + GetState.GetMusouPowerNum(ID, PlayerPrefs.GetInt("MusouPower" + ID)) + "%";
            text[3].text = "-" + GetState.GetMusouPowerNum(ID, (PlayerPrefs.GetInt("MusouPower" + ID) + 1)) + "%";
        }
        else
        {
            text[2].text = "+" + GetState.GetMusouPowerNum(ID, PlayerPrefs.GetInt("MusouPower" + ID)) + "%";
            text[3].text = "+" + GetState.GetMusouPowerNum(ID, (PlayerPrefs.GetInt("MusouPower" + ID) +1)) + "%";
        }
        
        text[4].text =  salePoint.ToString();

        // At the maximum, the next-value text becomes a dash and musouPowerTextObj is hidden.
        if (PlayerPrefs.GetInt("MusouPower" + ID) >= GameData.MusouPowerData[ID, 2])
        {
            musouPowerTextObj.SetActive(false);
            text[3].text = "-";
        }
        else
            musouPowerTextObj.SetActive(true);
    

    }

    /// <summary>
    /// Points are checked again at the press; if they are short, only sound 2 plays. The dialog
    /// receives code 10, the ID and the cost.
    /// </summary>
    public void ByuButton()
    {
        if (!GlobalParam.windowOpenFlg[1])
        {


            if (PlayerPrefs.GetInt("BattlePoints") >= salePoint)
            {
                GlobalParam.windowOpenFlg[1] = true;
                setting.yesNoButtonControoler.ShowYesNoWindow(10, ID, salePoint);
                setting.soundController.SoundPlay(0);
                // Stores the content's vertical position in scroolPos, which
                // MusouPowerWindow.ShowPlate assigns back after a reload.
                setting.homeControoler.musouWindow.scroolPos = setting.homeControoler.musouWindow.m_scroller.GetComponent<UnityEngine.UI.ScrollRect>().content.anchoredPosition.y;
                

            }
            else
            {
                setting.soundController.SoundPlay(2);
            }

        }
    }
}
