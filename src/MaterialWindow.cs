/*
 * Drives a scrolling material list whose behaviour depends on the integer type and an equip
 * position. OpenWindow stores both and calls GetListData to load and sort
 * GetState.haveMaterialDataList. It then hands the position, this window and the type to
 * ScrollerController, which builds the plates. The sort order lives in the PlayerPrefs key
 * "sortNum", so SortButton only advances that key and reopens the window. DoItemUpGread raises an
 * item's or skill's grade and spends one KyoukaItem from PlayerPrefs. It uses timed Invoke calls
 * to play effects while the strengthening window is hidden.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;
using System; 

public class MaterialWindow : MonoBehaviour {

    public ScrollerController scrollerController;

	public SettingManerger setting;

    public MaterialPlate equipMaterialPlate;


    /// <summary>
    /// 開いたウィンドウの種類
    /// type == 0 装備中素材
    /// type == 1 素材売却
    /// type == 2 スキルセットメニュー
    /// type == 3 強化メニュー
    /// type == 4 スキル上昇素材
    /// </summary>
    public int type;

    /// <summary>
    /// Copy of parkEquipPos taken on each OpenWindow; SortButton, OpenBuyParkWindow and
    /// WindowModeChangeButton reopen the window with this value.
    /// </summary>
    private int tmpParkEquipPos;
    private int parkEquipPos;

    /// <summary>
    /// ScrollerController assigns this offset back after every reload; SellWindowChangeTabButton
    /// resets it to 0.
    /// </summary>
    public float scrollPos;

    public UnityEngine.UI.Text sortText;

    public UnityEngine.UI.Text parkChangeButtonLabel;

    /// <summary>
    /// On game clear outside Home, true shows the clear object and false returns home.
    /// </summary>
    public bool CheckitemFlg;


    // 強化のひ
    public MaterialPlate tmpKyoukaMateriakPlate;

    public GameObject kyoukaEffObj;
    public GameObject KyoukaEffObjPos;

    public UnityEngine.UI.Image[] tab;
    public UnityEngine.UI.Text[] tabText;

    public UnityEngine.UI.Button[] tabButton;
    /// <summary>
    /// Last tab chosen by either tab handler; CallAllSellWindow passes it to the yes/no dialog.
    /// </summary>
    private int tabNum;

    public SkillWindow skillWindow;
    public GameObject[] sortButton;

    public UnityEngine.UI.Text[] kyoukaItemNum;
    public TweenScale[] kyoukaItemObj;

    /// <summary>
    /// The object is activated and the list loaded and sorted before the scroller reloads, so the
    /// cells read the already sorted list. Only type 0 also fills equipMaterialPlate for the given
    /// position.
    /// </summary>
    public void OpenWindow(int _parkEquipPos, int _type)
    {
        gameObject.SetActive(true);

        parkEquipPos = _parkEquipPos;
        type = _type;
        GetListData();
        tmpParkEquipPos = parkEquipPos;
		if (type == 0){
		   equipMaterialPlate.equipPos = parkEquipPos;
		   equipMaterialPlate.InstanceEquipPlate();
		}
        scrollerController.ShowMaterialPlate(tmpParkEquipPos, this, type);
           
    }
    
    /// <summary>
    /// GetState is called with true only when type is 3, and only then are the three KyoukaItem
    /// counts shown. Type 2 skips sorting, so that list keeps the order GetState built.
    /// </summary>
    public void GetListData()
    {

        if (type == 3)
        {
            GetState.GetMaterialDataList(parkEquipPos, true);

            kyoukaItemNum[0].text = "x" + PlayerPrefs.GetInt("KyoukaItem_0");
            kyoukaItemNum[1].text = "x" + PlayerPrefs.GetInt("KyoukaItem_1");
            kyoukaItemNum[2].text = "x" + PlayerPrefs.GetInt("KyoukaItem_2");
        }
        else
        {
            GetState.GetMaterialDataList(parkEquipPos, false);
        }
        if (type != 2)
        {
            // An unset key reads as 0, which is rarity descending. A value outside 0 to 3 sorts
            // nothing and leaves sortText unchanged.
            switch (PlayerPrefs.GetInt("sortNum"))
            {
                case 0:
                    GetState.haveMaterialDataList.Sort(
                    	(MaterialDataList a, MaterialDataList b) =>
                    	{
                    		// b minus a gives descending order: for a rarity of 5 and b of 3, c =
                    		// 3 - 5 = -2, so a stays first. Equal rarity falls back to level, also
                    		// descending.
                    		int c = b.rearty - a.rearty;
                    		return (c != 0) ? c : b.Level - a.Level;
                        }
                    );
                    // langage 0 picks the Japanese label; any other value picks English.
                    if (GlobalParam.langage == 0)
                        sortText.text = "レアリティ:高い順";
                    else
                        sortText.text = "Rarity : High";
                    break;
                case 1:
                    GetState.haveMaterialDataList.Sort(
                    	(MaterialDataList a, MaterialDataList b) =>
                    	{
                    		// Same keys as case 0 with the operands swapped, so both rarity and
                    		// level sort ascending.
                    		int c = a.rearty - b.rearty;
                    		return (c != 0) ? c : a.Level - b.Level;
                    	}
                    );
                    if (GlobalParam.langage == 0)
                        sortText.text = "レアリティ:低い順";
                    else
                        sortText.text = "Rarity : Low";
                    break;
                case 2:
                    GetState.haveMaterialDataList.Sort(
                    	(MaterialDataList a, MaterialDataList b) => 
                    	{
                        	// Level is the primary key and rarity the tie-breaker, both
                        	// descending.
                        	int c = b.Level - a.Level;
                        	return (c != 0) ? c : b.rearty - a.rearty;
                        }
                    );
                    if (GlobalParam.langage == 0)
                        sortText.text = "レベル:高い順";
                    else
                        sortText.text = "Level : High";
                    break;
                case 3:
                    GetState.haveMaterialDataList.Sort(
                    	(MaterialDataList a, MaterialDataList b) =>
                    	{
                        	// Level then rarity, both ascending.
                        	int c = a.Level - b.Level;
                        	return ( c != 0 ) ? c : a.rearty - b.rearty;
                        }
                    );
                    if (GlobalParam.langage == 0)
                        sortText.text = "レベル:低い順";
                    else
                        sortText.text = "Level : Low";
                    break;
            }
        }

    }

    /// <summary>
    /// Cycles sortNum through 0, 1, 2 and 3; for example 3 becomes 4 and wraps to 0. The window
    /// then reopens so the list is sorted again and redrawn.
    /// </summary>
    public void SortButton()
    {
        setting.soundController.SoundPlay(0);

        int pat = PlayerPrefs.GetInt("sortNum");
        pat++;
        if (pat > 3)
        {
            pat = 0;
        }

        PlayerPrefs.SetInt("sortNum", pat);

        OpenWindow(tmpParkEquipPos, type);

    }

    /// <summary>
    /// Switches between the equipped list (type 0) and the sell list (type 1); the label names the
    /// mode that the next press would switch to.
    /// </summary>
    public void WindowModeChangeButton()
    {

        if (type == 0)
        {
            OpenBuyParkWindow();
            if (GlobalParam.langage == 0)
                parkChangeButtonLabel.text = "装備";
            else
                parkChangeButtonLabel.text = "Equip";
        }
        else
        {
            setting.soundController.SoundPlay(0);
            GetState.GetMaterialDataList(parkEquipPos, false);
            OpenWindow(tmpParkEquipPos, 0);
            if (GlobalParam.langage == 0)
                parkChangeButtonLabel.text = "売却";
            else
                parkChangeButtonLabel.text = "Sell";
        }
		
		 setting.soundController.SoundPlay(0);
    }

    public void OpenBuyParkWindow()
    {
        setting.soundController.SoundPlay(0);
        OpenWindow(tmpParkEquipPos, 1);

    }

    /// <summary>
    /// In Home, windowOpenFlg[0] is cleared and the close sound plays only when seFlg is set. In
    /// other scenes the sound always plays, and GlobalParam.nowStep chooses between the clear path
    /// and the game-over window.
    /// </summary>
    public void CloseMaterialWindow(bool seFlg)
    {
        gameObject.SetActive(false);

        

        if (Application.loadedLevelName == "Home")
        {
            GlobalParam.windowOpenFlg[0] = false;
            if (seFlg)
                setting.soundController.SoundPlay(2);

            setting.homeControoler.OpenMaterialEquipeWindow(false);
        }
        else
        {
            setting.backSeet.SetActive(false);
            setting.soundController.SoundPlay(2);

            if (GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR)
            {

                if (CheckitemFlg)
                    setting.gameControoler.gameClearObj.SetActive(true);
                else
                    setting.gameControoler.BackHomeButton();
            }
            else
            {
                setting.gameControoler.ShowGameOverWindow();
            }
        }

    }

    /// <summary>
    /// Effects are scheduled at 0.6, 1.2 and 1.8 seconds and ended at 2.4. EndKyoukaEff reverses
    /// the charaText[3] and kyoukaWindow changes made here, so those steps belong together.
    /// </summary>
    public void DoItemUpGread(int itemDataIndex , int kyoukaItemID, bool skillFlg)
    {
        


        setting.homeControoler.charaText[3].SetActive(true);


        Invoke("KyoukaEff", 0.6f);
        Invoke("KyoukaEff", 1.2f);
        Invoke("KyoukaEff", 1.8f);
        Invoke("EndKyoukaEff", 2.4f);


        if (skillFlg)
        {
            // For skills, element 1 holds the grade. GetItemGreadNum receives the next grade, then
            // the stored grade rises by one, is written back, and the skill list reloads.
            long[] skillIndexData = GetState.SkillIndexData(itemDataIndex);

            skillIndexData = GetState.GetItemGreadNum(skillIndexData, (int)skillIndexData[1] + 1, true);
            skillIndexData[1] += 1;

            GetState.SetSkillData(skillIndexData, itemDataIndex);

            skillWindow.GetListData();

        }
        else
        {
            // Items keep their grade in element 16 and follow the same steps as skills, then
            // reload this window's list.
            long[] data = GetState.ItemDatas(itemDataIndex);

            data = GetState.GetItemGreadNum(data, ((int)data[16]) + 1, false);
            data[16] += 1;

            GetState.SetItemData(data, itemDataIndex);

            GetListData();

        }
        
        // Spends one item of kind kyoukaItemID; for example KyoukaItem_2 goes from 5 to 4.
        PlayerPrefs.SetInt("KyoukaItem_" + kyoukaItemID, PlayerPrefs.GetInt("KyoukaItem_" + kyoukaItemID) - 1);

        GlobalParam.windowOpenFlg[0] = false;

        // Redraws the remembered plate with its own stored indices so it shows the new grade.
        tmpKyoukaMateriakPlate.InstancePlate(tmpKyoukaMateriakPlate.materialIndex,tmpKyoukaMateriakPlate.listIndex);

        setting.homeControoler.kyoukaWindow.gameObject.SetActive(false); // 隠す前に更新（非表示だと部品が取れない）

        // Plays the spent item's scale tween and refreshes its count label with the decremented
        // value.
        kyoukaItemObj[kyoukaItemID].Play();

        kyoukaItemNum[kyoukaItemID].text = "x" + PlayerPrefs.GetInt("KyoukaItem_" + kyoukaItemID);

    }



    /// <summary>
    /// Spawns one effect at the anchor's position and rotation and destroys it after one second.
    /// </summary>
    void KyoukaEff()
    {
        GameObject eff = Instantiate(kyoukaEffObj, KyoukaEffObjPos.transform.position, KyoukaEffObjPos.transform.rotation);
        Destroy(eff, 1);
    }

    /// <summary>
    /// Runs after the last effect and restores the text and window that DoItemUpGread hid or
    /// showed.
    /// </summary>
    void EndKyoukaEff()
    {
       
        setting.homeControoler.charaText[3].SetActive(false);
        setting.homeControoler.kyoukaWindow.gameObject.SetActive(true);
        
    }

    /// <summary>
    /// Tab 3 hands the list to skillWindow in mode 3 and shows the second sort button. Tabs 0 to 2
    /// reopen this window as type 3, with the tab number as the equip position.
    /// </summary>
    public void ChangeTabButton(int num)
    {
        tabNum = num;

        setting.soundController.SoundPlay(0);

        if (num == 3)
        {
            skillWindow.OpenWindow(-1,3);
            sortButton[0].SetActive(false);
            sortButton[1].SetActive(true);
        }
        else
        {
            OpenWindow(num, 3);
            sortButton[1].SetActive(false);
            sortButton[0].SetActive(true);
        }

        // Four tabs are assumed. The chosen tab takes ButtonColor[0] and has its button disabled
        // so it cannot be pressed again; the others take ButtonColor[1].
        for (int i = 0; i < 4; i++)
        {


            if (i == num)
            {
                tab[i].color = setting.ButtonColor[0];
                tabText[i].color = setting.ButtonColor[0];
                tabButton[i].enabled = false;
            }
            else{
                tab[i].color = setting.ButtonColor[1];
                tabText[i].color = setting.ButtonColor[1];
                tabButton[i].enabled = true;
            }

        }
    
    }

    /// <summary>
    /// Works like ChangeTabButton for the sell list (type 1), and it resets both scroll offsets so
    /// a new tab starts at the top.
    /// </summary>
    public void SellWindowChangeTabButton(int num)
    {
        tabNum = num;

        setting.soundController.SoundPlay(0);

        scrollPos = 0;

        if (num == 3)
        {
            skillWindow.scrollPos = 0;
            skillWindow.OpenWindow(-1,1);
            sortButton[0].SetActive(false);
            sortButton[1].SetActive(true);
        }
        else
        {
            OpenWindow(num, 1);
            sortButton[1].SetActive(false);
            sortButton[0].SetActive(true);

            
        }

        for (int i = 0; i < 4; i++)
        {


            if (i == num)
            {
                tab[i].color = setting.ButtonColor[0];
                tabText[i].color = setting.ButtonColor[0];
                tabButton[i].enabled = false;
            }
            else{
                tab[i].color = setting.ButtonColor[1];
                tabText[i].color = setting.ButtonColor[1];
                tabButton[i].enabled = true;
            }

        }

    
    }

    /// <summary>
    /// windowOpenFlg[1] stops a second dialog from opening while one is shown; the dialog receives
    /// code 9 and the current tab.
    /// </summary>
    public void CallAllSellWindow()
    {
        if (!GlobalParam.windowOpenFlg[1])
        {
            GlobalParam.windowOpenFlg[1] = true;
            setting.soundController.SoundPlay(0);
            setting.yesNoButtonControoler.ShowYesNoWindow(9, tabNum, 0);
        }
    
    }

}
