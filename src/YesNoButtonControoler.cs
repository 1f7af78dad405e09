/*
 * Drives a confirmation dialog. ShowYesNoWindow stores an action type and two parameters and
 * writes a Japanese or English prompt. Button1 confirms and Button2 cancels, each switching on the
 * same type. The actions include opening a treasure box with tickets or gold, starting floor,
 * ranked or exhibition battles through delayed scene loads, changing units, learning abilities,
 * selling everything unprotected and raising power levels. Progress is kept in PlayerPrefs and
 * GlobalParam. Both buttons do nothing while GlobalParam.windowOpenFlg[1] is true, and type 2 has
 * no case in any switch.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class YesNoButtonControoler : MonoBehaviour {

	public Text text;
	public Text[] buttonLabel;
	public SettingManerger setting;
	public HomeControoler homeControoler;
	private int type;
	private int param1,param2;

	public GameObject demonPowerUpEff,demonPowerChageEff;
	public DOTweenAnimation[] backFeedObj;
	public GameObject torejarBoxPos;
	public GameObject torejyarObj;

	/// <summary>
	/// Must run before either button, since Button1 and Button2 read the type and parameters stored
	/// here; the buttons' labels are reset to YES and NO each time.
	/// </summary>
	public void ShowYesNoWindow(int _type,int _param1,int _param2){
		gameObject.SetActive (true);
		param1 = _param1;
		param2 = _param2;
		type = _type;
		buttonLabel [0].text = "YES";
		buttonLabel [1].text = "NO";
		// langage 0 picks the Japanese prompts; any other value picks the English branch.
		if (GlobalParam.langage == 0) {
			switch (type) {
			case 0:
				// With no tickets the prompt quotes the gold price from GetGatyaPoint, otherwise
				// the ticket count; Button1 follows the same order, spending a ticket first.
				if(PlayerPrefs.GetInt("ParkGatyaTcikets")<=0){
				text.text = "<color=#ffee88>" + GetState.GetGatyaPoint () + "</color>ゴールドを使って\n金の宝箱を開けますか？";
				}else{
					text.text = "お宝チケットを使って\n金の宝箱を開けますか？";
					text.text += "\n\n<color=#ffee88>お宝チケット:" + PlayerPrefs.GetInt("ParkGatyaTcikets") + "枚</color>";
				}
				break;
			case 1:
				// Indices are shown 1-based: param1 2 and param2 0 display as 3 - 1.
				text.text = "フロア\n<color=#ffee88>" + (_param1 + 1) + " - " + (_param2 + 1) + "</color>\nを開始しますか？";
				break;
			case 3:
				text.text = "ステージ\n<color=#ffee88>" + (_param1 + 1) + " - " + (_param2 + 1) + "</color>\nを開始しますか？";
				break;
			case 4:
				text.text = "諦めて\nゲームオーバーにしますか？";
				break;
			case 5:
				// Clearing windowOpenFlg[1] here is what lets the buttons act for this type, since
				// both return at once while it is true.
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "ジョブを" + PlayerData.UnitNameJP [param1] + "に\n変更しますか？";
				break;
			case 6:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = PlayerData.UnitNameJP [param2] + "の装備を" + PlayerData.UnitNameJP [param1] + "に移しますか？" + "\nレベル制限で装備できないアイテムは外されます";
				break;
			case 7:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "アビリティポイントを\n<color=#ffee88>" + PlayerData.UnitAbirtyDatas [param1, 2] + "</color>使って\nこのアビリティを\n習得しますか？";
				break;
			case 8:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "無双ランク" + (param1 + 1) + "位 <color=#ffee88>" + EnemyData.RankerName [param1] + "</color>に戦いを挑みますか？";
				break;
			case 9:
				GlobalParam.windowOpenFlg [1] = false;
				// param1 outside 0 to 3 leaves the category name empty.
				string resultName= string.Empty;
				switch (param1) {
				case 0:
					resultName = "武器";
					break;
				case 1:
					resultName = "防具";
					break;
				case 2:
					resultName = "アクセサリー";
					break;
				case 3:
					resultName = "スキル";
					break;
				}
				// allSellNum is shown as already set when the window opens; Button1 later resets
				// it and sums the sale itself.
				text.text = "保護していない" + resultName + "を\n<color=#ffee88>" + GlobalParam.allSellNum + "ゴールド</color>で\n全て売りますか？";
				break;
			case 10:
				GlobalParam.windowOpenFlg [1] = false;
				// The price is for the next level of power param1, looked up from its saved level
				// "MusouPower" plus param1.
				text.text = "無双パワーを\n<color=#ffee88>" + GetState.GetNeedMusouPowerPoints (param1,PlayerPrefs.GetInt("MusouPower" + param1)) + "</color>使って\nこの力を強化しますか？";
				break;
			case 11:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "エキシビジョンバトル\n<color=#ffee88>" + GameData.ExivisonTitleJP [param1] + "</color>\nを開始しますか？";
				break;
			case 12:
				GlobalParam.windowOpenFlg [1] = false;
				// Conversion doubles the points: 30 UnlockPoint shows as 30 to 60.
				text.text = "アビリティポイント <color=#ffee88>" + PlayerPrefs.GetInt ("UnlockPoint") + "</color> を\n無双パワー <color=#ffee88>" + PlayerPrefs.GetInt ("UnlockPoint") * 2 + "</color> に\n変換しますか？";
				break;
			default:
				break;
			}
		} else {
			switch (type) {
			case 0:
				if(PlayerPrefs.GetInt("ParkGatyaTcikets")<=0){
					text.text = "Do you use <color=#ffee88>" + GetState.GetGatyaPoint () + " gold</color> to open a gold treasure chest?";
				}else{
					text.text = "Do you use a treasure ticket to open a gold treasure chest?";
					text.text += "\n\n<color=#ffee88>Treasure tickets:" + PlayerPrefs.GetInt("ParkGatyaTcikets") + "</color>";
				}
				break;
			case 1:
				text.text = "Do you want to start floor \n<color=#ffee88>" + (_param1 + 1) + " - " + (_param2 + 1) +"</color>？";
				break;
			case 3:
				text.text = "ステージ\n<color=#ffee88>" + (_param1 + 1) + " - " + (_param2 + 1) + "</color>\nを開始しますか？";
				break;
			case 4:
				text.text = "諦めて\nゲームオーバーにしますか？";
				break;
			case 5:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "Do you want to change the job to the " + PlayerData.UnitNameEN[param1] + "?";
				break;
			case 6:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "Do you want to move the equipment of the " + PlayerData.UnitNameEN [param2] + " to the " + PlayerData.UnitNameEN [param1] + "?" + "\nItems that can not be equipped because of the level limit are removed.";
				break;
			case 7:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "Do you use <color=#ffee88>" + PlayerData.UnitAbirtyDatas [param1, 2] + "</color> ability points to learn this ability?";
				break;
			case 8:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "Do you want to fight for\nrank " + (param1 + 1) + "?";
				break;
			case 9:
				GlobalParam.windowOpenFlg [1] = false;
				string resultName= string.Empty;
				switch (param1) {
				case 0:
					resultName = "Weapons";
					break;
				case 1:
					resultName = "Armors";
					break;
				case 2:
					resultName = "Accessories";
					break;
				case 3:
					resultName = "Skills";
					break;
				}
				text.text = "Do you sell all \nthe unlocked " + resultName + " for \n<color=#ffee88>" + GlobalParam.allSellNum + " gold</color>?";
				break;
			case 10:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "Do you use <color=#ffee88>" + GetState.GetNeedMusouPowerPoints (param1,PlayerPrefs.GetInt("MusouPower" + param1)) + "</color> battle points to learn this power?";
				break;
			case 11:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "Do you want to start \n<color=#ffee88>" + GameData.ExivisonTitleEN [param1] + "</color>？";
				break;
			case 12:
				GlobalParam.windowOpenFlg [1] = false;
				text.text = "Do you exchange\n<color=#ffee88>" + PlayerPrefs.GetInt ("UnlockPoint") + "</color> ability points to \n<color=#ffee88>" + PlayerPrefs.GetInt ("UnlockPoint") * 2 + "</color> battle points?";
				break;
			default:
				break;
			}
		}

	}



	/// <summary>
	/// Carries out the confirmed action for the stored type; most branches hide the window and play
	/// a sound, and several clear windowOpenFlg[2].
	/// </summary>
	public void Button1 () {
		if (!GlobalParam.windowOpenFlg [1]) {
			switch (type) {
			case 0:
				// A box opens only when GetSkillIndex and GetItemDataIndex both return something
				// other than -1; otherwise alert 3 is shown and nothing is spent.
				if (GetState.GetSkillIndex () != -1 && GetState.GetItemDataIndex () != -1) {
					if (PlayerPrefs.GetInt ("ParkGatyaTcikets") > 0) {
						PlayerPrefs.SetInt ("ParkGatyaTcikets", PlayerPrefs.GetInt ("ParkGatyaTcikets") - 1);
						// The ticket badge is hidden once the count reaches 0, otherwise it shows
						// the remaining count.
						if (PlayerPrefs.GetInt ("ParkGatyaTcikets") == 0) {
							homeControoler.bage [0].SetActive (false);
						} else {
							homeControoler.bageText [0].text = PlayerPrefs.GetInt ("ParkGatyaTcikets").ToString ();
						}
						homeControoler.CloseYesNoWindow ();
						GetTorejyarBox ();
					} else {
						// Too little gold shows alert 2 and keeps the window open; with enough,
						// the box opens, the price is taken from "Gem" and haveGem is synced from
						// the saved value.
						if (GlobalParam.haveGem < GetState.GetGatyaPoint ()) {
							homeControoler.setting.ararrtControoler.ShowArrart (2);
						} else {
							homeControoler.CloseYesNoWindow ();
							GetTorejyarBox ();
							setting.soundController.SoundPlay (9);
							PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") - GetState.GetGatyaPoint ());
							GlobalParam.haveGem = PlayerPrefs.GetInt ("Gem");
						}
					}
				} else {
					setting.ararrtControoler.ShowArrart(3);
				}
				break;
			case 1:
				setting.soundController.SoundPlay (1);
				gameObject.SetActive (false);
				// In the Main scene the battle view animates and backSeet hides; in any other
				// scene the home controller animates.
				if (Application.loadedLevelName == "Main") {
					setting.battleViwe.AreaMoveAnimation ();
					setting.backSeet.SetActive (false);
				} else {
					setting.homeControoler.AreaMoveAnimation ();
				}
				// Fades for 2 s and then calls MoveMain, which sets AreaID to param1 for this
				// type.
				ChangeSean (false);
				break;
			case 3:
				setting.soundController.SoundPlay (1);
				gameObject.SetActive (false);
				setting.homeControoler.AreaMoveAnimation ();
				// The black overlay appears at 2 s and GoToFloor loads Main at 2.5 s, so the fade
				// shows before the load.
				Invoke ("ShowBlackEff", 2f);
				Invoke ("GoToFloor", 2.5f);
				break;
			case 4:
				setting.playerScript.Dead ();
				setting.gameControoler.CloseStopButton ();
				gameObject.SetActive (false);
				break;
			case 5:
				// Both unit-change types keep the equipment on confirm; only the cancel path for
				// type 6 drops it.
				ChangeUnit (true);
				break;
			case 6:
				ChangeUnit (true);
				break;
			case 7:
				// Unlocks the ability and then reopens the ability window at param2.
				CheckUnitAbirtyUnrock ();
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [2] = false;
				setting.homeControoler.weaponLevelUpWindow.unitAbrityWindow.OpenWindow (param2);
				break;
			case 8:
				setting.soundController.SoundPlay (1);
				gameObject.SetActive (false);
				setting.homeControoler.AreaMoveAnimation ();
				ChangeSean (false);
				GlobalParam.windowOpenFlg [2] = false;
				break;
			case 9:
				// param1 3 sells skills; every other value goes through the material list with
				// ProtectionItem and ItemData keys. Each unprotected entry's BuyPoint is added and
				// its saved key deleted, so two entries worth 100 and 50 give allSellNum 150,
				// added to haveGem and saved as "Gem". The selling window then reopens scrolled to
				// the top.
				if (param1 == 3) {
					GlobalParam.allSellNum = 0;
					for (int i = 0; i < GetState.haveSkillDataList.Count; i++) {
						if (PlayerPrefs.GetInt ("ProtectionSkill" + GetState.haveSkillDataList [i].dataIndex) != 1) {
							GlobalParam.allSellNum += GetState.BuyPoint (GetState.haveSkillDataList [i].rearty);
							PlayerPrefs.DeleteKey ("SkillData" + GetState.haveSkillDataList [i].dataIndex);
						}
					}
					GlobalParam.haveGem += GlobalParam.allSellNum;
					PlayerPrefs.SetInt ("Gem", GlobalParam.haveGem);
					setting.homeControoler.shopSellWindow.skillWindow.scrollPos = 0;
					setting.homeControoler.shopSellWindow.skillWindow.OpenBuyParkWindow ();
					setting.homeControoler.shopSellWindow.skillWindow.setting.soundController.SoundPlay (9);
				} else {
					GlobalParam.allSellNum = 0;
					for (int i = 0; i < GetState.haveMaterialDataList.Count; i++) {
						if (PlayerPrefs.GetInt ("ProtectionItem" + GetState.haveMaterialDataList [i].dataIndex) != 1) {
							GlobalParam.allSellNum += GetState.BuyPoint (GetState.haveMaterialDataList [i].rearty);
							PlayerPrefs.DeleteKey ("ItemData" + GetState.haveMaterialDataList [i].dataIndex);
						}
					}
					GlobalParam.haveGem += GlobalParam.allSellNum;
					PlayerPrefs.SetInt ("Gem", GlobalParam.haveGem);
					setting.homeControoler.shopSellWindow.scrollPos = 0;
					setting.homeControoler.shopSellWindow.OpenBuyParkWindow ();
					setting.homeControoler.shopSellWindow.setting.soundController.SoundPlay (9);
				}
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [1] = false;
				break;
			case 10:
				// Raises power param1 by one level and deducts param2, the cost the caller passed,
				// from BattlePoints; the price shown came from GetNeedMusouPowerPoints, not from
				// param2.
				PlayerPrefs.SetInt ("MusouPower" + param1, PlayerPrefs.GetInt ("MusouPower" + param1) + 1);
				PlayerPrefs.SetInt ("BattlePoints", PlayerPrefs.GetInt ("BattlePoints") - param2);
				setting.homeControoler.musouWindow.musouPoint.text = PlayerPrefs.GetInt ("BattlePoints").ToString ();
				setting.homeControoler.musouWindow.OpenWindow ();
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [2] = false;
				setting.soundController.SoundPlay (80);
				break;
			case 11:
				setting.homeControoler.exibisonWindow.gameObject.SetActive (false);
				setting.soundController.SoundPlay (1);
				gameObject.SetActive (false);
				setting.homeControoler.AreaMoveAnimation ();
				ChangeSean (false);
				GlobalParam.windowOpenFlg [2] = false;
				break;
			case 12:
				// UnlockPoint must be read before it is zeroed: 30 points add 60 to BattlePoints,
				// then UnlockPoint becomes 0.
				PlayerPrefs.SetInt ("BattlePoints", PlayerPrefs.GetInt ("BattlePoints") + PlayerPrefs.GetInt ("UnlockPoint") * 2);
				PlayerPrefs.SetInt ("UnlockPoint", 0);
				setting.homeControoler.musouWindow.musouPoint.text = PlayerPrefs.GetInt ("BattlePoints").ToString ();
				setting.homeControoler.musouWindow.OpenWindow ();
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [2] = false;
				setting.soundController.SoundPlay (80);
				break;
			default:
				break;
			}
		}
	}

	/// <summary>
	/// Shows the power-up effect and plays sound 18.
	/// </summary>
	void ShowEff(){
		demonPowerUpEff.SetActive (true);
		setting.soundController.SoundPlay (18);
	}

	/// <summary>
	/// Closes the home controller's treasure box window.
	/// </summary>
	void EndParkGatya(){
		setting.homeControoler.CloseGatyaWindow();
	}

	/// <summary>
	/// Schedules EndReflesh2 by name two seconds later.
	/// </summary>
	void EndReflesh(){
		Invoke ("EndReflesh2", 2);
	}
		
	/// <summary>
	/// Cancels the stored type. Most branches close the window and play sound 2; some also reopen
	/// the window the dialog came from.
	/// </summary>
	public void Button2 () {
		if (!GlobalParam.windowOpenFlg [1]) {
			switch (type) {
			case 0:
				homeControoler.CloseYesNoWindow();
				setting.soundController.SoundPlay (2);
				// Cancelling the treasure box also shows an ad.
				setting.aDController.ShowAd();
				break;
			case 1:
				setting.soundController.SoundPlay (2);
				// In Main the game controller's dungeon window reopens; elsewhere the home
				// controller's does.
				if (Application.loadedLevelName == "Main") {
					gameObject.SetActive (false);
					setting.gameControoler.dungeonControoler.gameObject.SetActive (true);
				} else {
					homeControoler.CloseYesNoWindow ();
					homeControoler.dungeonControoler.gameObject.SetActive (true);
				}
				break;
			case 3:
				homeControoler.CloseYesNoWindow ();
				setting.soundController.SoundPlay (2);
				homeControoler.dungeonControoler.gameObject.SetActive (true);
				break;
			case 4:
				setting.soundController.SoundPlay (2);
				gameObject.SetActive (false);
				setting.gameControoler.CloseStopButton ();
				break;
			case 5:
				setting.soundController.SoundPlay (2);
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [1] = false;
				break;
			case 6:
				// Declining to move the equipment still changes the unit, but every item slot is
				// emptied.
				ChangeUnit (false);
				break;
			case 7:
				setting.soundController.SoundPlay (2);
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [2] = false;
				break;
			case 8:
				gameObject.SetActive (false);
				setting.soundController.SoundPlay (2);
				GlobalParam.windowOpenFlg [2] = false;
				// Declining a ranked battle returns to the ranker list.
				setting.homeControoler.rankerWindow.gameObject.SetActive (true);
				break;
			case 9:
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [1] = false;
				setting.soundController.SoundPlay (2);
				break;
			case 10:
				setting.soundController.SoundPlay (2);
				gameObject.SetActive (false);
				GlobalParam.windowOpenFlg [2] = false;
				break;
			case 11:
				gameObject.SetActive (false);
				setting.soundController.SoundPlay (2);
				break;
			case 12:
				gameObject.SetActive (false);
				setting.soundController.SoundPlay (2);
				break;
			default:
				// An unhandled type still closes the dialog through the home controller.
				homeControoler.CloseYesNoWindow ();
				setting.soundController.SoundPlay (2);
				break;

			}
		}
	}

	public void CloseYesNoWindow () {
		gameObject.SetActive (false);
	}

	/// <summary>
	/// Runs 2.5 s after a type 3 confirm: clears windowOpenFlg[0], sets AreaID to param1 and loads
	/// Main.
	/// </summary>
	void GoToFloor () {
		GlobalParam.windowOpenFlg [0] = false;
		GlobalParam.AreaID = param1;
		Application.LoadLevel ("Main");
	}


	/// <summary>
	/// In Main the overlay tween plays backwards; in other scenes the overlay is only activated.
	/// </summary>
	void ShowBlackEff () {
		if (Application.loadedLevelName == "Main") {
			setting.blackFeed.SetActive (true);
			setting.blackFeed.GetComponent<DOTweenAnimation> ().DOPlayBackwards ();
		} else {
			setting.blackFeed.SetActive (true);
		}
	}


	/// <summary>
	/// Writes a fixed skill row into slot 0 for unit IDs 0 to 5, saves the unit and reloads Home.
	/// Any other ID saves the ID without writing a skill row. With equipeSlideFlg false the items
	/// stay behind: every item slot is emptied instead of passing to the new unit.
	/// </summary>
	void ChangeUnit (bool equipeSlideFlg) {
		switch (param1) {
		case 0:
			long [] skillData0 = new long[] { 33,33,15,0,0,0,0,0,0,0,0,1200,0,0,0,0,1 };
			GetState.SetSkillData (skillData0, 0);
			break;
		case 1:
			long [] skillData1 = new long[] { 4,4,100,-1,-1,1000,-1,-1,-1,-1,-1,1800,-1,-1,0,0,1 };
			GetState.SetSkillData (skillData1, 0);
			break;
		case 2:
			long [] skillData2 = new long[] { 28,28,110,50,7,100,-1,0,0,4,0,800,1,50,0,0,1 };
			GetState.SetSkillData (skillData2, 0);
			break;
		case 3:
			long [] skillData3 = new long[] { 8,8,-25,50,-1,-1,-1,-1,-1,-1,-1,1200,-1,-1,0,0,1 };
			GetState.SetSkillData (skillData3, 0);
			break;
		case 4:
			long [] skillData4 = new long[] { 23,23,70,5,10,200,125,0,0,1,0,1800,1,0,0,0,1 };
			GetState.SetSkillData (skillData4, 0);
			break;
		case 5:
			long [] unitSkillData = new long[] { 29,29,550,25,-1,20,90,0,20,0,0,900,1,250,0,1 };
			GetState.SetSkillData (unitSkillData, 0);
			break;
		default:
			break;
		}
		if (!equipeSlideFlg) {
			for (int i = 0; i < 5; i++) {
				PlayerPrefs.SetInt ("EpuipeMaterial_" + i, -1);
			}
		}
		GlobalParam.windowOpenFlg [1] = false;
		// The unit ID is saved after the skill row, then ChangeSean(true) reloads Home after 2 s.
		PlayerPrefs.SetInt ("NowUnitID", param1);
		setting.soundController.SoundPlay (1);
		ChangeSean (true);
	}
	/// <summary>
	/// Plays both backFeedObj tweens backwards and loads a scene 2 s later; on the Main path the
	/// tween durations are set to 2 s first, so the fade ends as the load starts. Only the first
	/// object is activated here.
	/// </summary>
	void ChangeSean (bool homeFlg) {
		if (homeFlg) {			
			Invoke ("MoveHome", 2f);
		} else {
			
			backFeedObj [0].duration = 2f;
			backFeedObj [1].duration = 2f;
			Invoke ("MoveMain", 2f);
		}
		backFeedObj [0].gameObject.SetActive (true);
		backFeedObj [0]. DOPlayBackwards ();
		backFeedObj [1]. DOPlayBackwards ();

	}

	void MoveHome () {
		Application.LoadLevel ("Home");
	}

	/// <summary>
	/// Sets battle globals from the stored type before loading Main: type 8 takes AreaID from
	/// column 1 of RankerDatas and records the rank, type 11 records the exhibition ID and leaves
	/// AreaID as it was, and any other type uses param1 as AreaID.
	/// </summary>
	void MoveMain () {
		GlobalParam.windowOpenFlg [0] = false;
		if (type == 8) {//ランカー戦ならRankIDを渡されている
			GlobalParam.battleZoneFlg = true;
			GlobalParam.exivisonBattleFlg = false;
			GlobalParam.AreaID = EnemyData.RankerDatas [param1, 1];
			GlobalParam.battleRank = param1;
		} else if (type == 11) {//エキシビジョン戦
			GlobalParam.battleZoneFlg = true;
			GlobalParam.exivisonBattleFlg = true;
			GlobalParam.exivisonBattleID = param1;
		} else {
			GlobalParam.exivisonBattleFlg = false;
			GlobalParam.battleZoneFlg = false;
			GlobalParam.AreaID = param1;
		}
		Application.LoadLevel ("Main");
	}

	/// <summary>
	/// An ability whose column 0 is -1 adds a unit slot with level 0 and opens the unit list unless
	/// the weapon window is showing. Every learned ability is then marked cleared, its column 2
	/// cost is taken from UnlockPoint, and the stats are recomputed.
	/// </summary>
	void CheckUnitAbirtyUnrock () {
		if (PlayerData.UnitAbirtyDatas [param1, 0] == -1) {
			int addUnitNum = PlayerPrefs.GetInt ("addUnitNum") + 1;
			PlayerPrefs.SetInt ("addUnitNum", addUnitNum);
			PlayerPrefs.SetInt ("PlayerLevel_" + addUnitNum, 0);//レベルは0で新規ね
			if (!setting.homeControoler.weaponLevelUpWindow.gameObject.activeSelf) {
				setting.homeControoler.unitListWindow.OpenWindow();
			}
		}
		setting.soundController.SoundPlay (10);
		PlayerPrefs.SetInt ("UnitAbirtyClear" + param1, 1);
		PlayerPrefs.SetInt ("UnlockPoint", PlayerPrefs.GetInt ("UnlockPoint") - PlayerData.UnitAbirtyDatas [param1, 2]);

		//	新しくステータスを獲得する
		GetState.GetPlayerStatsu ();
		// Counts every ability row marked cleared, including the one just learned.
		int abirtyCount = 0;
		for (int i = 0; i < PlayerData.UnitAbirtyDatas.GetLength (0); i++) {
			if (PlayerPrefs.GetInt ("UnitAbirtyClear" + i) == 1) {
				abirtyCount++;
			}
		}
		// At 105 or more cleared abilities one more unit slot is added, once no PlayerLevel_5 key
		// exists; with addUnitNum at 4 the new slot creates PlayerLevel_5, which blocks later
		// calls.
		if (abirtyCount >= 105) {
			if (!PlayerPrefs.HasKey ("PlayerLevel_5"))
			{
				int addUnitNum = PlayerPrefs.GetInt ("addUnitNum") + 1;
				PlayerPrefs.SetInt ("addUnitNum", addUnitNum);
				PlayerPrefs.SetInt ("PlayerLevel_" + addUnitNum, 0);//レベルは0で新規ね
				setting.ararrtControoler.ShowArrart (21);
				homeControoler.unitListWindow.OpenWindow ();
			}
		}
		// An open weapon window has its material view refreshed to show the new state.
		if (setting.homeControoler.weaponLevelUpWindow.gameObject.activeSelf) {
			setting.homeControoler.weaponLevelUpWindow.ShowMaterialWindow ();
		}
	}


	/// <summary>
	/// Spawns the treasure box at torejarBoxPos with a random rightward speed from 0.7 to 1 and an
	/// upward speed of 2.45, passes it setting, and hides the main menu button.
	/// </summary>
	void GetTorejyarBox () {
		GameObject torejyarBox = Instantiate (torejyarObj, torejarBoxPos.transform.position, torejyarObj.transform.rotation);
		torejyarBox.GetComponent<DestroyObj> ().setting = setting;
		torejyarBox.GetComponent<Rigidbody2D> ().velocity = new Vector2 (Random.Range (0.7f, 1f), Random.Range (2.45f, 2.45f));
		setting.homeControoler.meinMenuButton.SetActive (false);
	}

}
