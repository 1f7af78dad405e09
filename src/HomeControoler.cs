/*
 * Runs the home screen. Awake sets the language index. On first run it seeds game data and loads
 * the "Event" scene. Otherwise it restores counters from PlayerPrefs, runs one-time save
 * migrations, and starts a tutorial or the daily login bonus. Most public methods are button
 * handlers that open or close a sub-window. Most openers take GlobalParam.windowOpenFlg[0] as a
 * lock, and closers only act while windowOpenFlg[1] is false. The walk buttons tween the player
 * between playerPos points, and StopMove, invoked one second later, reveals the button group
 * picked by moveType.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class HomeControoler : MonoBehaviour
{
	public SettingManerger setting;
	public GameObject meinMenuButton;
	public WeaponLevelUpWindow weaponLevelUpWindow;
	public SkillWindow skillWindow;
	/// <summary>
	/// bage[0] and bageText[0] form the gacha ticket badge: the badge is hidden at zero tickets and
	/// otherwise shows the count.
	/// </summary>
	public GameObject[] bage;
	public Text[] bageText;
	public GameObject backSheet;
	public Text loginBunasTicketText;
	public EpuipeYesNoWindow epuipeYesNoWindow;
	public Text[] healItemNum;
	public TweenScale[] healItemObj;
	public GameObject kajiyaObj;
	public GameObject kajiyaObj2;
	public Animator[] playerAnime;
	public RuntimeAnimatorController[] playerAnimaterData;
	public GameObject tougijyouButton;
	public ScialWindow scialWindow;
	public GameObject loginBunasWindow;
	public GameObject showAdMuviewButton;
	public Text logionBunasSoulText;
    public WeaponLevelUpWindow materialEqipeWindow;
    public SetSkillWindow setSkillWindow;
    public MusouPowerWindow musouWindow;
    public SkillGatyaWindow skillGatyaWindow;
	public GameObject shopWindow;
	public GameObject[] showWindowObj;
	public MaterialWindow shopSellWindow;
	public HelpControoler helpControoler;
	public SettingWindow settingWindow;
    public DungeonControoler dungeonControoler;
    public UnitListWindow unitListWindow;
    public GameObject rankerWindow;
    public ExibisonWindow exibisonWindow;
    public MaterialWindow kyoukaWindow;
    /// <summary>
    /// Indexes 0, 1, 2 and 4 hold a text line shown during the delay before the upgrade, skill
    /// draw, shop and musou windows open.
    /// </summary>
    public GameObject[] charaText;
	/// <summary>
	/// Destination of the last walk: 0 centre, 1 dungeon side, 2 upgrade side; StopMove uses it to
	/// choose which buttonGroop entry to show.
	/// </summary>
	int moveType;
	public GameObject[] buttonGroop;
	/// <summary>
	/// Walk targets indexed like moveType: [0] centre, [1] dungeon menu, [2] upgrade menu.
	/// </summary>
	public Vector3[] playerPos;
	public TweenPosition playerTween;
	public GameObject areaMoveEff;
	public Camera camera;
	public GameObject player;

	bool MoveFlg;
	float cahngeAlpha=1,speed=0.18f;


	void Awake ()
	{
		//언어 설정
		if (   Application.systemLanguage.ToString () == "Japanese"
			|| Application.systemLanguage.ToString () == "Chinese"
			|| Application.systemLanguage.ToString () == "Korean"
			|| Application.systemLanguage.ToString () == "ChineseSimplified"
			|| Application.systemLanguage.ToString () == "ChineseTraditional") {
			// The listed Japanese, Chinese and Korean system languages map to index 0; every other
			// system language maps to 1.
			GlobalParam.langage = 0;
		} else {
			GlobalParam.langage = 1;
		}

		//게임데이터를 초기 세팅 하는거 첫게임 시작시 데이터 초기화
		if (PlayerPrefs.GetInt ("GameDataInstance") == 0) {
			// A missing key reads as 0, so this branch runs on a fresh install. The scene change
			// only takes effect after this frame, so the animator and blacksmith code after the
			// if/else still runs in this Awake.
			GetState.GameDataInstance ();
			Application.LoadLevel ("Event");
		} else {
			//윈도우 오픈 해제
			GlobalParam.windowOpenFlg [0] = false;
			GlobalParam.contenueFlg = false;
			GlobalParam.exivisonBattleFlg = false;
			//설정보기
			settingWindow.LoadSetting ();
			//스테이터스 세팅
			GetState.GetPlayerStatsu ();
            //가챠 티켓
			if (PlayerPrefs.GetInt ("ParkGatyaTcikets") <= 0) {
				// Badge hidden at zero or fewer tickets; otherwise it is shown with the stored
				// count.
				bage [0].SetActive (false);
			} else {
				bage [0].SetActive (true);
				bageText [0].text = PlayerPrefs.GetInt ("ParkGatyaTcikets").ToString ();
			}

			//퍼포먼스 설정
			Application.targetFrameRate = 60;
			// vSync is switched off so that the 60 fps targetFrameRate is honoured, because Unity
			// ignores targetFrameRate while vSync is on.
			QualitySettings.vSyncCount = 0;

			//스테이지 리셋
			GlobalParam.AreaID = 0;
			GlobalParam.AreaStageID = 0;
			Resources.UnloadUnusedAssets ();

			//튜토리얼발동
			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg0") == 0) {
				// Tutorial 0 takes priority over tutorial 4. Each holds the window lock so menu
				// taps are ignored, and shows its text after one second. The login bonus check
				// runs only once both tutorials are done.
				GlobalParam.windowOpenFlg [0] = true;
				Invoke ("CallTyutoreal0", 1f);
			} else if (PlayerPrefs.GetInt ("TrainingTyutorealFlg4") == 0) {
				GlobalParam.windowOpenFlg [0] = true;
				Invoke ("CallTyutoreal4", 1f);
			} else {

				//로그인보너스
				CheckRoginBunas ();
			}


            //강화창 소비 아이템 수 표시
            kyoukaWindow.kyoukaItemNum [0].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_0");
            // Each upgrade-material count is shown as "x" plus the stored number; a missing key
            // shows "x0".
            kyoukaWindow.kyoukaItemNum [1].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_1");
            kyoukaWindow.kyoukaItemNum [2].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_2");
            //회복 아이템의 수 설정
            healItemNum [0].text = "x" + PlayerPrefs.GetInt ("HealItem_0");
            healItemNum [1].text = "x" + PlayerPrefs.GetInt ("HealItem_1");
            //아이템 드롭 
            GetDoropItem.GetBuildList (PlayerPrefs.GetInt ("LastClearArea"));
            //예전 데이터는 자리수에 안맞춰서 다깨진느데 요이계산법으로 자리수 늘리기
            if(PlayerPrefs.GetInt("LongChangeFlg") == 0){
                // One-time migration guarded by LongChangeFlg: the old int EXP value is written
                // back as a string under the same key.
                PlayerPrefs.SetString("NowEXP" , PlayerPrefs.GetInt("NowEXP").ToString() );
				PlayerPrefs.SetInt("LongChangeFlg" , 1 );
            }

            //신규 직업데맞춰서 레벨 설정
            if( PlayerPrefs.GetInt( "JobAddCheckFlg" ) == 0){
                // One-time check guarded by JobAddCheckFlg. It counts cleared ability entries
                // across every row of PlayerData.UnitAbirtyDatas. At 105 or more, when
                // PlayerLevel_5 does not exist yet, it grants one more unit: for example,
                // addUnitNum 4 becomes 5, PlayerLevel_5 is created at 0, and alert 21 appears.
                int abirtyCount = 0;

                for(int i=0 ; i < PlayerData.UnitAbirtyDatas.GetLength(0) ; i++){

                    if( PlayerPrefs.GetInt("UnitAbirtyClear"+i ) == 1 ){
                        abirtyCount++;
                    }
                }
                Debug.Log( abirtyCount );
                if( abirtyCount >= 105 
                    && !PlayerPrefs.HasKey("PlayerLevel_5") ){
                    int addID = PlayerPrefs.GetInt("addUnitNum") + 1;
                    PlayerPrefs.SetInt("addUnitNum" , addID );
                    PlayerPrefs.SetInt("PlayerLevel_"+addID , 0);
                    setting.ararrtControoler.ShowArrart(21);
                }
                PlayerPrefs.SetInt("JobAddCheckFlg" , 1);
            }
        }
		//플레이어 애니메이션 세팅
		playerAnime [0].runtimeAnimatorController = playerAnimaterData [PlayerPrefs.GetInt ("NowUnitID")];
		playerAnime [1].runtimeAnimatorController = playerAnimaterData [PlayerPrefs.GetInt ("NowUnitID")];

		//대장장이는 7지역
		if (PlayerPrefs.GetInt ("LastClearArea") < 7) {
			// The blacksmith stays hidden until LastClearArea reaches 7. The first Awake at or
			// past that point shows alert 17 once, tracked by KajiyaInfo.
			kajiyaObj.SetActive (false);
		} else if (PlayerPrefs.GetInt ("KajiyaInfo") == 0) {
			setting.ararrtControoler.ShowArrart (17);
			PlayerPrefs.SetInt ("KajiyaInfo", 1);
		}
		//대장장이 2는 100지역
		if (PlayerPrefs.GetInt ("LastClearArea") < 99) {
			// Same pattern for the second blacksmith, with the code comparing against 99 and
			// showing alert 24 once, tracked by KajiyaInfo2.
			kajiyaObj2.SetActive (false);
		} else if (PlayerPrefs.GetInt ("KajiyaInfo2") == 0) {
			setting.ararrtControoler.ShowArrart (24);
			PlayerPrefs.SetInt ("KajiyaInfo2", 1);
		}
	}

	/// <summary>
	/// Called by name through Invoke, so renaming this method breaks the delayed tutorial start in
	/// Awake.
	/// </summary>
	void CallTyutoreal0 ()
	{
		setting.tyutorealControoler.CallShowText (0);
	}

	void CallTyutoreal4 ()
	{
		setting.tyutorealControoler.CallShowText (4);
	}

	void CallTyutoreal17 ()
	{
		setting.tyutorealControoler.CallShowText (17);
	}

	/// <summary>
	/// Deletes or zeroes run-progress keys. It empties the three equipped skill slots by setting
	/// them to -1, deletes SkillData0 up to haveMaxSkillNum-1, and seeds RetryNum from DemonPower7.
	/// </summary>
	void ResetClearData ()
	{
		PlayerPrefs.DeleteKey("ClearDungenNum");
		PlayerPrefs.DeleteKey("NowStageAreaNum");
		PlayerPrefs.DeleteKey("NowStageNum");
		PlayerPrefs.DeleteKey("LittleBossDefeatFlg");
		PlayerPrefs.DeleteKey("difficultLevel");
		PlayerPrefs.DeleteKey("TotalGameTime");
        PlayerPrefs.SetInt("GatyaCount" , 0 );
		PlayerPrefs.SetInt("WeaponLevel",0);
		PlayerPrefs.SetInt ("MagicItemIDLevel", 0);
        PlayerPrefs.SetInt("EquipeSkill_0", -1);
        PlayerPrefs.SetInt("EquipeSkill_1", -1);
        PlayerPrefs.SetInt("EquipeSkill_2", -1);
        for(int i=0 ; i < GlobalParam.haveMaxSkillNum ; i++){
            PlayerPrefs.DeleteKey("SkillData"+i );
        }

        PlayerPrefs.SetFloat("clearTime", 0);
		PlayerPrefs.SetFloat("LastClearTime",0);
		PlayerPrefs.SetInt ("LastClearStage", 0);
		PlayerPrefs.SetInt ("LastClearStageArea", 0);
		PlayerPrefs.SetInt ("RetryNum" , PlayerPrefs.GetInt("DemonPower7"));
		PlayerPrefs.SetInt ("ContenueNum", 0);
		PlayerPrefs.DeleteKey ("GameOverAdButtonTime");
	}

	//ログインボーナスの計算

	void CheckRoginBunas ()
	{
		//一日に一回のみアイテム獲得できるように設定
		if (PlayerPrefs.HasKey ("GetLoginBunasTime")) {
			// The stored value is DateTime ticks as a decimal string. Convert.ToInt64 throws if
			// the string is not numeric.
			string date = PlayerPrefs.GetString ("GetLoginBunasTime");
			long lastTicks = System.Convert.ToInt64 (date);
			// A tick is 100 ns, so ticks / 10,000,000 gives seconds and / 60 gives minutes. For
			// example, 30 hours later gives 1800 minutes.
			long passMinutes = (System.DateTime.Now.Ticks - lastTicks) / 10000000 / 60;

			// The bonus needs 1440 minutes, a full 24 hours since the last grant, not a change of
			// calendar day. So 1800 grants it, while 1439 falls through to the review check.
			if (passMinutes >= (60 * 24)) {
				GetLoginBunas ();
			} else {
				// When no bonus is due and the review window has not been handled, it opens if
				// NewReviewFlg is 1 with LastClearArea at least 5, or if NowRank is 9 or lower.
				if (PlayerPrefs.GetInt ("ReviewWindowFlg") == 0) {
					if ((PlayerPrefs.GetInt ("NewReviewFlg") == 1 && PlayerPrefs.GetInt ("LastClearArea") >= 5)
						||PlayerPrefs.GetInt ("NowRank") <= 9) {
						scialWindow.gameObject.SetActive (true);
						scialWindow.ShowReviewWindow ();
					}
				}
			}
		} else {
			GetLoginBunas ();
		}
	}

	void GetLoginBunas ()
	{
		// Takes the window lock while the bonus window is up. The timestamp is the grant moment,
		// so the next bonus becomes due 24 hours after this call.
		GlobalParam.windowOpenFlg [0] = true;
		loginBunasWindow.SetActive (true);
		//ティケット　１　ジェム５０
		PlayerPrefs.SetInt ("ParkGatyaTcikets", PlayerPrefs.GetInt ("ParkGatyaTcikets") + 1);
		PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") + 50);
		long getXtim = System.DateTime.Now.Ticks;
		PlayerPrefs.SetString ("GetLoginBunasTime", getXtim.ToString ());
	}
    /// <summary>
    /// 広告ボタンの表示
    /// </summary>
    public void ShowAdButton_Login ()
	{
		// GlobalParam.loginAdButton makes this a one-shot: later calls do nothing until something
		// outside this class clears the flag.
		if (!GlobalParam.loginAdButton) {
			GlobalParam.loginAdButton = true;
			setting.aDController.ShowAdMoviewButton();
		}
	}
	//ログイン画面
	public void CloseLogionButton ()
	{
		// Releases the lock taken by GetLoginBunas. It refreshes the cached gem total and the
		// ticket badge from the values the bonus just saved.
		GlobalParam.windowOpenFlg [0] = false;
		setting.soundController.SoundPlay (2);
		loginBunasWindow.SetActive (false);
		GlobalParam.haveGem = PlayerPrefs.GetInt ("Gem");
		bage [0].SetActive (true);
		bageText [0].text = PlayerPrefs.GetInt ("ParkGatyaTcikets").ToString ();
	}


	/// <summary>
	/// 武器強化ウィンドウー
	/// </summary>
	public void OpenWeaponLevelWindow (bool seFlg)
	{
		// Opener pattern used by most windows: act only when no window holds the lock, hide the
		// ad, take the lock, hide the main menu, then show the window over backSheet. seFlg lets
		// callers skip the open sound.
		if (!GlobalParam.windowOpenFlg [0]) {
			setting.aDController.HideAd ();

			if(seFlg){
				setting.soundController.SoundPlay (0);
			}
			GlobalParam.windowOpenFlg [0] = true;
			meinMenuButton.SetActive (false);
			weaponLevelUpWindow.ShowWindow ();
			backSheet.SetActive (true);
		}
	}
	//閉じる
	public void CloseLevelWeaponLevelWindow ()
	{
		// Closers check windowOpenFlg[1] so a window cannot close while a nested dialog is up.
		// This reverses the opener: ad back, lock released, menu and backSheet restored.
		if (!GlobalParam.windowOpenFlg [1]) {
			setting.aDController.ShowAd ();
			setting.soundController.SoundPlay (2);
			weaponLevelUpWindow.CloseWindow ();
			GlobalParam.windowOpenFlg [0] = false;
			meinMenuButton.SetActive (true);
			backSheet.SetActive (false);
		}
	}

	/// <summary>
	/// 魔法石強化ウィンドウー
	/// </summary>
	/// 
	public void OpenMaterialEquipeWindow(bool seFlg){
		if (!GlobalParam.windowOpenFlg [0]) {
			setting.aDController.HideAd ();
			if(seFlg){
				setting.soundController.SoundPlay (0);
			}
			GlobalParam.windowOpenFlg [0] = true;
			meinMenuButton.SetActive (false);
			materialEqipeWindow.ShowMaterialWindow ();
			backSheet.SetActive (true);
		}
	}

	public void CloseMaterialEquipeWindow(){
		if (!GlobalParam.windowOpenFlg [1]) {
			setting.aDController.ShowAd ();
			setting.soundController.SoundPlay (2);
			materialEqipeWindow.CloseWindow ();
			GlobalParam.windowOpenFlg [0] = false;
			meinMenuButton.SetActive (true);
			backSheet.SetActive (false);
		}
	}

    /// <summary>
    /// スキルセットウィンドウー
    /// </summary>
    /// 
    public void OpenSkillSetWindow(bool seFlg){
            if (!GlobalParam.windowOpenFlg [0]) {
                setting.aDController.HideAd ();
                if(seFlg){
                    setting.soundController.SoundPlay (0);
                }
                GlobalParam.windowOpenFlg [0] = true;
                meinMenuButton.SetActive (false);
                setSkillWindow.OpenWindow ();
                backSheet.SetActive (true);
            }
    }

    public void CloseSkillSetWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            setting.aDController.ShowAd ();
            setting.soundController.SoundPlay (2);
            setSkillWindow.CloseSetSkillWindow ();
            GlobalParam.windowOpenFlg [0] = false;
            meinMenuButton.SetActive (true);
            backSheet.SetActive (false);
        }
    }

    /// <summary>
    /// 無双ウィンドウー
    /// </summary>
    public void OpenMusouWindow(){
        if (!GlobalParam.windowOpenFlg [0]) {
            // Gated on LastClearArea 99 (alert 25 otherwise), then on tutorial 21. The lock is
            // taken at once, so taps during the 1.5 s text delay before OpenMusou are ignored.
            if (PlayerPrefs.GetInt ("LastClearArea") < 99) {
                setting.ararrtControoler.ShowArrart (25);
            }else if(PlayerPrefs.GetInt ("TrainingTyutorealFlg21") == 0){
                setting.tyutorealControoler.CallShowText (21);
            } else {
                musouWindow.scroolPos = 0;
                charaText [4].SetActive (true);
                setting.aDController.HideAd ();
                setting.soundController.SoundPlay (0);
                GlobalParam.windowOpenFlg [0] = true;
                meinMenuButton.SetActive (false);
                Invoke ("OpenMusou", 1.5f);
            }
        }
    }

    /// <summary>
    /// Delayed second half of OpenMusouWindow, called by name through Invoke.
    /// </summary>
    void OpenMusou ()
    {
        charaText [4].SetActive (false);
        musouWindow.OpenWindow ();
        backSheet.SetActive (true);
    }

    public void CloseMusouWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            setting.aDController.ShowAd ();
            setting.soundController.SoundPlay (2);
            musouWindow.gameObject.SetActive (false);
            GlobalParam.windowOpenFlg [0] = false;
            meinMenuButton.SetActive (true);
            backSheet.SetActive (false);
        }
    }

    /// <summary>
    /// YESNOウィンドウー
    /// </summary>
    public void OpenYesNoWindow(int type , int param1 , int param2){
        // Unlike other openers this leaves the ad visible. type, param1 and param2 are passed
        // unchanged to the shared yes/no controller.
        if (!GlobalParam.windowOpenFlg [0]) {
			setting.soundController.SoundPlay (0);
			GlobalParam.windowOpenFlg [0] = true;
			meinMenuButton.SetActive (false);
			setting.yesNoButtonControoler.ShowYesNoWindow(type , param1 , param2);
        }
    }

    public void CloseYesNoWindow(){
        // Releases the lock without a sound and without touching the ad.
        if (!GlobalParam.windowOpenFlg [1]) {
			GlobalParam.windowOpenFlg [0] = false;
			meinMenuButton.SetActive (true);
			setting.yesNoButtonControoler.CloseYesNoWindow();
        }
    }

    public void OpenGetSkillWindow(){
        if (!GlobalParam.windowOpenFlg [0]) {
            setting.aDController.HideAd ();
            setting.soundController.SoundPlay (0);
            GlobalParam.windowOpenFlg [0] = true;
            meinMenuButton.SetActive (false);
            charaText [1].SetActive (true);
            // The lock is already held when the delayed call fires, so OpenGatyaWindou calls the
            // yes/no controller directly; going through OpenYesNoWindow would be refused by the
            // lock check.
            Invoke ("OpenGatyaWindou", 1);
        }
    }

    void OpenGatyaWindou(){
        charaText [1].SetActive (false);
        // Type 0 with zero parameters is the yes/no request used for the skill draw.
        setting.yesNoButtonControoler.ShowYesNoWindow (0 , 0 , 0);
    }

    /// <summary>
    /// ガチャウィンドウー
    /// </summary>

    public void OpenGatyaWindow(){
        // Plays sound 4 instead of 0 and leaves the main menu and ad as they are. The draw starts
        // with the skill index returned by GetState.GetSkillIndex.
        if (!GlobalParam.windowOpenFlg [0]) {
            setting.soundController.SoundPlay (4);
            GlobalParam.windowOpenFlg [0] = true;
            skillGatyaWindow.gameObject.SetActive (true);
            skillGatyaWindow.StartGetPark(GetState.GetSkillIndex());
        }
    }

    public void CloseGatyaWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            setting.aDController.ShowAd ();
            setting.soundController.SoundPlay (2);
            skillGatyaWindow.gameObject.SetActive (false);
            // Hides both the draw root and its inner window so the next open starts with the inner
            // window closed.
            skillGatyaWindow.window.SetActive (false);
            GlobalParam.windowOpenFlg [0] = false;
        }
    }

    /// <summary>
    /// ショップウィンドウー
    /// </summary>
    public void OpenShopWindow(){
        if (!GlobalParam.windowOpenFlg [0]) {
            setting.soundController.SoundPlay (0);
            GlobalParam.windowOpenFlg [0] = true;
            setting.aDController.HideAd();
            meinMenuButton.SetActive (false);
            charaText [2].SetActive (true);
            Invoke ("OpenShop" , 1.5f);
        }
    }

    void OpenShop ()
    {
        // showWindowObj[0] and [1] are the shop's two panes; exactly one is active, and the
        // buy-side pane is shown first.
        shopWindow.SetActive (true);
        showWindowObj [0].SetActive (true);
        showWindowObj [1].SetActive (false);
        charaText [2].SetActive (false);
    }

    /// <summary>
    /// Swaps to pane 1 (selling). It has no lock check because it is only reachable inside the open
    /// shop. It hides sort button 1 and selects tab 0.
    /// </summary>
    public void OpenSellWindow(){
        setting.soundController.SoundPlay (0);
        shopSellWindow.sortButton [1].SetActive (false);
        shopSellWindow.SellWindowChangeTabButton (0);
        showWindowObj [1].SetActive (true);
        showWindowObj [0].SetActive (false);
    }

    public void ShopWindowBackButton(){
        setting.soundController.SoundPlay (0);
        showWindowObj [0].SetActive (true);
        showWindowObj [1].SetActive (false);
    }

    /// <summary>
    /// Leaves backSheet alone because the shop opener never activates it.
    /// </summary>
    public void CloseShopWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            setting.aDController.ShowAd ();
            setting.soundController.SoundPlay (2);
            shopWindow.SetActive (false);
            meinMenuButton.SetActive (true);
            GlobalParam.windowOpenFlg [0] = false;
        }
    }

    /// <summary>
    /// ヘルプウィンドウー
    /// </summary>
    public void OpenHelpWindow(){
        if (!GlobalParam.windowOpenFlg [0]) {
			setting.aDController.HideAd();
			setting.soundController.SoundPlay (0);
			GlobalParam.windowOpenFlg [0] = true;
			meinMenuButton.SetActive (false);

			helpControoler.ShowHelpList ();
			backSheet.SetActive (true);
		}
    }

    public void CloseHelpWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            setting.aDController.ShowAd ();
            setting.soundController.SoundPlay (2);
            helpControoler.gameObject.SetActive (false);
            GlobalParam.windowOpenFlg [0] = false;
            meinMenuButton.SetActive (true);
            backSheet.SetActive (false);
        }
    }

    /// <summary>
    /// 設定ウィンドウー
    /// </summary>
    public void OpenSettingWindow(){
        // The settings window keeps the ad visible, so the closer does not call ShowAd either.
        if (!GlobalParam.windowOpenFlg [0]) {
            setting.soundController.SoundPlay (0);
            GlobalParam.windowOpenFlg [0] = true;
            meinMenuButton.SetActive (false);
            settingWindow.gameObject.SetActive (true);
            backSheet.SetActive (true);
        }
    }

    public void CloseSettingWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            setting.soundController.SoundPlay (2);
            GlobalParam.windowOpenFlg [0] = false;
            meinMenuButton.SetActive (true);
            settingWindow.gameObject.SetActive (false);
            backSheet.SetActive (false);
        }
    }

    /// <summary>
    /// ダンジョンウィンドウー
    /// </summary>
    public void OpenDungeonWindow (int stage , int num , bool startStageFlg)
	{
		// Does not take the lock itself. OpenYesNoWindow does that: type 3 when startStageFlg is
		// set, otherwise type 1, with stage and num passed through.
		if (!GlobalParam.windowOpenFlg [0]) {
			setting.soundController.SoundPlay (0);
			meinMenuButton.SetActive (false);
			if (startStageFlg) {
				OpenYesNoWindow (3, stage, num);
			} else {
				OpenYesNoWindow (1, stage, num);
			}
		}
	}

	public void OpenDungeonSelectWindow ()
	{
		if (!GlobalParam.windowOpenFlg [0]) {
			GlobalParam.windowOpenFlg [0] = true;
			setting.aDController.HideAd ();
			backSheet.SetActive (true);
			meinMenuButton.SetActive (false);
			dungeonControoler.OpenDungeonWindow ();
			setting.soundController.SoundPlay (0);
		}
	}

	public void CloseDungeonSelectWindow ()
	{
		if (!GlobalParam.windowOpenFlg [1]) {
			GlobalParam.windowOpenFlg [0] = false;
			setting.aDController.ShowAd ();
			backSheet.SetActive (false);
			meinMenuButton.SetActive (true);
			dungeonControoler.gameObject.SetActive (false);
			setting.soundController.SoundPlay (2);
		}
	}

    /// <summary>
    /// キャラチェンジ
    /// </summary>
	public void OpenUnitChangeWindow ()
	{
		if (!GlobalParam.windowOpenFlg [0]) {
			
			// Tutorial 9 must be seen first; until then the tap only shows the tutorial text.
			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg9") == 0) {
				setting.tyutorealControoler.CallShowText (9);
			} else {
				setting.aDController.HideAd ();
				setting.soundController.SoundPlay (0);
				GlobalParam.windowOpenFlg [0] = true;
				meinMenuButton.SetActive (false);
				unitListWindow.OpenWindow ();
			}
		}
	}

	public void CloseUnitChangeWindow ()
	{
		// Releases the lock and restores the ad, without a sound or backSheet change, matching the
		// opener.
		if (!GlobalParam.windowOpenFlg [1]) {
			setting.aDController.ShowAd ();
			GlobalParam.windowOpenFlg [0] = false;
			meinMenuButton.SetActive (true);
			unitListWindow.gameObject.SetActive (false);
		}
	}

    /// <summary>
    /// ランカーウィンドウー
    /// </summary>
	public void OpenRankerindow ()
	{
		// Checks windowOpenFlg[1] rather than [0]. It takes no lock and swaps the dungeon panel
		// out for the ranking panel; CloseRankerWindow swaps them back.
		if (!GlobalParam.windowOpenFlg [1]) {
		
			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg18") == 0) {
				setting.tyutorealControoler.CallShowText (18);
			} else {
				setting.aDController.HideAd ();
				setting.soundController.SoundPlay (0);
				meinMenuButton.SetActive (false);
				rankerWindow.SetActive (true);
				dungeonControoler.gameObject.SetActive (false);
			}
		}
	}

	public void CloseRankerWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            exibisonWindow.gameObject.SetActive (false);
            setting.soundController.SoundPlay (2);
            rankerWindow.SetActive (false);
            dungeonControoler.gameObject.SetActive (true);
        }
    }

    public void OpenExvisonWindow(){
		// Same gate as the ranking window, tutorial 18. The exhibition panel replaces the ranking
		// panel, and CloseExivionWindow reverses that.
		if (!GlobalParam.windowOpenFlg [1]) {
			if (PlayerPrefs.GetInt ("TrainingTyutorealFlg18") == 0) {
				setting.tyutorealControoler.CallShowText (18);
			} else {
				setting.soundController.SoundPlay (0);
				exibisonWindow.gameObject.SetActive (true);
				exibisonWindow.OpenWindow ();
				rankerWindow.SetActive (false);
			}
		}
    }

    public void CloseExivionWindow(){
        if (!GlobalParam.windowOpenFlg [1]) {
            exibisonWindow.gameObject.SetActive (false);
            setting.soundController.SoundPlay (0);
            rankerWindow.SetActive (true);
        }
    }

    /// <summary>
    /// 強化ウィンドウー
    /// </summary>
    public void OpenKyoukaWindow (int num)
	{
		if (!GlobalParam.windowOpenFlg [0]) {
			// The upgrade window needs LastClearArea of at least 7 (alert 11 otherwise) and then
			// tutorial 7.
			if (PlayerPrefs.GetInt ("LastClearArea") >= 7) {
				if (PlayerPrefs.GetInt ("TrainingTyutorealFlg7") == 0) {
					setting.tyutorealControoler.CallShowText (7);
				} else {
					setting.aDController.HideAd ();
					setting.soundController.SoundPlay (0);
					GlobalParam.windowOpenFlg [0] = true;
					meinMenuButton.SetActive (false);
					charaText [0].SetActive (num == 0);
					// Tab 0 waits 1 s while charaText[0] is shown. Other tabs open at once, without
					// charaText[0].
					if (num == 0) {
						Invoke ("OpenKyoukaWindow", 1);
					} else {
						kyoukaWindow.ChangeTabButton (num);
					}
				}
			} else {
				setting.ararrtControoler.ShowArrart (11);
			}
		}
	}

	/// <summary>
	/// Delayed part of tab 0, called by name through Invoke after the one-second text.
	/// </summary>
	void OpenKyoukaWindow ()
	{
		charaText [0].SetActive (false);
		kyoukaWindow.ChangeTabButton (0);
	}

	public void CloseKyoukaWindow ()
	{
		if (!GlobalParam.windowOpenFlg [1]) {
			setting.aDController.ShowAd ();
			setting.soundController.SoundPlay (2);
			GlobalParam.windowOpenFlg [0] = false;
			meinMenuButton.SetActive (true);
			kyoukaWindow.gameObject.SetActive (false);
		}
	}

    /// <summary>
    /// ダンジョンメニューに行く
    /// </summary>
    public void GoDungeonMenuButton ()
	{
		// Tween from the player's current position so a walk started mid-tween does not jump.
		// Group 0 is hidden now, and StopMove shows group 1 after one second.
		if (!GlobalParam.windowOpenFlg [0]) {
			Invoke ("StopMove", 1.0f);
			moveType = 1;
			playerTween.from = player.transform.position;
			playerTween.to = playerPos [1];

			playerTween.ResetToBeginning ();
			playerTween.PlayForward ();
			buttonGroop [0].SetActive (false);
			player.GetComponent<SpriteRenderer> ().flipX = false;
		}
	}

    /// <summary>
    /// 強化メニューに行く
    /// </summary>
	public void GoStrongMenuButton ()
	{
		if (!GlobalParam.windowOpenFlg [0]) {
			Invoke ("StopMove", 1.0f);
            moveType = 2;
			buttonGroop [0].SetActive (false);
			// flipX true faces the player toward the upgrade side; the dungeon walk sets it false.
			player.GetComponent<SpriteRenderer> ().flipX = true;
            playerTween.from = player.transform.position;
            playerTween.to = playerPos [2];
            playerTween.ResetToBeginning ();
            playerTween.PlayForward ();
		}
	}

	public void BackCenterButton ()
	{

		if (!GlobalParam.windowOpenFlg [0]) {
			buttonGroop [1].SetActive (false);
			buttonGroop [2].SetActive (false);
			Invoke ("StopMove", 1.0f);
			moveType = 0;
			// Toggling flipX turns the player around, which suits either side the walk back starts
			// from.
			player.GetComponent<SpriteRenderer> ().flipX = !player.GetComponent<SpriteRenderer> ().flipX;
			playerTween.from = player.transform.position;
			playerTween.to = playerPos [0];
			playerTween.ResetToBeginning ();
			playerTween.PlayForward ();
		}
	}

	void StopMove ()
	{
		// Reveals the button group for the walk that just finished. A moveType outside 0 to 2
		// shows nothing.
		MoveFlg=false;
		switch (moveType) {
		case 0:
			buttonGroop [0].SetActive (true);
			break;
		case 1:
			buttonGroop [1].SetActive (true);
			break;
		case 2:
			buttonGroop [2].SetActive (true);
			break;
		}

	}

    /// <summary>
    /// ダンジョンエリア移動演出アニメーションの前半部分
    /// </summary>
	public void AreaMoveAnimation ()
	{
		backSheet.SetActive (false);
		dungeonControoler.gameObject.SetActive (false);
		// PlayerAlfa is started by name and loops forever. It runs until stopped by name or until
		// this object is disabled or the scene unloads.
		StartCoroutine ("PlayerAlfa");
		setting.soundController.SoundPlay (23);
	}
	/// <summary>
	/// 演出後半
	/// </summary>
	void EndAreaMoveAnimation ()
	{
		// Plays the area-move effect's DOTween animation backwards.
		areaMoveEff.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();

	}
	/// <summary>
	/// エキシビジョンボタン
	/// </summary>
	public void ExbisonButton(){
		setting.ararrtControoler.ShowArrart (22);
	}

	/// <summary>
	/// プレイヤーのα地点
	/// </summary>
	/// <returns>The alfa.</returns>
	IEnumerator PlayerAlfa ()
	{
		// Every 0.1 s the player shrinks by 1%, rises 0.02 units and the camera field of view
		// narrows by 0.04. After ten steps (about one second) scale is about 0.904 of its start, y
		// is up 0.2, and the field of view is down 0.4.
		while (true) {
			player.transform.localScale *= 0.99f;
			player.transform.position = new Vector3 (player.transform.position.x, player.transform.position.y + 0.02f, player.transform.position.z);
			camera.fieldOfView -= 0.04f;
			yield return new WaitForSeconds (0.1f);
		}

	}


}
