/*
 * Fills one EnhancedScroller row for a battle ID from GameData and colours it by progress saved in
 * PlayerPrefs. Entries at or below "NowExbisonID" show as cleared, the next one is the only
 * enabled entry, and later ones are locked. Button opens a yes/no window for this row, or alert 26
 * while "LastClearArea" is below 99.
 */
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
public class ExivisonPlate : EnhancedScrollerCellView {
    int ID;
    public Text[] text;
    public Button button;
    public SettingManerger setting;
    public GameObject clearMark;
    public Color battlePointColor;
    public void ShowPlate(int id) {
        ID = id;
        // langage 0 selects the JP title and label, any other value the EN ones; both show column
        // 13 of the row.
        if (GlobalParam.langage ==0) {
            text[0].text = GameData.ExivisonTitleJP[ID];
            text[1].text = "報酬無双パワー: "+ GameData.ExivisonBattleData[ID,13]; 
        }
        else {
            text[0].text = GameData.ExivisonTitleEN[ID];
            text[1].text = "Battle point of reward: "+ GameData.ExivisonBattleData[ID, 13]; 
        }
        
        // images[0] and [1] are the first two Images found under the button, in hierarchy order.
        Image[] images = button.GetComponentsInChildren<Image>();
        // Reset each time because scroller cells are reused and a cleared plate hides these.
        clearMark.SetActive(false);
        text[1].gameObject.SetActive(true);
        if (PlayerPrefs.HasKey("NowExbisonID")) {
            if (PlayerPrefs.GetInt("NowExbisonID") >= ID) {
                button.enabled = false;
                text[0].color = setting.ButtonColor[1];
                text[1].gameObject.SetActive(false);
                images[0].color = setting.ButtonColor[4];
                images[1].color = setting.ButtonColor[1];
                clearMark.SetActive(true);
            }
            else if (PlayerPrefs.GetInt("NowExbisonID") + 1 == ID) {
                button.enabled = true;
                text[0].color = setting.ButtonColor[0];
                text[1].color = battlePointColor;
                images[0].color = setting.ButtonColor[3];
                images[1].color = setting.ButtonColor[0];
            }
            else {
                button.enabled = false;
                text[0].color = setting.ButtonColor[1];
                text[1].color = setting.ButtonColor[1];
                images[0].color = setting.ButtonColor[4];
                images[1].color = setting.ButtonColor[1];
            }
        }
        else if (PlayerPrefs.GetInt("NowExbisonID") == ID) {
            button.enabled = true;
            text[0].color = setting.ButtonColor[0];
            text[1].color = battlePointColor;
            images[0].color = setting.ButtonColor[3];
            images[1].color = setting.ButtonColor[0];
        }
        else {
            button.enabled = false;
            text[0].color = setting.ButtonColor[1];
            text[1].color = setting.ButtonColor[1];
            images[0].color = setting.ButtonColor[4];
            images[1].color = setting.ButtonColor[1];
        }

    }
    public void Button() {
        if (PlayerPrefs.GetInt("LastClearArea") < 99) {
            setting.ararrtControoler.ShowArrart(26);
        }
        else {
            setting.soundController.SoundPlay(0);
            // Passes this plate's ID with window 11.
            setting.yesNoButtonControoler.ShowYesNoWindow(11, ID,0);
        }
    }
}
