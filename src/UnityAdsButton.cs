/*
 * Shows or hides the ad buttons in the Home scene based on timestamps kept in PlayerPrefs. Start
 * polls once a second until the cooldown has passed, then shows the buttons and stops polling. The
 * other checks only report whether their own cooldowns have passed.
 */
using UnityEngine;
using System.Collections;

public class UnityAdsButton : MonoBehaviour {
	public ADController aDController;
	public SoundController soundControler;
	bool gameOverAdFlg;
	public string placementId = "rewardedVideo";
	public string gameId = "YOUR_GAME_ID";

	// Use this for initialization
	void Start () {
		// Polling runs only in the Home scene.
		if (Application.loadedLevelName == "Home" ){
			StartCoroutine ("CheckAdButtonCrutin");
			CheckAdButton ();



		}
	}

	public void ShowAd () {
		
		if (Application.loadedLevelName == "Home") {
			if (!GlobalParam.loginAdButton) {
				GlobalParam.windowOpenFlg [1] = true;
			} 
		}

	}

	IEnumerator CheckAdButtonCrutin () {
		while (true) {
			CheckAdButton ();
			yield return new WaitForSeconds (1f);
		}
	}
		

	void CheckAdButton () {
		gameOverAdFlg = false;
		if (CheckShowAdButtonEnable ()) {
			aDController.adMovieButton [0].SetActive (true);
			// The second button also requires tutorial 4 to have been closed, which
			// TyutorealControoler records under this key.
			if (PlayerPrefs.GetInt("TrainingTyutorealFlg4") != 0) {
				aDController.adMovieButton [1].SetActive (true);
			} else {
				aDController.adMovieButton [1].SetActive (false);
			}

			StopCoroutine ("CheckAdButtonCrutin");
		} else {
			aDController.adMovieButton [0].SetActive (false);
			aDController.adMovieButton [1].SetActive (false);
		}
	}

	/// <summary>
	/// A missing timestamp counts as expired. The TimeSpan parts combine so that anything from 9
	/// minutes up passes: 8 min 59 s gives Minutes 8 and fails, 9 min gives Minutes 9 and passes,
	/// and any full hour or day passes whatever the minutes.
	/// </summary>
	public bool CheckShowAdButtonEnable () {
		gameOverAdFlg = false;
		if (PlayerPrefs.HasKey ("AdButtonTime")) {
			string temp = PlayerPrefs.GetString ("AdButtonTime");
			System.DateTime storedDate = System.DateTime.Parse (temp);
			System.TimeSpan passTime = System.DateTime.Now - storedDate;
			if (passTime.Minutes > 8 || passTime.Hours >= 1 || passTime.Days >= 1) {
				gameOverAdFlg = true;
			}
		} else {
			gameOverAdFlg = true;
		}
		return gameOverAdFlg;
	}

	public bool CheckShowBattleAdButtonEnable () {
		gameOverAdFlg = false;
		if (PlayerPrefs.HasKey ("GetBattleShearButtonTime")) {
			string temp = PlayerPrefs.GetString ("GetBattleShearButtonTime");
			long tempTime = System.Convert.ToInt64 (temp);
			// The stored value is DateTime ticks. Dividing by TicksPerSecond and then by 60 gives
			// whole minutes, and 4320 minutes is three days.
			long timeDiff = (System.DateTime.Now.Ticks - tempTime) / System.TimeSpan.TicksPerSecond / 60;
			if (timeDiff >= 4320) {
				gameOverAdFlg = true;
			}
		} else {
			gameOverAdFlg = true;
		}
		return gameOverAdFlg;
	}

	public bool CheckGameOverAdButton () {
		bool showFlg = false;
		if (!PlayerPrefs.HasKey ("GameOverAdButtonTime")) {
			showFlg = true;
		}
		if (PlayerPrefs.HasKey ("GameOverAdButtonTime")) {
			string temp = PlayerPrefs.GetString ("GameOverAdButtonTime");
			System.DateTime storedDate = System.DateTime.Parse (temp);
			System.TimeSpan passTime = System.DateTime.Now - storedDate;

			// Same part-by-part test with a higher threshold: 20 min 59 s fails and 21 min passes.
			if (passTime.Minutes > 20 || passTime.Hours >= 1 || passTime.Days >= 1) {
				showFlg = true;
			}
		} else {
			showFlg = true;
		}
		return showFlg;
	}
}
