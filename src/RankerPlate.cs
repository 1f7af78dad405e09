/*
 * At Start, sets up one ranker entry from rankerNum: the icon, the localized name and text, a
 * one-based rank label, and a button state taken from the saved NowRank.
 */
using UnityEngine;

public class RankerPlate : MonoBehaviour {

    public int rankerNum;

    public Atlas rankerAtlas;
    public UnityEngine.UI.Image icon;

    public UnityEngine.UI.Text[] text;

    public SettingManerger setting;

    public UnityEngine.UI.Button button;

    public Color[] color;

    public GameObject destroyMark;

	// Use this for initialization
	void Start () {

        icon.sprite = rankerAtlas.sprite[rankerNum];

        if (GlobalParam.langage == 0)
        {
            text[0].text = EnemyData.RankerName[rankerNum];
            text[1].text = EnemyData.RankerText[rankerNum];
        }
        else
        {
            text[0].text = EnemyData.RankerNameEN[rankerNum];
            text[1].text = EnemyData.RankerTextEN[rankerNum];
        }

        text[2].text = (rankerNum + 1).ToString();

        UnityEngine.UI.Image[] buttonImage = button.GetComponentsInChildren<UnityEngine.UI.Image>();

        // The default state is a disabled button in dimmed colours.
        button.enabled = false;
        button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[1];
        buttonImage[0].color = setting.ButtonColor[4];
        buttonImage[1].color = setting.ButtonColor[1];

        destroyMark.SetActive(false);

        // With NowRank 5, only rankerNum 4 gets an enabled button. rankerNum 5 and above lose the
        // button, take color[1] and show destroyMark, and lower numbers keep the disabled default.
        if (PlayerPrefs.GetInt("NowRank") - 1 == rankerNum)
        {
            button.enabled = true;
            button.GetComponentInChildren<UnityEngine.UI.Text>().color = setting.ButtonColor[0];
            buttonImage[0].color = setting.ButtonColor[3];
            buttonImage[1].color = setting.ButtonColor[0];
        }else if(PlayerPrefs.GetInt("NowRank") <= rankerNum){
            button.gameObject.SetActive(false);
            icon.color = color[1];
            destroyMark.SetActive(true);
        }
	}

    /// <summary>
    /// Requires LastClearArea of at least 4, otherwise alert 18 is shown. The rankers window is
    /// hidden before dialog 8 opens with this ranker and GlobalParam.unitID.
    /// </summary>
    public void Button()
    {
        if (!GlobalParam.windowOpenFlg[2])
        {
            if (PlayerPrefs.GetInt("LastClearArea") >= 4)
            {
                GlobalParam.windowOpenFlg[2] = true;
                setting.homeControoler.rankerWindow.gameObject.SetActive(false);
                setting.yesNoButtonControoler.ShowYesNoWindow(8, rankerNum, GlobalParam.unitID);
            }
            else
            {
                setting.ararrtControoler.ShowArrart(18);
            }

        }
    }

}
