/*
 * Drives the stage-clear popup. OpenWindow shows it over the backdrop with the clear time, then
 * gives each plate its index and a back-reference before showing it. ShowText1 to ShowText3 reveal
 * the text lines with sounds, and EndEff tears down the level-up effect. CloseButton leaves for
 * home only when getRewordNum equals rewordNum; otherwise it shows alert 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageClearWindow : MonoBehaviour {

	public StageClearPlate[] plate;

	public Text[] text;

	public  GameObject newRecordMark;

	public int rewordNum;

	private int getRewordNum;

	public GameControoler gameControoler;

		public  Sprite blodBunasIcon;

		public GameObject[] levelUpEff;

		public SpriteRenderer levelUpItemIcon;

		public Atlas itemAtlas;

		public TextMesh levelUpText;

		public GameObject buttonObj;


	public void OpenWindow(){

		gameControoler.setting.backSeet.SetActive(true);

		gameObject.SetActive(true);

		// For example, 125.5 seconds gives Floor(125.5 / 60) = 2, shown as "02", and 5.5 shown as
		// "05.50", so the display reads 02:05.50.
		text[0].text = (Mathf.Floor (GlobalParam.totalGameTime / 60)).ToString ("00") + ":" +
			(GlobalParam.totalGameTime % 60).ToString ("00.00") + " 秒";

		for(int i = 0; i < plate.Length; i++){

			// Plates are wired up before ShowPlate runs, so they can report back by id.
			plate[i].stageClearWindow = this;

			plate[i].id = i;

			plate[i].ShowPlate();
		}
		
	}

	void ShowText1(){

		text[0].gameObject.SetActive(true);
		
		gameControoler.setting.soundController.SoundPlay (5);
		
	}

	void ShowText2(){

		text[1].gameObject.SetActive(true);

		gameControoler.setting.soundController.SoundPlay (5);

	}

	void ShowText3(){

		text[2].gameObject.SetActive(true);
		
		gameControoler.setting.soundController.SoundPlay (6);

	}

	public void CloseButton(){

		if(rewordNum == getRewordNum){

			gameControoler.setting.backSeet.SetActive(false);

			gameObject.SetActive(false);

			gameControoler.BackHomeButton ();
		}
		else{
			gameControoler.setting.ararrtControoler.ShowArrart (5);

		}

	}


	public void GetReword(int id){

	}

	/// <summary>
	/// Hides the icon and all three level-up effects, then restores the window, its button and the
	/// backdrop.
	/// </summary>
	void EndEff(){
		
		levelUpItemIcon.gameObject.SetActive (false);
		
		levelUpEff[0].SetActive(false);
		
		levelUpEff[1].SetActive(false);
		
		levelUpEff[2].SetActive(false);

		gameObject.SetActive(true);

		buttonObj.SetActive (true);
			gameControoler.setting.backSeet.SetActive(true);
		
	}

	

}
