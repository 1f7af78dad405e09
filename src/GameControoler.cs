/*
 * Drives one run of the stage scene as a step machine held in GlobalParam. Awake builds the
 * player, resets or carries over run data and queues the standby step. Update then either runs the
 * one-time entry actions for a newly requested step or the per-frame work for the current one.
 * Clearing or losing opens result windows after a delay, and their buttons save collected items,
 * may show an interstitial ad, and fade out to the Home, Event or Main scene. Items picked up
 * during the run live in GetState.getMaterialDataList and are stored or auto-sold for gems when a
 * cleared stage is left. Pausing keeps the time scale and step aside so they can be put back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;


//ゲームを進行するクラス

public class GameControoler : MonoBehaviour
{
    public SettingManerger setting;

    /// <summary>
    /// Seconds counted toward a step delay. It is shared by the 2-second standby wait and the clear
    /// or game-over wait of gameOrverTime.
    /// </summary>
    float addTime;
    /// <summary>
    /// Set once the delayed clear or game-over actions have run, so they fire a single time. Both
    /// steps share this flag.
    /// </summary>
    bool gameClearFlg;
    public CameraControoler cameraControoler;
    public GameObject goalFloor;
	public Text[] healItemText;
	public TweenScale[] healItemIcon;
    public GameObject[] Button;

    /// <summary>
    /// Scaled seconds spent while the time scale differs from 1. Once it reaches 0.05 the scale is
    /// put back to 1 and this resets.
    /// </summary>
    float addTimeScalTime;
    bool endingFlg;

    GameObject bossEnemyObj;
	public MaterialWindow materialWindow;

	public GameObject mainButtonObj;

	public GameObject AdButtonObj;
    public GameObject gameOverWindow;
    /// <summary>
    /// Delay in seconds before the clear or game-over actions run after that step begins.
    /// </summary>
    float gameOrverTime = 2;

    public GameObject gameClearObj;
    public StageClearWindow stageClearWindow;

    public GameObject nextStageButton;

    /// <summary>
    /// Set after BackHomeButton has opened the result window, so the next press saves and leaves
    /// instead of reopening it.
    /// </summary>
    bool ShowResultFlg;
    public DungeonControoler dungeonControoler;

    /// <summary>
    /// Last grounded position with y above -1. SaveGameTotalTime writes it once per second while
    /// the player is not in a fall respawn.
    /// </summary>
    public Vector2 playerPastTimePos;
    public GameObject rezarectEff;

	/// <summary>
	/// Time scale and step saved by StopButton and restored by CloseStopButton.
	/// </summary>
	float tmpTimeScal;
	public YesNoButtonControoler yesNoButtonControoler;
	GlobalParam.STEP tmpStep;

    /// <summary>
    /// Order matters here. BuildPlayerUnit must run before ResetGameData, because the continue path
    /// heals through setting.playerScript, which BuildPlayerUnit assigns. Setting nextStep to
    /// GAMESTANDBY makes the first Update run the standby entry action.
    /// </summary>
    void Awake()
    {
		GlobalParam.nextStep = GlobalParam.STEP.GAMESTANDBY;
		BuildPlayerUnit ();
        ResetGameData();
        GetGameData();

        // Tutorial 1 takes priority. Tutorial 19 is queued only in a battle zone once tutorial 1
        // is done, and both wait one second through Invoke.
        if (PlayerPrefs.GetInt("TrainingTyutorealFlg1") == 0)
        {
            Invoke("CallTyutoreal1", 1);
        }
		else if (GlobalParam.battleZoneFlg && PlayerPrefs.GetInt("TrainingTyutorealFlg19") == 0)
		{
			Invoke("CallTyutoreal19", 1);
		}

        //ボス戦フラグ
        if (GlobalParam.AreaStageID >= 2)
        {
            // Stage indexes 0 and 1 of an area are normal stages. Index 2 and above count as the
            // boss stage, which NextStargeButton uses to move on to the next area.
            GlobalParam.bossFlg = true;
        }
        else
        {
            GlobalParam.bossFlg = false;
        }

        // Builds the drop-table cache for this area, so later drop checks with the same ID reuse
        // it.
        GetDoropItem.GetBuildList(GlobalParam.AreaID);
    }

	void BuildPlayerUnit()
	{
		// The prefab path is Player/Player followed by the unit ID. The instance is wired to the
		// camera and to setting, and other code reaches the player through setting.playerObj and
		// setting.playerScript.
		GameObject playerPrefab = Resources.Load("Player/Player" + GlobalParam.unitID) as GameObject;
		GameObject playerObj = GameObject.Instantiate(playerPrefab, Vector2.zero, playerPrefab.transform.rotation);
        playerObj.GetComponent<PlayerScript>().cameraControoler = cameraControoler;
        cameraControoler.Target = playerObj.transform;
		setting.playerObj = playerObj.transform;
		setting.playerScript = playerObj.GetComponent<PlayerScript>();
	}

    void CallTyutoreal1()
    {
        setting.tyutorealControoler.CallShowText(1);
    }
    void CallTyutoreal8()
    {
        setting.tyutorealControoler.CallShowText(8);
    }
    void CallTyutoreal12()
    {
        setting.tyutorealControoler.CallShowText(12);
    }
	void CallTyutoreal19()
	{
		setting.tyutorealControoler.CallShowText(19);
	}

    /// <summary>
    /// A fresh run clears the carried items and counters and seeds the starting skills and
    /// materials. A continued run keeps them and heals instead.
    /// </summary>
    void ResetGameData()
    {
        //最初のコンティニュー時に持ち帰るアイテムを初期化する
        if (!GlobalParam.contenueFlg)
        {
			GetState.getMaterialDataList.Clear();
			GlobalParam.getItemCount = 0;
			GlobalParam.getSkillCount = 0;
			GlobalParam.koCount = 0;
            //開始スキルを武器種ごとに設定
            GetState.GetSkillDataList(-1);
			GetState.GetMaterialDataList(-1, true);
        }
        //コンティニュー時はHP回復
        else
        {
            // The heal is max HP times abirty[28] percent, raised by abirty[29] percent and
            // truncated to int. Example: max 200, abirty[28]=10 and abirty[29]=50 give
            // 200*10/100*1.5 = 30, and the new total is clamped to max HP.
            int recoverHP = (int)(GlobalParam.playerMaxHP * GlobalParam.abirty[28] / 100.0f * (1.0f + GlobalParam.abirty[29] / 100.0f));
            if (recoverHP > 0)
            {
                GlobalParam.playerHP += recoverHP;
                if (GlobalParam.playerHP > GlobalParam.playerMaxHP)
                {
                    GlobalParam.playerHP = GlobalParam.playerMaxHP;
                }

                // The overhead bar, the UI bar and the UI text are all set so they agree with
                // GlobalParam.playerHP.
                setting.playerScript.hpBarSlider.value = GlobalParam.playerHP;
                setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
                setting.battleViwe.UIHPText.text = GlobalParam.playerHP + " / " + GlobalParam.playerMaxHP;

                // The heal effect follows the player and the floating number rises on the damage
                // canvas. Both are destroyed after two seconds.
                GameObject healEff = GameObject.Instantiate(setting.healEff, setting.playerScript._transForm.position, setting.healEff.transform.rotation);
                healEff.transform.parent = setting.playerScript._transForm;
                Destroy(healEff, 2);

                GameObject recoverText = GameObject.Instantiate(setting.battleViwe.recoverHPText, setting.playerScript._transForm.position, setting.playerScript._transForm.rotation);
                recoverText.GetComponent<Text>().text = "" + recoverHP;
                recoverText.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.5f);
                recoverText.transform.parent = setting.damageCanvas.transform;
                Destroy(recoverText, 2);
            }
        }

        // These reset on both fresh and continued runs. Total game time is reloaded from the pref
        // that SaveGameTotalTime writes.
        GlobalParam.ATKUP = 0;
        GlobalParam.torejyarCount = 0;
        GlobalParam.totalGameTime = PlayerPrefs.GetFloat("TotalGameTime");
    }

    void GetGameData()
    {
        // maxDistance is the x position past which Update declares the stage cleared.
        GlobalParam.maxDistance = 100000;
		GlobalParam.exivisonBossNum = 0;
		setting.enemyDataBuilder.InstanceEnemyData();
		healItemText[0].text = "x" + PlayerPrefs.GetInt("HealItem_0");
		healItemText[1].text = "x" + PlayerPrefs.GetInt("HealItem_1");
        GlobalParam.AutoSellFlg = false;
    }


    /// <summary>
    /// Two-phase step machine. While nextStep is NONE, it runs per-frame work for nowStep.
    /// Otherwise it runs the entry actions for nextStep, promotes it to nowStep and clears
    /// nextStep, so each request's entry runs once, on the next Update after the request.
    /// </summary>
    void Update()
    {
        //ステップが変わった時
        if (GlobalParam.nextStep == GlobalParam.STEP.NONE)
        {
            switch (GlobalParam.nowStep)
            {
                //開始待機中
                case GlobalParam.STEP.GAMESTANDBY:
                    // Distance tracks the player's x even before play starts. After 2 seconds of
                    // scaled time the GAME step is requested and addTime goes back to zero.
                    GlobalParam.distance = setting.playerObj.transform.position.x;
                    addTime += Time.deltaTime;
                    if (addTime > 2.0f)
                    {
                        addTime = 0.0f;
                        GlobalParam.nextStep = GlobalParam.STEP.GAME;
                    }
                    break;
                //ゲーム中
                case GlobalParam.STEP.GAME:
                    // When the time scale is not 1, it is restored after 0.05 s counted in scaled
                    // deltaTime. A lower scale therefore stretches the real wait: at 0.5 it takes
                    // about 0.1 s of real time.
                    if (Time.timeScale != 1)
                    {
                        if (addTimeScalTime >= 0.05f)
                        {
                            Time.timeScale = 1;
                            addTimeScalTime = 0;
                        }
                        addTimeScalTime += Time.deltaTime;
                    }
                    GlobalParam.distance = setting.playerObj.transform.position.x;

                    // Passing maxDistance requests GAMECLEAR and clamps distance to the maximum.
                    if (GlobalParam.distance > GlobalParam.maxDistance)
                    {
                        GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
                        GlobalParam.distance = GlobalParam.maxDistance;
                    }
                    break;
                //ゲームクリア
                case GlobalParam.STEP.GAMECLEAR:
                    // Runs once, gameOrverTime seconds after the clear. Normal stages open the
                    // goal door with a sound, while battle zones show alert 23 when
                    // exivisonBattleFlg is set and alert 19 otherwise.
                    if (!gameClearFlg)
                    {
                        addTime += Time.deltaTime;
                        if (addTime > gameOrverTime)
                        {
                            addTime = 0.0f;
                            gameClearFlg = true;
                            if (!GlobalParam.battleZoneFlg)
                            {
                                goalFloor.GetComponent<Animator>().Play("OpenDoor_Animation");
                                setting.soundController.SoundPlay(86);
                            }
                            else if (GlobalParam.exivisonBattleFlg)
                            {
                                setting.ararrtControoler.ShowArrart(23);
                            }
                            else
                            {
                                setting.ararrtControoler.ShowArrart(19);
                            }

                            

                            setting.playerScript.animator.Play("Victory");
                            // Outside battle zones, a first clear shows tutorial 8 in place of the
                            // clear buttons. In every other case the buttons appear at once.
                            if (PlayerPrefs.GetInt("TrainingTyutorealFlg8") == 0 && !GlobalParam.battleZoneFlg)
                            {
                                Invoke("CallTyutoreal8", 1);
                            }
                            else
                            {
                                ShowGameClearButton();
                            }

                            setting.playerScript.cameraControoler.DoCameraTween();
                        }
                    }
                    // Same restore as in GAME. It is repeated here because the GAME case no longer
                    // runs after the step changes.
                    if (Time.timeScale != 1)
                    {
                        if (addTimeScalTime >= 0.05f)
                        {
                            Time.timeScale = 1;
                            addTimeScalTime = 0;
                        }
                        addTimeScalTime += Time.deltaTime;
                    }
                    break;
                //ゲームオーバー
                case GlobalParam.STEP.GAMEOVER:
                    // After the delay, the backdrop and the game-over window appear once, guarded
                    // by the same gameClearFlg as the clear step.
                    if (!gameClearFlg)
                    {
                        addTime += Time.deltaTime;
                        if (addTime > gameOrverTime)
                        {
                            gameClearFlg = true;
                            setting.backSeet.SetActive(true);

                                ShowGameOverWindow();
                        }
                    }
                    if (Time.timeScale != 1)
                    {
                        if (addTimeScalTime >= 0.05f)
                        {
                            Time.timeScale = 1;
                            addTimeScalTime = 0;
                        }
                        addTimeScalTime += Time.deltaTime;
                    }
                    setting.playerScript.animator.PlayInFixedTime("Vampire_Death", -1);

                    break;
            }
        }
        else
        {
            switch (GlobalParam.nextStep)
            {
                //開始待機中
                case GlobalParam.STEP.GAMESTANDBY:
                    setting.battleViwe.StartShowGameText(0);
                    break;
                //ゲーム中
                case GlobalParam.STEP.GAME:
                    break;
                //ゲームクリア
                case GlobalParam.STEP.GAMECLEAR:
                    // Clear entry: stops the BGM, plays the victory sounds, kills the remaining
                    // enemies, hides the controls and the player's HP bar, and stores the soul
                    // count as NowEXP.
                    setting.soundController.CallBGMStop();
                    //勝利画面時の音
                    setting.soundController.SoundPlay((int)SOUND.ID.SFX_21);
                    //対人戦の勝利BGM
                    if (GlobalParam.battleZoneFlg)
                    {
                        setting.soundController.SoundPlay((int)SOUND.ID.SOUND_VOICE_45);
                    }
                    setting.battleViwe.StartShowGameText(1);
                    EnemyAllDestroy();
                    mainButtonObj.SetActive(false);
                    setting.playerScript.hpBar.gameObject.SetActive(false);
                    PlayerPrefs.SetString("NowEXP", setting.battleViwe.getSoulNum.ToString());

					// Rewards differ by mode. An exhibition battle saves its ID and adds column 13
					// of its ExivisonBattleData row to BattlePoints. A battle-zone win saves the
					// rank and adds 10 UnlockPoint, and a normal boss clear raises LastClearArea
					// to this area if it is not already higher.
					if (GlobalParam.exivisonBattleFlg)
					{
						PlayerPrefs.SetInt("NowExbisonID", GlobalParam.exivisonBattleID);
						PlayerPrefs.SetInt("BattlePoints", PlayerPrefs.GetInt("BattlePoints") + GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, 13]);
						setting.soundController.SoundPlay((int)SOUND.ID.SOUND_VOICE_46);
					}
					else if (GlobalParam.battleZoneFlg)
					{
						PlayerPrefs.SetInt("NowRank", GlobalParam.battleRank);
						PlayerPrefs.SetInt("UnlockPoint", PlayerPrefs.GetInt("UnlockPoint") + 10);
						setting.soundController.SoundPlay((int)SOUND.ID.SOUND_VOICE_46);
					}
					else
					{
						if (GlobalParam.bossFlg && PlayerPrefs.GetInt("LastClearArea") <= GlobalParam.AreaID)
						{
							PlayerPrefs.SetInt("LastClearArea", GlobalParam.AreaID);
						}
						setting.battleViwe.dropParObj.SetActive(false);
					}
                    break;
                //ゲームオーバー
                case GlobalParam.STEP.GAMEOVER:
                    // Game-over entry. In a battle zone the first object tagged Enemy plays its
                    // victory animation; elsewhere the drop gauge is hidden.
                    setting.soundController.SoundPlay((int)SOUND.ID.SFX_22);
                    //対人戦の敗北BGM
                    if (GlobalParam.battleZoneFlg)
                    {
                        setting.soundController.SoundPlay((int)SOUND.ID.SOUND_VOICE_44);
                    }
                    setting.soundController.CallBGMStop();
                    setting.battleViwe.StartShowGameText(2);
                    
                    PlayerPrefs.SetString("NowEXP", setting.battleViwe.getSoulNum.ToString());
					if (GlobalParam.battleZoneFlg)
					{
						GameObject enemyObj = GameObject.FindGameObjectWithTag("Enemy");
						if (enemyObj != null)
						{
							enemyObj.GetComponent<EnemyScript>().StartVictoryAnimation();
						}
					}
					else
					{
						setting.battleViwe.dropParObj.SetActive(false);
					}
                    break;
            }

            // Promotion happens after the entry switch, so code that reads nowStep during an entry
            // action still sees the previous step.
            GlobalParam.nowStep = GlobalParam.nextStep;
            GlobalParam.nextStep = GlobalParam.STEP.NONE;
        }
    }

    void EnemyAllDestroy()
    {
        // Only enemies that have an EnemyScript and are not already dead get DoDead, so a second
        // call does not repeat it for the same enemy.
        GameObject[] enemys = GameObject.FindGameObjectsWithTag("Enemy");
        for (int i = 0; i < enemys.Length; i++)
        {
            if (enemys[i].GetComponent<EnemyScript>() != null)
            {
                if (!enemys[i].GetComponent<EnemyScript>().deadFlg)
                {
                    enemys[i].GetComponent<EnemyScript>().DoDead();
                }
            }
        }
    }

    void ShowResult()
    {
		// Opens the material window with arguments -1 and 2 over the backdrop. On game over it
		// also hides the game-over window so the two do not overlap.
		materialWindow.OpenWindow(-1,2);
		setting.backSeet.SetActive(true);

		if (GlobalParam.nowStep == GlobalParam.STEP.GAMEOVER)
		{
			gameOverWindow.SetActive(false);
		}
    }

    public void ShowGameOverWindow()
    {
        setting.backSeet.SetActive(true);

        // Outside battle zones, the first game over shows tutorial 3 in place of the window.
        // Otherwise the window opens and the main controls hide. The ad button shows only when
        // CheckGameOverAdButton allows it and the run is not a battle zone.
        if (PlayerPrefs.GetInt("TrainingTyutorealFlg3") == 0 && !GlobalParam.battleZoneFlg)
        {
            setting.tyutorealControoler.CallShowText(3);
        }
        else
        {
            gameOverWindow.SetActive(true);
            mainButtonObj.SetActive(false);
            if (setting.aDController.unityAdsButton.CheckGameOverAdButton() && !GlobalParam.battleZoneFlg)
            {
                AdButtonObj.SetActive(true);
            }
            else
            {
                AdButtonObj.SetActive(false);
            }
        }
    }

    public void ShowGameClearButton()
    {
        // Battle zones reuse the game-over window for their result, with the ad button forced off.
        // Other modes show gameClearObj.
        if (GlobalParam.battleZoneFlg)
        {
            gameOverWindow.SetActive(true);
            mainButtonObj.SetActive(false);
            AdButtonObj.SetActive(false);
        }
        else
        {
            gameClearObj.SetActive(true);
        }
    }

    /// <summary>
    /// On a cleared stage with at least one item or skill, the first press opens the result window
    /// with auto-sell on, and the second press takes the save path. With nothing collected, the
    /// first press saves and leaves. In any other step it just shows the interstitial and fades
    /// home after 1 s.
    /// </summary>
    public void BackHomeButton()
    {
        gameOverWindow.SetActive(false);
        gameClearObj.SetActive(false);
        setting.skillControoler.SkillChageTimeReflesh();

        if (GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR)
        {
            setting.backSeet.SetActive(false);
			if (GlobalParam.getSkillCount + GlobalParam.getItemCount > 0 && !ShowResultFlg)
			{
				materialWindow.CheckitemFlg = false;
                GlobalParam.AutoSellFlg = true;
				ShowResult();
				ShowResultFlg = true;
			}
			else
			{
				SaveGetItems();
                if (GlobalParam.battleZoneFlg)
                {
                    // The ending is queued only for a non-exhibition battle-zone clear at rank 0
                    // while EndingFlg is still 0. GoEnding then loads Event at 1.5 s, before
                    // GoHome would load Home at 2 s.
                    if (!GlobalParam.exivisonBattleFlg && GlobalParam.battleRank == 0 && PlayerPrefs.GetInt("EndingFlg") == 0)
                    {
                        Invoke("MoveEnding", 1);
                    }
                }
                else
                {
                    setting.battleViwe.BackHomeAnimation();
                }
				InterStatiol ();
				Invoke("MoveHome", 1.5f);
			}
        }
        else
        {
            InterStatiol();
            Invoke("MoveHome", 1.0f);
        }
    }

	/// <summary>
	/// Counts calls in the ADCount pref and shows an interstitial on the fourth or later call when
	/// one is ready, then resets the count. Example: calls 1 to 3 store 1, 2 and 3. The fourth
	/// shows the ad and stores 0, or stores 4 if none is ready, and the next call with an ad ready
	/// shows it.
	/// </summary>
	public void InterStatiol ()
	{
		int count = 0;
		int maxCount = 4;
		if (PlayerPrefs.HasKey ("ADCount")) {
			count = PlayerPrefs.GetInt ("ADCount");		
		}
		count++;		
		if (GoogleMobileAd.IsInterstitialReady && count >= maxCount) {
			GoogleMobileAd.ShowInterstitialAd ();
			count = 0;
		}
		PlayerPrefs.SetInt ("ADCount", count);
	}

	void MoveEnding()
	{
		//画面暗転して移動
		setting.blackFeed.SetActive(true);
		// Plays the fade tween backwards to darken the screen. Half a second later GoEnding sets
		// endingFlg and loads the Event scene.
		setting.blackFeed.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		Invoke("GoEnding", 0.5f);
	}

	void GoEnding()
	{
		GlobalParam.endingFlg = true;
		Application.LoadLevel("Event");
	}

	public void ShowGetItemButton()
	{
		materialWindow.CheckitemFlg = true;
		ShowResult();
	}

    void MoveHome()
    {
        //画面暗転して移動
        setting.blackFeed.SetActive(true);
        // Same fade as MoveEnding, then the Home scene loads 0.5 s later.
        setting.blackFeed.GetComponent<DOTweenAnimation>().DOPlayBackwards();
        Invoke("GoHome", 0.5f);
    }

    void GoHome()
    {
        Application.LoadLevel("Home");
    }

    /// <summary>
    /// Sets contenueFlg so the next Main scene's ResetGameData keeps the collected items and heals.
    /// After a boss stage the area advances and the stage index resets to 0; otherwise only the
    /// stage index rises. Main loads 2.5 s later, after the area move animation.
    /// </summary>
    public void NextStargeButton()
    {
        gameClearObj.SetActive(false);
        setting.backSeet.SetActive(true);
        GlobalParam.contenueFlg = true;
        if (GlobalParam.bossFlg)
        {
             GlobalParam.AreaID++;
            GlobalParam.AreaStageID = 0;


        }
        else
        {
            GlobalParam.AreaStageID++;
        }

        setting.battleViwe.AreaMoveAnimation();
        Invoke("MoveMain", 2.5f);
    }

    void MoveMain()
    {
		Application.LoadLevel("Main");
    }

    /// <summary>
    /// Endless coroutine that ticks once per second. It only saves the time and samples the
    /// position while the step is GAME.
    /// </summary>
    IEnumerator SaveGameTotalTime()
    {
        while (true)
        {
            if (GlobalParam.nowStep == GlobalParam.STEP.GAME)
            {
                PlayerPrefs.SetFloat("TotalGameTime", GlobalParam.totalGameTime);

                //プレイヤーが落下リスポーン中じゃなかったらプレイヤーがすりぬけじゃないかを１秒おきにチェック
                //1フレーム前にチャックで上から自由落下で落ちて、リスポーンするとそのリスポーンした時に床の判定がないと
                //下に延々と落下して、最後のチェックからどこまで下に落ちたかを確認することでそれを防止する
                if (!setting.playerScript.foolDownFlg)
                {
                    if (setting.playerScript.IsGrounded())
                    {
                        if (setting.playerScript._transForm.position.y > -1)
                        {
                            playerPastTimePos = setting.playerObj.position;
                        }
                    }
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    public void OffBlackFeed()
    {
        setting.blackFeed.SetActive(false);
    }

    public void CloseDungeonWindow()
    {
        setting.backSeet.SetActive(false);
        dungeonControoler.gameObject.SetActive(false);
        gameClearObj.SetActive(true);
    }

	/// <summary>
	/// Pauses by zeroing the time scale and setting nowStep to NONE, which no case in Update
	/// handles, so step logic stops until CloseStopButton restores both saved values. Dialog 4 asks
	/// for confirmation.
	/// </summary>
	public void StopButton()
	{
		tmpTimeScal = Time.timeScale;
		Time.timeScale = 0;
		tmpStep = GlobalParam.nowStep;
		GlobalParam.nowStep = GlobalParam.STEP.NONE;
		yesNoButtonControoler.ShowYesNoWindow (4, 0, 0);
	}

	public void CloseStopButton()
	{
		Time.timeScale = tmpTimeScal;
		GlobalParam.nowStep = tmpStep;
	}

	/// <summary>
	/// Walks the first getItemCount + getSkillCount entries of getMaterialDataList, so the list
	/// must hold at least that many. An ATK of -20000 adds one to the KyoukaItem_ count for that
	/// ID, -10000 sends the entry down the skill path, and any other value down the item path. In
	/// both paths, an entry whose rarity is at or below the saved auto-sell rarity becomes gems
	/// instead of being stored.
	/// </summary>
	public void SaveGetItems()
	{
		long[] itemParam = new long[17];
		for (int i = 0; i < GlobalParam.getItemCount + GlobalParam.getSkillCount; i++)
		{

			if (GetState.getMaterialDataList [i].ATK == -20000)
			{
				PlayerPrefs.SetInt ("KyoukaItem_" + GetState.getMaterialDataList [i].ID, PlayerPrefs.GetInt ("KyoukaItem_" + GetState.getMaterialDataList [i].ID) + 1);
			}
			else if (GetState.getMaterialDataList [i].ATK == -10000)
			{
				if (PlayerPrefs.GetInt ("AutoSkillSellRearty") >= GetState.getMaterialDataList [i].rearty)
				{
					AutoSkillSell (i, GetState.getMaterialDataList [i].rearty);
				}
				else
				{
					// Skill layout: slot 1 is zero, and slots 6 and 7 come from
					// PlayerData.SkillDatas for this ID. Special IDs and their effects fill slots
					// 8 to 13, then rarity, level and count take 14 to 16.
					itemParam [0] = GetState.getMaterialDataList [i].ID;
					itemParam [1] = 0;
					itemParam [2] = GetState.getMaterialDataList [i].DEF;
					itemParam [3] = GetState.getMaterialDataList [i].param1;
					itemParam [4] = GetState.getMaterialDataList [i].param2;
					itemParam [5] = GetState.getMaterialDataList [i].param3;
					itemParam [6] = PlayerData.SkillDatas [GetState.getMaterialDataList [i].ID, 6];
					itemParam [7] = PlayerData.SkillDatas [GetState.getMaterialDataList [i].ID, 7];
					itemParam [8] = GetState.getMaterialDataList [i].Sp_id1 ;
					itemParam [9] = GetState.getMaterialDataList [i].Sp_id_kouka1 ;
					itemParam [10] = GetState.getMaterialDataList [i].Sp_id2 ;
					itemParam [11] = GetState.getMaterialDataList [i].Sp_id_kouka2 ;
					itemParam [12] = GetState.getMaterialDataList [i].Sp_id3 ;
					itemParam [13] = GetState.getMaterialDataList [i].Sp_id_kouka3 ;
					itemParam [14] = GetState.getMaterialDataList [i].rearty;
					itemParam [15] = GetState.getMaterialDataList [i].Level;
					itemParam [16] = GetState.getMaterialDataList [i].getNum;
					GetState.SetSkillData (itemParam, -1);
				}
			}
			else
			{
				if (PlayerPrefs.GetInt ("AutoItemSellRearty") >= GetState.getMaterialDataList [i].rearty)
				{
					AutoItemSell (i, GetState.getMaterialDataList [i].rearty);
				}
				else
				{
					// Item layout: ATK goes in slot 1, special IDs and their effects in 6 to 11,
					// and rarity, level and count in 12 to 14, with slot 16 set to 0.
					itemParam [0] = GetState.getMaterialDataList [i].ID;
					itemParam [1] = GetState.getMaterialDataList [i].ATK;
					itemParam [2] = GetState.getMaterialDataList [i].DEF;
					itemParam [3] = GetState.getMaterialDataList [i].param1;
					itemParam [4] = GetState.getMaterialDataList [i].param2;
					itemParam [5] = GetState.getMaterialDataList [i].param3;
					itemParam [6] = GetState.getMaterialDataList [i].Sp_id1 ;
					itemParam [7] = GetState.getMaterialDataList [i].Sp_id_kouka1 ;
					itemParam [8] = GetState.getMaterialDataList [i].Sp_id2 ;
					itemParam [9] = GetState.getMaterialDataList [i].Sp_id_kouka2 ;
					itemParam [10] = GetState.getMaterialDataList [i].Sp_id3 ;
					itemParam [11] = GetState.getMaterialDataList [i].Sp_id_kouka3 ;
					itemParam [12] = GetState.getMaterialDataList [i].rearty;
					itemParam [13] = GetState.getMaterialDataList [i].Level;
					itemParam [14] = GetState.getMaterialDataList [i].getNum;
					itemParam [16] = 0;
					GetState.SetItemData (itemParam, -1);
				}


			}
		}

	}

	/// <summary>
	/// Adds the BuyPoint gems for this rarity to haveGem and saves the total to the Gem pref, after
	/// checking the item auto-sell threshold again.
	/// </summary>
	void AutoItemSell(int dataIndex, int rearty)
	{
		if (PlayerPrefs.GetInt ("AutoItemSellRearty") >= rearty)
		{
			GlobalParam.haveGem += BuyPoint (rearty);
			PlayerPrefs.SetInt ("Gem", GlobalParam.haveGem);
		}
	}

	/// <summary>
	/// Same as AutoItemSell, but checked against the skill auto-sell threshold.
	/// </summary>
	void AutoSkillSell(int dataIndex, int rearty)
	{
		if (PlayerPrefs.GetInt ("AutoSkillSellRearty") >= rearty)
		{
			GlobalParam.haveGem += BuyPoint (rearty);
			PlayerPrefs.SetInt ("Gem", GlobalParam.haveGem);
		}
	}

	/// <summary>
	/// Gem value per rarity: 0 to 5 give 1, 2, 3, 5, 8 and 12, and any other rarity gives 1.
	/// Example: rarity 4 sells for 8 gems.
	/// </summary>
	int BuyPoint(int rearty)
	{
		int result = 1;
		switch (rearty)
		{
		case 0:
			result = 1;
			break;
		case 1:
			result = 2;
			break;
		case 2:
			result = 3;
			break;
		case 3:
			result = 5;
			break;
		case 4:
			result = 8;
			break;
		case 5:
			result = 12;
			break;
		}
		return result;
	}
}
