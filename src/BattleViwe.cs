/*
 * Drives the battle HUD: the EXP bar and level, the drop-rate bonus readout, streak popups for
 * knock-outs, combos and parries, pickup notices, speech bubbles, and the player's exit
 * animations. Start loads EXP and level from PlayerPrefs and, in normal stages only, starts
 * UpdateLoop. UpdateLoop polls the GlobalParam counters every 0.1 s and turns each increase into a
 * popup that raises GlobalParam.dropAddPar. Every frame, Update moves the displayed bonus and EXP
 * a step toward their real values, and DoGoldCounter calls DoLevelUp when the displayed EXP
 * reaches the threshold. Popups close through Invoke timers that are cancelled and restarted on
 * each new event, so a burst of events keeps a single popup open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class BattleViwe : MonoBehaviour
{
    public Text UIHPText;       //HPテキスト
    public Text UIEXPText;      //EXPテキスト

    public Slider UIhpBarSlider;   //HPバー
    public Slider UIEXPBarSlider;  //EXPバー

    /// <summary>
    /// Index 0 shows the stage title and the clear message, and index 1 the loss message.
    /// ShowGameText activates these objects, and nothing in this class deactivates them.
    /// </summary>
    public GameObject[] gametext;

    /// <summary>
    /// Gives access to the player, sound, home-menu and ad controllers. The animations and the Home
    /// branch of HideMaterialGetInfoPlate dereference it, so it must be assigned.
    /// </summary>
    public SettingManerger		setting;

	public Text			distanceText;
	public Text			totalGameTimeText;

	public Color[]		damageTextColor;
    public GameObject recoverHPText;

	/// <summary>
	/// The EXP value currently drawn on the bar and label. DoGoldCounter steps it toward getSoulNum
	/// so the number counts up instead of jumping.
	/// </summary>
	long				tmpExp;
	/// <summary>
	/// EXP required for the current level. It is both the slider's maxValue and the level-up
	/// threshold checked in DoGoldCounter.
	/// </summary>
	long				nextEXP;
	public Text			levelText;

	public Text			nanidoText;
	public Text			dropPar;
	public GameObject	dropParObj;

	public	DOTweenAnimation[]	soulSprite;
	/// <summary>
	/// The real EXP total. It is parsed from the "NowEXP" PlayerPrefs string in Start, raised by
	/// GetSoul, and lowered by the spent threshold on each level-up.
	/// </summary>
	public	long				getSoulNum;
	public	DOTweenAnimation	GetMaterialInfoPlate;
	public	Text				GetMaterialInfoText;

	/// <summary>
	/// Opening rich-text color tags. Every message that uses one closes it with &lt;/color&gt;.
	/// Stones use fixed slots 2 to 4; skills and equipment index it with values taken from
	/// MaterialData.
	/// </summary>
	public	string[]			colorString;
	public	GameObject			areaMoveEff;
	GameObject instanceAreaMoveEff;

	/// <summary>
	/// Knock-outs already turned into popups. UpdateLoop compares GlobalParam.koCount with this
	/// value and handles one increase per pass. The combo and parry counters below work the same
	/// way.
	/// </summary>
	int							tmpKOCount;
	public	Text 				KOCount;
	
	public TweenScale			koTextTween;
	
	int							tmpComboCount;
	public Text 				ComboCount;
	
	public TweenScale			ComboTextTween;
	public	GameObject			conboCountObj;
	
	int							tmpParyCount;
	public Text 				paryCount;
	
	public TweenScale			paryTextTween;
	public	GameObject			paryCountObj;
	
	/// <summary>
	/// The bonus value currently shown in dropPar. ShowDropPar steps it toward
	/// GlobalParam.dropAddPar a little each frame.
	/// </summary>
	int							tmpAddDropPar;
	/// <summary>
	/// Set by every streak handler. While it is true, UpdateLoop shrinks the bonus about once a
	/// second.
	/// </summary>
	bool						DropParDownFlg;
	/// <summary>
	/// Grows by 0.1 on each UpdateLoop pass and is reset when it passes 1.0.
	/// </summary>
	float						dropParDownTime;

	public	GameObject			KOcountObj;
	public	Text				KOCountTitleText;
	public	Text				ComboCountTitleText;
	public	Text				ParyCountTitleText;
	
	/// <summary>
	/// Four tier colors. ShowDropPar picks one by comparing the real bonus with 300, 600 and 900.
	/// </summary>
	public	Color[]				dropParColor;
	public GameObject			levelUpText;
    public GameObject 			levelUpEff;

    /// <summary>
    /// Speech bubble. In shawtText and ShawtImage, slot 0 is the player side and slot 1 the enemy
    /// side; ShowShawtWindow shows one slot and hides the other.
    /// </summary>
    public	GameObject			shawtWindow;
    public	Text[]				shawtText;
    public	Image[]				ShawtImage;
	/// <summary>
	/// Portrait atlases. GetShawtText and GetRankerText use unitAtlas when the line's portrait type
	/// is 0 and unitAtlas2 otherwise.
	/// </summary>
	public	Atlas				unitAtlas;
	public	Atlas				unitAtlas2;
    public	Atlas				playerAtlas;
    public	Color[]				shawtColor;
    public Text 				enemyNameText;
    
    /// <summary>
    /// True while a bubble is open. It blocks optional bubbles until CloseShawtWindow clears it.
    /// </summary>
    bool						ShowShawtFlg;
    
    /// <summary>
    /// Its _ClipDown is set to match the chosen atlas: 0.835 for unitAtlas and 0.588 for
    /// unitAtlas2.
    /// </summary>
    public _2dxFX_Clipping 		clipping;

	/// <summary>
	/// Player alpha used by PlayerAlfa. It drops 0.067 per step, so after 15 steps (1.5 s) it is 1
	/// − 1.005 = −0.005 and the sprite is fully transparent.
	/// </summary>
	private float cahngeAlpha = 1.0f;

		

	// Use this for initialization
	void Start ()
	{
		// The shared counters are zeroed on every scene load. This keeps counts left from a
		// previous battle from replaying as popups against the tmp counters, which start at 0.
		GlobalParam.koCount 		= 0;
		GlobalParam.paryCount 		= 0;
		GlobalParam.conboCount		= 0;
		GlobalParam.dropAddPar		= 0;

		// In the Home scene all battle HUD setup is skipped. Only Update and the pickup plate
		// methods run there.
		if (Application.loadedLevelName != "Home")
		{
			nextEXP	        	= GetState.GetNextEXP(PlayerPrefs.GetInt("PlayerLevel"));
			// NowEXP is stored as a string and parsed with Convert.ToInt64. A non-numeric stored
			// value throws here.
			getSoulNum      	= System.Convert.ToInt64(PlayerPrefs.GetString("NowEXP"));
			// Starting the displayed value equal to the real one keeps the counter from animating
			// on scene start.
			tmpExp				= getSoulNum;
			UIEXPText.text 		= GlobalParam.GEtNum(getSoulNum) + " / " + GlobalParam.GEtNum(nextEXP);
			UIEXPBarSlider.maxValue = nextEXP;
			UIEXPBarSlider.value 	= getSoulNum;
			
			// A langage of 0 selects Japanese text; any other value selects English. Exhibition
			// and arena battles hide the drop-rate object and don't start UpdateLoop, so streak
			// popups and bonus decay run only in normal stages.
			if (GlobalParam.langage == 0)
			{
				if (GlobalParam.exivisonBattleFlg)
				{
					nanidoText.text = "エキシビジョンバトル\n" + 
										GameData.ExivisonTitleJP[GlobalParam.exivisonBattleID];
					dropParObj.SetActive(false);
				}
				else if (GlobalParam.battleZoneFlg)
				{
					nanidoText.text = "地下闘技場\n" + 
										EnemyData.RankerName[GlobalParam.battleRank] + "戦";
					dropParObj.SetActive(false);
				}
				else
				{
					// Floor and stage are shown 1-based. For example, AreaID 0 and AreaStageID 2
					// give "フロア 1\nステージ 3".
					nanidoText.text = "フロア " + (GlobalParam.AreaID + 1) + 
										"\nステージ " + (GlobalParam.AreaStageID + 1);
					StartCoroutine("UpdateLoop");
				}
			}
			else
			{
				if (GlobalParam.exivisonBattleFlg)
				{
					nanidoText.text = GameData.ExivisonTitleEN[GlobalParam.exivisonBattleID];
					dropParObj.SetActive(false);
				}
				else if (GlobalParam.battleZoneFlg)
				{
					nanidoText.text = "Arena" +  "\nVS " + EnemyData.RankerNameEN[GlobalParam.battleRank];
					dropParObj.SetActive(false);
				}
				else
				{
					nanidoText.text = "Floor " + (GlobalParam.AreaID + 1) + 
										"\nStage " + (GlobalParam.AreaStageID + 1);
					StartCoroutine("UpdateLoop");
				}
			}
			
			KOCount.text = tmpKOCount.ToString();
			ComboCount.text = tmpComboCount.ToString();

			// Syncing the shown bonus with the global value keeps Update from stepping at once.
			// GetDropPar's result is divided by 100 and printed with one decimal, so a result of
			// 1250 reads "12.5%".
			tmpAddDropPar = GlobalParam.dropAddPar;
			dropPar.text = (GetState.GetDropPar(tmpAddDropPar) / 100f).ToString("F1") + "%";

			tmpKOCount 	= GlobalParam.koCount;
			KOCount.text = tmpKOCount.ToString();
			// PlayerLevel is stored zero-based and displayed plus one, so a stored 4 shows "5".
			levelText.text = (PlayerPrefs.GetInt("PlayerLevel") + 1).ToString();
		}
	}

	/// <summary>
	/// Type 0 shows the stage banner, type 1 the victory text and type 2 the loss text. The
	/// coroutine is started by name.
	/// </summary>
	public void StartShowGameText(int type)
	{
		StartCoroutine("ShowGameText", type);
	}

	/// <summary>
	/// Types 0 and 1 share gametext[0] and restart all its child DOTween animations. Type 2 uses
	/// gametext[1] and only sets its text. Arena battles ("battleZoneFlg") get YOU WIN / YOU LOSE
	/// instead of STAGE CLEAR / GAME OVER.
	/// </summary>
	IEnumerator ShowGameText(int type)
	{
		if (type == 0)
		{
			gametext[type].SetActive(true);
			DOTweenAnimation[] anime = gametext[type].GetComponentsInChildren<DOTweenAnimation>();
			
			for (int i = 0; i < anime.Length; i++)
			{
				anime[i].DORestart();
			}

			if (GlobalParam.langage == 0)
			{
				if (GlobalParam.exivisonBattleFlg)
				{
					gametext[type].GetComponent<Text>().text = "エキシビジョンバトル\n" + 
																GameData.ExivisonTitleJP[GlobalParam.exivisonBattleID];
				}
				else if (GlobalParam.battleZoneFlg)
				{
					gametext[type].GetComponent<Text>().text = "地下闘技場\n" + 
																EnemyData.RankerName[GlobalParam.battleRank] + "戦";
				}
				else
				{
					// The banner uses the compact "floor - stage" form, 1-based, for example "1 -
					// 3".
					gametext[type].GetComponent<Text>().text = (GlobalParam.AreaID + 1) + 
																" - " + (GlobalParam.AreaStageID + 1);
				}
			}
			else
			{
				if (GlobalParam.exivisonBattleFlg)
				{
					gametext[type].GetComponent<Text>().text = GameData.ExivisonTitleEN[GlobalParam.exivisonBattleID];
				}
				else if (GlobalParam.battleZoneFlg)
				{
					gametext[type].GetComponent<Text>().text = "Arena" +  "\nVS " + EnemyData.RankerNameEN[GlobalParam.battleRank];
				}
				else
				{
					gametext[type].GetComponent<Text>().text = (GlobalParam.AreaID + 1) + 
																" - " + (GlobalParam.AreaStageID + 1);
				}
			}
			yield return new WaitForSeconds(3.0f);
		}
		else if (type == 1)
		{
			gametext[0].SetActive(true);
			DOTweenAnimation[] anime = gametext[0].GetComponentsInChildren<DOTweenAnimation>();
			
			for (int i = 0; i < anime.Length; i++)
			{
				anime[i].DORestart();
			}

			if (GlobalParam.battleZoneFlg)
			{
				gametext[0].GetComponent<Text>().text = "YOU WIN";
			}
			else
			{
				gametext[0].GetComponent<Text>().text = "STAGE CLEAR";
			}

			yield return new WaitForSeconds(2.5f);
		}
		else if (type == 2)
		{
			// A loss shows gametext[1].
			gametext[1].SetActive(true);
			
			if (GlobalParam.battleZoneFlg)
			{
				gametext[1].GetComponent<Text>().text = "YOU LOSE";
			}
			else
			{
				gametext[1].GetComponent<Text>().text = "GAME OVER";
			}
		}
	}

	/// <summary>
	/// Only the real total changes here. Update sees getSoulNum differ from tmpExp and lets
	/// DoGoldCounter animate the bar, which also handles any level-up.
	/// </summary>
	public	void GetSoul(long num)
	{
		getSoulNum += num;
		soulSprite[0].DORestart();
	}



	/// <summary>
	/// MaterialData[1] selects the kind of reward. −20000 is a reinforcement stone whose tier is
	/// MaterialData[0]. −10000 is a skill, colored by [14], with level [16] and name index [0]. Any
	/// other value is equipment, colored by [12], with level [13] and name index [0]. A dataIndex
	/// of −1 turns the message into "inventory full, not obtained".
	/// </summary>
	public	void GetMaterial(int dataIndex, long[]	MaterialData)
	{
		GetMaterialInfoPlate.gameObject.SetActive(true);
		GetMaterialInfoPlate.DORestart();
		
		if (GlobalParam.langage == 0)
		{
			if (MaterialData[1] == -20000)
			{
				// A stone tier outside 0–2 matches no case, so the plate reopens showing its
				// previous text.
				switch (MaterialData[0])
				{
				case 0:
					GetMaterialInfoText.text = colorString[2] + "強化石の欠片</color>を手に入れた！";
					break;
				case 1:
					GetMaterialInfoText.text = colorString[3] + "強化石</color>を手に入れた！";
					break;
				case 2:
					GetMaterialInfoText.text = colorString[4] + "上質な強化石</color>を手に入れた！";
					break;
				}
			}
			else if (MaterialData[1] == -10000)
			{
				if (dataIndex == -1)
				{
					GetMaterialInfoText.text = "<color=#ff0000>これ以上スキルを持てません！</color>\n" + colorString[MaterialData[14]] + "Lv." + 
												(MaterialData[16]) + " " + PlayerData.SkillNameJp[MaterialData[0]] + "</color>を手に入れることはできなかった!";
				}
				else
				{
					GetMaterialInfoText.text = colorString[MaterialData[14]] + "Lv." + 
												(MaterialData[16]) + " " + PlayerData.SkillNameJp[MaterialData[0]] + "</color>を手に入れた！";
				}
			}
			else
			{
				if (dataIndex == -1)
				{
					GetMaterialInfoText.text = "<color=#ff0000>これ以上装備品を持てません！</color>\n" + colorString[MaterialData[12]] + "Lv." + 
												(MaterialData[13]) + " " + ItemData.ItemNameJp[MaterialData[0]] + "</color>を手に入れることはできなかった!";
				}
				else
				{
					GetMaterialInfoText.text = colorString[MaterialData[12]] + "Lv." + 
												(MaterialData[13]) + " " + ItemData.ItemNameJp[MaterialData[0]] + "</color>を手に入れた！";
				}
			}
		}
		else
		{
			if (MaterialData[1] == -20000)
			{
				switch (MaterialData[0])
				{
				case 0:
					GetMaterialInfoText.text = "You got a " + colorString[2] + "piece of reinforced stone</color>!";
					break;
				case 1:
					GetMaterialInfoText.text = "You got a " + colorString[3] + "reinforced stone</color>!";
					break;
				case 2:
					GetMaterialInfoText.text = "You got a " + colorString[4] + "fine reinforced stone</color>!";
					break;
				}
			}
			else if (MaterialData[1] == -10000)
			{
				if (dataIndex == -1)
				{
					GetMaterialInfoText.text = "<color=#ff0000>You can not have any more skills!</color>\nYou could not get an " + colorString[MaterialData[14]] + "Lv." + 
												(MaterialData[16]) + " " + PlayerData.SkillNameEn[MaterialData[0]] + "</color>!";
				}
				else
				{
					GetMaterialInfoText.text = "You got a " + colorString[MaterialData[14]] + "Lv." + 
												(MaterialData[16]) + " " + PlayerData.SkillNameEn[MaterialData[0]] + "</color>!";
				}
			}
			else
			{
				if (dataIndex == -1)
				{
					GetMaterialInfoText.text = "<color=#ff0000>You can not have any more items!</color>\nYou could not get an " + colorString[MaterialData[12]] + "Lv." + 
												(MaterialData[13]) + " " + ItemData.ItemNameEN[MaterialData[0]] + "</color>!";
				}
				else
				{
					GetMaterialInfoText.text = "You got a " + colorString[MaterialData[12]] + "Lv." + 
												(MaterialData[13]) + " " + ItemData.ItemNameEN[MaterialData[0]] + "</color>!";
				}
			}
		}
		
		// Cancelling first makes each new message restart the full 2 s. Without it, the timer from
		// an earlier message would close the plate early.
		CancelInvoke("StartHideMaterialGetInfoPlate");
		Invoke("StartHideMaterialGetInfoPlate", 2.0f);
		
	}
	
	/// <summary>
	/// Shows a fixed message for treasure types 0–4. Any other type reopens the plate with its old
	/// text. The same 2 s close timer is used as in GetMaterial.
	/// </summary>
	public	void GetTorejyar(int itemType)
	{
		GetMaterialInfoPlate.gameObject.SetActive(true);
		GetMaterialInfoPlate.DORestart();
		
		if (GlobalParam.langage == 0)
		{
			switch (itemType)
			{
			case 0:
				GetMaterialInfoText.text = "<color=#ffffff>リザレクト回数が１回増えた！</color>";
				break;
			case 1:
				GetMaterialInfoText.text = "<color=#ffcc00>25ゴールド</color>手に入れた！";
				break;
			case 2:
				GetMaterialInfoText.text = "<color=#ffffff>剣のレベルが１上がった！</color>";
				break;
			case 3:
				GetMaterialInfoText.text = "<color=#ffcc00>回復薬</color>を手に入れた！";
				break;
			case 4:
				GetMaterialInfoText.text = "<color=#ffffff>アビリティクリスタルを手に入れた！</color>";
				break;
			}
		}
		else
		{
			switch (itemType)
			{
			case 0:
				GetMaterialInfoText.text = "<color=#ffffff>Resurrections increased by 1!</color>";
				break;
			case 1:
				GetMaterialInfoText.text = "You got <color=#ffcc00>25 Gold</color>!";
				break;
			case 2:
				GetMaterialInfoText.text = "<color=#ffffff>Sword level increased by 1!</color>";
				break;
			case 3:
				GetMaterialInfoText.text = "You got <color=#ffcc00>Recovery salves</color>!";
				break;
			case 4:
				GetMaterialInfoText.text = "<color=#ffffff>You got an Ability Crystal!</color>";
				break;
			}
		}
		
		CancelInvoke("StartHideMaterialGetInfoPlate");
		Invoke("StartHideMaterialGetInfoPlate", 2.0f);
	}

	/// <summary>
	/// Plays the plate's tween in reverse, then deactivates the plate 0.5 s later, once the reverse
	/// tween has had time to run.
	/// </summary>
	void StartHideMaterialGetInfoPlate()
	{
		GetMaterialInfoPlate.DOPlayBackwards();
		CancelInvoke("HideMaterialGetInfoPlate");
		Invoke("HideMaterialGetInfoPlate", 0.5f);
	}

	void HideMaterialGetInfoPlate(){
		GetMaterialInfoPlate.gameObject.SetActive(false);
		// In Home, closing the plate also brings back the main-menu button and asks the ad
		// controller to show an ad.
		if (Application.loadedLevelName == "Home")
		{
			setting.homeControoler.meinMenuButton.SetActive(true);
			setting.aDController.ShowAd();
		}
	}

	/// <summary>
	/// The player plays InAnimation while PlayerAlfa fades, shrinks and lifts it. Making the body
	/// Kinematic stops gravity and collisions from moving it, so the upward drift comes only from
	/// PlayerAlfa's position changes.
	/// </summary>
	public	void AreaMoveAnimation()
	{
		setting.playerScript.animator.PlayInFixedTime("InAnimation", -1);
		StartCoroutine("PlayerAlfa");
		setting.playerObj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		setting.soundController.SoundPlay((int)SOUND_NAME.SOUND_BOSSDOWN);
	}
	
	/// <summary>
	/// Flips the sprite to face the other way and starts the run animation. PlayerMove then keeps
	/// the body moving left.
	/// </summary>
	public	void BackHomeAnimation()
	{
		setting.playerScript.animator.SetInteger("AnimState", 1);
		setting.playerScript.animator.PlayInFixedTime("Vampire_Run", -1);
		setting.soundController.SoundPlay((int)SOUND_NAME.SOUND_INSTANTDEATH);
		setting.playerScript.GetComponent<SpriteRenderer>().flipX = !setting.playerScript.GetComponent<SpriteRenderer>().flipX;
		StartCoroutine("PlayerMove");
	}
	
	/// <summary>
	/// Sets the velocity to −2 on x every 0.01 s, overriding any change from physics. The loop
	/// never exits, so the movement lasts until the coroutine is stopped or the object is disabled.
	/// </summary>
	IEnumerator PlayerMove()
	{
		while (true)
		{
			setting.playerScript.body2d.velocity = new Vector2(-2.0f, 0);
			yield return new WaitForSeconds(0.01f);
		}
	}
	
	/// <summary>
	/// Reverses the area-move effect's tween and hides the player object.
	/// </summary>
	void EndAreaMoveAnimation()
	{
		instanceAreaMoveEff.GetComponent<DOTweenAnimation>().DOPlayBackwards();
		setting.playerObj.gameObject.SetActive(false);
	}
	
	void MagicAnimation_Loop()
	{
		setting.playerScript.animator.PlayInFixedTime("MagicAnimation_Loop", -1);
	}

	/// <summary>
	/// Each 0.1 s the player's alpha drops 0.067, its scale is multiplied by 0.99 and it rises 0.01
	/// on y. After 15 steps (1.5 s) the scale is about 0.86 and the rise is 0.15. The loop has no
	/// exit of its own.
	/// </summary>
	IEnumerator PlayerAlfa()
	{
		while (true)
		{
			cahngeAlpha-= 0.067f;
			setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1,1,1,cahngeAlpha);
			setting.playerScript._transForm.localScale *= 0.99f;
			setting.playerScript._transForm.position = new Vector3(setting.playerScript._transForm.position.x,setting.playerScript._transForm.position.y + 0.01f, setting.playerScript._transForm.position.z);
			yield return new WaitForSeconds(0.1f);
		}
	}
	
	/// <summary>
	/// Each pass handles at most one increase per counter. If koCount jumps by 3, the three popups
	/// play over the next three passes (about 0.3 s).
	/// </summary>
	IEnumerator UpdateLoop()
	{
		while (true)
		{
			if (GlobalParam.koCount > tmpKOCount)
			{
				ShowKOCount();
			}

			if (GlobalParam.conboCount > tmpComboCount)
			{
				ShowComboCount();
			}

			if (GlobalParam.paryCount > tmpParyCount)
			{
				ShowParyCount();
			}

			if (DropParDownFlg)
			{
				dropParDownTime+=0.1f;

				// About once a second the bonus loses 15% of itself, truncated. For example, 1000
				// becomes 850, then 723 (850 − 127).
				if (dropParDownTime > 1.0f)
				{
					dropParDownTime = 0.0f;
					
					GlobalParam.dropAddPar -= (int)(GlobalParam.dropAddPar * 0.15f);

					if (GlobalParam.dropAddPar < 0)
					{
						GlobalParam.dropAddPar = 0;
						DropParDownFlg = false;
					}
				}
			}
			yield return new WaitForSeconds(0.1f);
		}
	}

	/// <summary>
	/// Runs in every scene. The two checks animate the displayed bonus and EXP one step per frame
	/// until they match their real values.
	/// </summary>
	void Update()
	{
		if (GlobalParam.dropAddPar != tmpAddDropPar)
		{
			ShowDropPar();
		}

		if (getSoulNum != tmpExp)
		{
			DoGoldCounter();
		}
	}

	/// <summary>
	/// The step size grows with the gap, by powers of ten going up and half that going down (5, 50,
	/// 500, 5000). A gap of +250 closes in 7 frames: two steps of +100, then five of +10. A gap of
	/// −30 takes five steps of −5, then five of −1.
	/// </summary>
	void ShowDropPar()
	{
		float tmpCount;
		tmpCount = GlobalParam.dropAddPar - tmpAddDropPar;

		if (tmpCount > 0)
		{
			if (tmpCount < 10)
			{
				tmpAddDropPar += 1;
			}
			else if (tmpCount < 100)
			{
				tmpAddDropPar += 10;
			}
			else if (tmpCount < 1000)
			{
				tmpAddDropPar += 100;
			}
			else if (tmpCount < 10000)
			{
				tmpAddDropPar += 1000;
			}
			else
			{
				tmpAddDropPar += 10000;
			}
		}
		else if (tmpCount < 0)
		{
			if (tmpCount > -10)
			{
				tmpAddDropPar -= 1;
			}
			else if (tmpCount > -100)
			{
				tmpAddDropPar -= 5;
			}
			else if (tmpCount > -1000)
			{
				tmpAddDropPar -= 50;
			}
			else if (tmpCount > -10000)
			{
				tmpAddDropPar -= 500;
			}
			else
			{
				tmpAddDropPar -= 5000;
			}
		}

		// Font size and color follow the real bonus, not the shown one, so the tier changes before
		// the number finishes counting.
		if (GlobalParam.dropAddPar > 900)
		{
			dropPar.fontSize = 62;
			dropPar.color = dropParColor[3];
		}
		else if (GlobalParam.dropAddPar > 600)
		{
			dropPar.fontSize = 59;
			dropPar.color = dropParColor[2];
		}
		else if (GlobalParam.dropAddPar > 300)
		{
			dropPar.fontSize = 56;
			dropPar.color = dropParColor[1];
		}
		else
		{
			dropPar.fontSize = 54;
			dropPar.color = dropParColor[0];
		}

		dropPar.text = (GetState.GetDropPar(tmpAddDropPar) / 100f).ToString("F1") + "%";
	}

	/// <summary>
	/// Every streak handler adds through here. The total is capped at 1100.
	/// </summary>
	void AddDropPar(int num)
	{
		GlobalParam.dropAddPar += num;

		if (GlobalParam.dropAddPar > 1100)
		{
			GlobalParam.dropAddPar = 1100;
		}
	}

	/// <summary>
	/// The bonus is 5 × count + 50, capped at 100. The 2nd KO adds 60 (shown "+0.6%"), and from the
	/// 10th KO on each adds 100. A first KO with the popup closed shows and adds nothing. The 1.5 s
	/// hide timer restarts on each call, but the count is kept, so a later KO reopens the popup.
	/// </summary>
	void ShowKOCount()
	{
		CancelInvoke("HideKOCount");
		Invoke("HideKOCount", 1.5f);
		tmpKOCount++;
		DropParDownFlg = true;

		int addPar;

		addPar = tmpKOCount * 5 + 50;
		
		if (addPar > 100)
		{
			addPar = 100;
		}
		
		if (KOcountObj.activeSelf)
		{
			// This count text is overwritten a few lines below by the bonus text, so the label
			// ends up showing "+x.x%".
			KOCount.text = tmpKOCount.ToString();
			koTextTween.ResetToBeginning();
			koTextTween.PlayForward();
			
			if (GlobalParam.langage == 0)
			{
				KOCountTitleText.text = tmpKOCount + "連続撃破";
			}
			else
			{
				KOCountTitleText.text = tmpKOCount + " K.O. Count";
			}

			KOCount.text = "+" + (addPar / 100f).ToString("F1") + "%";
			
			AddDropPar(addPar);
		}
		else if (tmpKOCount >= 2)
		{
			KOcountObj.SetActive(true);
			KOcountObj.GetComponent<TweenPosition>().ResetToBeginning();
			KOcountObj.GetComponent<TweenPosition>().PlayForward();
			
			if (GlobalParam.langage == 0)
			{
				KOCountTitleText.text = tmpKOCount + "連続撃破";
			}
			else
			{
				KOCountTitleText.text = tmpKOCount + " K.O. Count";
			}
			KOCount.text = "+" + (addPar / 100f).ToString("F1") + "%";
			
			AddDropPar(addPar);
		}
	}
	
	/// <summary>
	/// The bonus is count + 8, capped at 20. Two hits add 10 ("+0.1%"), and 12 or more hits add 20.
	/// As with KOs, the popup and the bonus start at the second hit.
	/// </summary>
	void ShowComboCount()
	{
		tmpComboCount++;
		DropParDownFlg = true;
		
		CancelInvoke("HideConboCount");
		Invoke("HideConboCount", 1.5f);

		int addPar;
		
		addPar = tmpComboCount + 8;
		
		if (addPar > 20)
		{
			addPar = 20;
		}
		
		if (conboCountObj.activeSelf)
		{
			ComboTextTween.ResetToBeginning();
			ComboTextTween.PlayForward();
			
			ComboCountTitleText.text = tmpComboCount + " Hit";
			ComboCount.text = "+" + (addPar / 100f).ToString("F1") + "%";
			
			AddDropPar(addPar);
		}
		else if (tmpComboCount >= 2)
		{
			conboCountObj.SetActive(true);
			conboCountObj.GetComponent<TweenPosition>().ResetToBeginning();
			conboCountObj.GetComponent<TweenPosition>().PlayForward();
			ComboCountTitleText.text = tmpComboCount + " Hit";
			ComboCount.text = "+" + (addPar / 100f).ToString("F1") + "%";
			
			AddDropPar(addPar);
		}
	}
	
	/// <summary>
	/// The bonus is 20 × count + 50, capped at 500. Unlike KOs and combos, the first parry already
	/// shows the popup and adds 70. The 23rd parry would give 510, so it is capped to 500.
	/// </summary>
	void ShowParyCount()
	{
		tmpParyCount++;
		DropParDownFlg = true;
		
		CancelInvoke("HideParyCount");
		Invoke("HideParyCount", 1.5f);

		int addPar;

		addPar = tmpParyCount * 20 + 50;
		
		if (addPar > 500)
		{
			addPar = 500;
		}
		
		if (paryCountObj.activeSelf)
		{
			paryCount.text = tmpComboCount.ToString();
			paryTextTween.ResetToBeginning();
			paryTextTween.PlayForward();
			
			if (GlobalParam.langage == 0)
			{
				ParyCountTitleText.text = tmpParyCount + "連続パリィ";
			}
			else
			{
				ParyCountTitleText.text = tmpParyCount + " Parrying Count";
			}

			paryCount.text = "+" + (addPar / 100f).ToString("F1") + "%";
			
			AddDropPar(addPar);
		}
		else if (tmpParyCount >= 2)
		{
			paryCountObj.SetActive(true);
			paryCountObj.GetComponent<TweenPosition>().ResetToBeginning();
			paryCountObj.GetComponent<TweenPosition>().PlayForward();
			
			if (GlobalParam.langage == 0)
			{
				ParyCountTitleText.text = tmpParyCount + "連続パリィ";
			}
			else
			{
				ParyCountTitleText.text = tmpParyCount + " Parrying Count";
			}

			paryCount.text = "+" + (addPar / 100f).ToString("F1") + "%";
			
			AddDropPar(addPar);
		}
		else if (tmpParyCount == 1)
		{
			paryCountObj.SetActive(true);
			paryCountObj.GetComponent<TweenPosition>().ResetToBeginning();
			paryCountObj.GetComponent<TweenPosition>().PlayForward();
			
			if (GlobalParam.langage == 0)
			{
				// A first parry shows a plain "パリィ" title in Japanese. English keeps the numbered
				// form, "1 Parrying Count".
				ParyCountTitleText.text = "パリィ";
			}
			else
			{
				ParyCountTitleText.text = tmpParyCount + " Parrying Count";
			}

			paryCount.text = "+" + (addPar / 100f).ToString("F1") + "%";
			
			AddDropPar(addPar);
		}
	}

	void HideParyCount()
	{
		paryCountObj.SetActive(false);
	}

	void HideConboCount()
	{
		conboCountObj.SetActive(false);
	}

	void HideKOCount()
	{
		KOcountObj.SetActive(false);
	}

	/// <summary>
	/// Subtracting the whole value sets the bonus to zero. Both the global counters and the tmp
	/// counters are zeroed, so UpdateLoop doesn't replay earlier counts as new popups.
	/// </summary>
	public	void ResetCount()
	{
		GlobalParam.dropAddPar -= (int)(GlobalParam.dropAddPar * 1.0f);

		if (GlobalParam.dropAddPar < 0)
		{
			GlobalParam.dropAddPar = 0;
		}

		KOcountObj.SetActive(false);
		paryCountObj.SetActive(false);
		conboCountObj.SetActive(false);

		GlobalParam.koCount 		= 0;
		GlobalParam.paryCount 		= 0;
		GlobalParam.conboCount		= 0;

		tmpComboCount 				= 0;
		tmpParyCount 				= 0;
		tmpKOCount 					= 0;
	}

	/// <summary>
	/// Counts the bar up with power-of-ten steps, up to 10,000,000 per frame. A gap of 12,345
	/// closes in 15 frames: 1 step of 10,000, then 2 of 1,000, 3 of 100, 4 of 10 and 5 of 1. A
	/// negative gap snaps straight to the real value.
	/// </summary>
	void DoGoldCounter()
	{
		float tmpCount;
		tmpCount = getSoulNum - tmpExp;

		if (tmpCount > 0)
		{
			if (tmpCount < 10)
			{
				tmpExp += 1;
			}
			else if (tmpCount < 100)
			{
				tmpExp += 10;
			}
			else if (tmpCount < 1000)
			{
				tmpExp += 100;
			}
			else if (tmpCount < 10000)
			{
				tmpExp += 1000;
			}
			else if (tmpCount < 100000)
			{
				tmpExp += 10000;
			}
			else if (tmpCount < 1000000)
			{
				tmpExp += 100000;
			}
			else if (tmpCount < 10000000)
			{
				tmpExp += 1000000;
			}
			else
			{
				tmpExp += 10000000;
			}
		}
		else if (tmpCount < 0)
		{
			tmpExp = getSoulNum;
		}

		UIEXPBarSlider.value = tmpExp;
		UIEXPText.text = GlobalParam.GEtNum(tmpExp) + " / " + GlobalParam.GEtNum(nextEXP);

		// The threshold is checked against the displayed value, so the level-up happens when the
		// bar visibly fills, not when the EXP is gained.
		if (tmpExp >= nextEXP)
		{
			DoLevelUp();
		}
	}

	/// <summary>
	/// Example: the threshold is 100 and the total is 130. Once the bar shows 100, the total drops
	/// to 30, the level and one unlock point are saved, and the bar counts 0→30 against the new
	/// threshold. If the leftover still exceeds the new threshold, a later frame levels up again.
	/// </summary>
	void DoLevelUp()
	{
		tmpExp = 0;
		getSoulNum -= GetState.GetNextEXP(PlayerPrefs.GetInt("PlayerLevel"));
		PlayerPrefs.SetInt("PlayerLevel", PlayerPrefs.GetInt("PlayerLevel") + 1);
		PlayerPrefs.SetString("NowEXP", getSoulNum.ToString());
		PlayerPrefs.SetInt("UnlockPoint", PlayerPrefs.GetInt("UnlockPoint") + 1);

		nextEXP		= GetState.GetNextEXP(PlayerPrefs.GetInt("PlayerLevel"));
		UIEXPBarSlider.maxValue = nextEXP;
		levelText.text = (PlayerPrefs.GetInt("PlayerLevel") + 1).ToString();

		// The effect uses levelUpText's rotation and is parented to the player so it follows them.
		// It is destroyed after 2 s.
		GameObject levelUpEffect = Instantiate(levelUpEff, setting.playerScript._transForm.position, levelUpText.transform.rotation);
		
		levelUpEffect.transform.parent = setting.playerObj.transform;
		Destroy(levelUpEffect, 2.0f);
	}

	/// <summary>
	/// A bubble can appear only for the player (unitID −1), for enemies whose EnemyDatas column 18
	/// is above 0, or for rankers. The chance is 25%, or 50% for rankers, and a ranker's shawtID 1
	/// is forced. When langage isn't 0, non-ranker bubbles are suppressed: the threshold becomes −1
	/// and the forced flag is cleared. GetShawtText reads only Jp tables for those bubbles.
	/// </summary>
	public	void ShowShawtWindow(int unitID, int shawtUnitID, int shawtID, bool MastShowFlg, string name, bool rankerFlg = false)
	{
		if (unitID == -1 || EnemyData.EnemyDatas[unitID, 18] > 0 || rankerFlg)
		{
			int showPar = 25;

			if (rankerFlg)
			{
				showPar = 50;

				if (shawtID == 1)
				{
					MastShowFlg = true;
				}
			}
			else if (GlobalParam.langage != 0)
			{
				showPar = -1;
				MastShowFlg = false;
			}
			
			if(Random.Range(0, 100) < showPar || MastShowFlg)
			{
				// An open bubble or a dead player blocks optional bubbles. A forced bubble
				// replaces whatever is showing.
				if (!ShowShawtFlg || MastShowFlg)
				{
					if (!setting.playerScript.deadFlg || MastShowFlg)
					{
						ShowShawtFlg = true;
						shawtWindow.SetActive(true);
						shawtWindow.GetComponent<TweenScale>().PlayForward();
						
						enemyNameText.text = name;
                  
                  if (unitID == -1)
						{
							ShawtImage[0].gameObject.SetActive(true);
							shawtText[0].gameObject.SetActive(true);
							ShawtImage[1].gameObject.SetActive(false);
							shawtText[1].gameObject.SetActive(false);
							
							ShawtImage[0].sprite = playerAtlas.sprite[GlobalParam.unitID];
							
							shawtText[0].text = GetShawtText(true, unitID, shawtID, shawtUnitID, rankerFlg);
							shawtWindow.GetComponent<Image>().color = shawtColor[0];
						}
						else
						{
							ShawtImage[1].gameObject.SetActive(true);
							shawtText[1].gameObject.SetActive(true);
							ShawtImage[0].gameObject.SetActive(false);
							shawtText[0].gameObject.SetActive(false);
							
							shawtText[1].text = GetShawtText(false, unitID, shawtID, shawtUnitID, rankerFlg);
							shawtWindow.GetComponent<Image>().color = shawtColor[1];
						}
						
						// Both pending timers are cancelled so the replaced bubble's schedule
						// can't close the new one. The bubble stays up 1.5 s, then HideShawt
						// shrinks it and closes it 0.2 s later.
						CancelInvoke("HideShawt");
						CancelInvoke("CloseShawtWindow");
						Invoke("HideShawt", 1.5f);
					}
				}
			}
		}
	}

	void HideShawt()
	{
		shawtWindow.GetComponent<TweenScale>().DOPlayBackwards();
		Invoke("CloseShawtWindow", 0.2f);
	}

	/// <summary>
	/// Resetting the tween means the next PlayForward grows the window from its starting scale.
	/// Clearing the flag lets optional bubbles show again.
	/// </summary>
	void CloseShawtWindow()
	{
		shawtWindow.SetActive(false);
		shawtWindow.GetComponent<TweenScale>().ResetToBeginning();
		ShowShawtFlg = false;
	}

	/// <summary>
	/// Enemy tables store two columns per line: column shawtID × 2 holds the text and the next
	/// column holds the portrait type as a numeric string. For example, shawtID 3 reads columns 6
	/// and 7. The text row is chosen by shawtUnitID, but the sprite index is unitID. This method
	/// also sets the enemy portrait and clipping as a side effect.
	/// </summary>
	string GetShawtText(bool playerFlg, int unitID, int shawtID, int shawtUnitID, bool rankerFlg)
	{
		string shawtText = string.Empty;
		int portraitType = 0;
		
		if (playerFlg)
		{
			shawtText = TextData.PlayerTextJp[GlobalParam.unitID, shawtID];
		}
		else
		{
			Debug.Log("unitID " + unitID + " + " + rankerFlg);
			if (rankerFlg)
			{
				shawtText = GetRankerText(shawtID, unitID);
			}
			else
			{
				// When column 18 equals 1, the lines come from UnitTextJp1. Any other positive
				// value uses UnitTextJp2.
				if (EnemyData.EnemyDatas[unitID, 18] == 1)
				{
					shawtText = TextData.UnitTextJp1[shawtUnitID, shawtID * 2 + 0];
					portraitType = System.Convert.ToInt32(TextData.UnitTextJp1[shawtUnitID, shawtID * 2 + 1]);
				}
				else
				{
					shawtText = TextData.UnitTextJp2[shawtUnitID, shawtID * 2 + 0];
					portraitType = System.Convert.ToInt32(TextData.UnitTextJp2[shawtUnitID, shawtID * 2 + 1]);
				}
				
				if (portraitType == 0)
				{
					clipping._ClipDown = 0.835f;
					ShawtImage[1].sprite = unitAtlas.sprite[unitID];
				}
				else
				{
					clipping._ClipDown = 0.588f;
					ShawtImage[1].sprite = unitAtlas2.sprite[unitID];
				}
			}
		}
		
		return shawtText;
	}

	/// <summary>
	/// Each ranker ID from 0 to 15, except 14, has its own table, and a random row is drawn on each
	/// call. For IDs where horseFlg is set, the sprite index comes from EnemyData.GesutRankerDatas
	/// instead of RankerDatas. ID 14 and unknown IDs return an empty string and leave the portrait
	/// unchanged.
	/// </summary>
	string GetRankerText(int shawtID, int unitID)
	{
		string shawtText = string.Empty;
		int portraitType = 0;
		int tmpRand = 0;

		bool horseFlg = false;
		bool negaiFlg = false;

		if (GlobalParam.langage == 0)
		{
			switch(unitID)
			{
			case 0:
				tmpRand = Random.Range(0, TextData.UnitTextJp3.GetLength(0));
				shawtText = TextData.UnitTextJp3[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp3[tmpRand, shawtID * 2 + 1]);
				break;
			case 1:
				tmpRand = Random.Range(0, TextData.UnitTextJp4.GetLength(0));
				shawtText = TextData.UnitTextJp4[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp4[tmpRand, shawtID * 2 + 1]);
				break;
			case 2:
				tmpRand = Random.Range(0, TextData.UnitTextJp5.GetLength(0));
				shawtText = TextData.UnitTextJp5[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp5[tmpRand, shawtID * 2 + 1]);
				break;
			case 3:
				tmpRand = Random.Range(0, TextData.UnitTextJp6.GetLength(0));
				shawtText = TextData.UnitTextJp6[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp6[tmpRand, shawtID * 2 + 1]);
				break;
			case 4:
				tmpRand = Random.Range(0, TextData.UnitTextJp7.GetLength(0));
				shawtText = TextData.UnitTextJp7[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp7[tmpRand, shawtID * 2 + 1]);
				break;
			case 5:
				tmpRand = Random.Range(0, TextData.UnitTextJp8.GetLength(0));
				shawtText = TextData.UnitTextJp8[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp8[tmpRand, shawtID * 2 + 1]);
				break;
			case 6:
				tmpRand = Random.Range(0, TextData.UnitTextJp9.GetLength(0));
				shawtText = TextData.UnitTextJp9[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp9[tmpRand, shawtID * 2 + 1]);
				break;
			case 7:
				tmpRand = Random.Range(0, TextData.UnitTextJp10.GetLength(0));
				shawtText = TextData.UnitTextJp10[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp10[tmpRand, shawtID * 2 + 1]);
				break;
			case 8:
				tmpRand = Random.Range(0, TextData.UnitTextJp11.GetLength(0));
				shawtText = TextData.UnitTextJp11[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp11[tmpRand, shawtID * 2 + 1]);
				break;
			case 9:
				tmpRand = Random.Range(0, TextData.UnitTextJp12.GetLength(0));
				shawtText = TextData.UnitTextJp12[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp12[tmpRand, shawtID * 2 + 1]);
				break;
			case 10:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextJp13.GetLength(0));
				shawtText = TextData.UnitTextJp13[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp13[tmpRand, shawtID * 2 + 1]);
				break;
			case 11:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextJp14.GetLength(0));
				shawtText = TextData.UnitTextJp14[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp14[tmpRand, shawtID * 2 + 1]);
				break;
			case 12:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextJp15.GetLength(0));
				shawtText = TextData.UnitTextJp15[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp15[tmpRand, shawtID * 2 + 1]);
				break;
			case 13:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextJp16.GetLength(0));
				shawtText = TextData.UnitTextJp16[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp16[tmpRand, shawtID * 2 + 1]);
				break;
			case 14:
				// ShowShawtWindow has already activated the window, so this hides it again. The
				// HideShawt timer scheduled afterwards still runs and clears ShowShawtFlg.
				shawtWindow.SetActive(false);
				negaiFlg = true;
				break;
			case 15:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextJp17.GetLength(0));
				shawtText = TextData.UnitTextJp17[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextJp17[tmpRand, shawtID * 2 + 1]);
				break;
			default:
				negaiFlg = true;
				break;
			}
		}
		else
		{
			switch(unitID)
			{
			case 0:
				tmpRand = Random.Range(0, TextData.UnitTextEN3.GetLength(0));
				shawtText = TextData.UnitTextEN3[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN3[tmpRand, shawtID * 2 + 1]);
				break;
			case 1:
				tmpRand = Random.Range(0, TextData.UnitTextEN4.GetLength(0));
				shawtText = TextData.UnitTextEN4[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN4[tmpRand, shawtID * 2 + 1]);
				break;
			case 2:
				tmpRand = Random.Range(0, TextData.UnitTextEN5.GetLength(0));
				shawtText = TextData.UnitTextEN5[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN5[tmpRand, shawtID * 2 + 1]);
				break;
			case 3:
				tmpRand = Random.Range(0, TextData.UnitTextEN6.GetLength(0));
				shawtText = TextData.UnitTextEN6[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN6[tmpRand, shawtID * 2 + 1]);
				break;
			case 4:
				tmpRand = Random.Range(0, TextData.UnitTextEN7.GetLength(0));
				shawtText = TextData.UnitTextEN7[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN7[tmpRand, shawtID * 2 + 1]);
				break;
			case 5:
				tmpRand = Random.Range(0, TextData.UnitTextEN8.GetLength(0));
				shawtText = TextData.UnitTextEN8[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN8[tmpRand, shawtID * 2 + 1]);
				break;
			case 6:
				tmpRand = Random.Range(0, TextData.UnitTextEN9.GetLength(0));
				shawtText = TextData.UnitTextEN9[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN9[tmpRand, shawtID * 2 + 1]);
				break;
			case 7:
				tmpRand = Random.Range(0, TextData.UnitTextEN10.GetLength(0));
				shawtText = TextData.UnitTextEN10[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN10[tmpRand, shawtID * 2 + 1]);
				break;
			case 8:
				tmpRand = Random.Range(0, TextData.UnitTextEN11.GetLength(0));
				shawtText = TextData.UnitTextEN11[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN11[tmpRand, shawtID * 2 + 1]);
				break;
			case 9:
				tmpRand = Random.Range(0, TextData.UnitTextEN12.GetLength(0));
				shawtText = TextData.UnitTextEN12[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN12[tmpRand, shawtID * 2 + 1]);
				break;
			case 10:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextEN13.GetLength(0));
				shawtText = TextData.UnitTextEN13[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN13[tmpRand, shawtID * 2 + 1]);
				break;
			case 11:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextEN14.GetLength(0));
				shawtText = TextData.UnitTextEN14[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN14[tmpRand, shawtID * 2 + 1]);
				break;
			case 12:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextEN15.GetLength(0));
				shawtText = TextData.UnitTextEN15[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN15[tmpRand, shawtID * 2 + 1]);
				break;
			case 13:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextEN16.GetLength(0));
				shawtText = TextData.UnitTextEN16[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN16[tmpRand, shawtID * 2 + 1]);
				break;
			case 14:
				shawtWindow.SetActive(false);
				negaiFlg = true;
				break;
			case 15:
				horseFlg = true;
				tmpRand = Random.Range(0, TextData.UnitTextEN17.GetLength(0));
				shawtText = TextData.UnitTextEN17[tmpRand, shawtID * 2 + 0];
				portraitType = System.Convert.ToInt32(TextData.UnitTextEN17[tmpRand, shawtID * 2 + 1]);
				break;
			default:
				negaiFlg = true;
				break;
			}
		}

		if (!negaiFlg)
		{
			if (portraitType == 0)
			{
				clipping._ClipDown = 0.835f;
				
				if (horseFlg)
				{
					ShawtImage[1].sprite = unitAtlas.sprite[EnemyData.GesutRankerDatas[unitID, 0]];
				}
				else
				{
					ShawtImage[1].sprite = unitAtlas.sprite[EnemyData.RankerDatas[unitID, 0]];
				}
			}
			else
			{
				clipping._ClipDown = 0.588f;
				
				if (horseFlg)
				{
					ShawtImage[1].sprite = unitAtlas2.sprite[EnemyData.GesutRankerDatas[unitID, 0]];
				}
				else
				{
					ShawtImage[1].sprite = unitAtlas2.sprite[EnemyData.RankerDatas[unitID, 0]];
				}
			}
		}

		return shawtText;
	}

	/// <summary>
	/// A num of 0 reports a normal recovery item; any other value reports the super version. The
	/// plate closes on the same 2 s timer as the pickup messages.
	/// </summary>
	public	void UseHealItem(int num)
	{
		GetMaterialInfoPlate.gameObject.SetActive(true);
		GetMaterialInfoPlate.DORestart();
		
		if (GlobalParam.langage == 0)
		{
			if (num == 0)
			{
				GetMaterialInfoText.text = "<color=#ffcc00>回復薬</color>を使った！";
			}
			else
			{
				GetMaterialInfoText.text = "<color=#ffcc00>超回復薬</color>を使った！";
			}
		}
		else
		{
			if (num == 0)
			{
				GetMaterialInfoText.text = "Used a <color=#ffcc00>Recovery salves</color>!";
			}
			else
			{
				GetMaterialInfoText.text = "Used a <color=#ffcc00>Super Recovery salves</color>!";
			}
		}
		
		CancelInvoke("StartHideMaterialGetInfoPlate");
		Invoke("StartHideMaterialGetInfoPlate", 2.0f);
	}
}
