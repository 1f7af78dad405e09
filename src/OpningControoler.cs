/*
 * Runs the story text sequence: the opening, or the ending when GlobalParam.endingFlg is set, in
 * Japanese when GlobalParam.langage is 0 and in English otherwise. Awake starts background music
 * and schedules the first line after one second. Each click then plays the label animation
 * backwards, shows the next row 0.3 seconds later typed out with DOTween, and locks further clicks
 * for three seconds. When the rows run out or skip is pressed, the opening loads the Home scene,
 * while the ending opens a closing window whose button records completion in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class OpningControoler : MonoBehaviour {

	public AudioClip[] audioClip;
	public Text TextLabel;

	public AudioSource audio;

	public GameObject feed;

	public GameObject endingWindow;

	public GameObject skipButton;

	int nowID;

	bool clickActive;

	int nowTextNum;

	AudioSource BGMObj;

	public AudioClip[] BGM;

	public GameObject instanceBGMObj;

	public SpriteRenderer enemySprite;

	public GameObject seenObj;

	int tmpTextNum;

	public Animator playerAnime;
	public Animator enemyAnime;

	public GameObject slashEff;

	bool NoClickFlg;

	bool DeadEnemyFlg;

	public GameObject backFeed;

	float cahngeAlpha = 1.0f;

	/// <summary>
	/// Rows are {text, font size}; the size string is parsed with int.Parse when the row is shown,
	/// so it must stay a plain integer.
	/// </summary>
	string[,] TyutorealTextJP = new string[,]{

		{"- 無 双 -","80"},
		{"生物として\n\n生まれたからには\n\n誰でも一度は夢見る\n\n「無双」","60"},
		{"他を圧倒し\n\n一騎当千の活躍をする","60"},
		{"そんな\n\n無双に憧れた者たちが\n\n集う大会がある","60"},
		{"最強の無双者を決める\n\n闘技会","60"},
		{"その名も","60"},
		{"天\n下\n一\n無\n双\n会","140"},
		{"この大会で\n\n頂点に立った者は\n\n全ての無双を超越した\n\n真の無双者として","60"},
		{"- 無双王 -\n\nの称号が\n\n与えられるのだった","60"},
		{"生まれ落ちた時から\n\n額に無双のアザがあった\n\nあなたは","60"},
		{"無双王となるため\n\nこの大会に挑むのだった","60"},
	};

	string[,] TyutorealTextEN = new string[,]{
		{"Nonstop Battle","100"},
		{"Everyone dreams of\n\nbecoming the best.","70"},
		{"Dominating others and\n\nbecoming a mighty warrior\n\nis exciting.", "70"},
		{"This is an event\n\nwhere budding fighters come..","70"},
		{"A high-stakes battle to see\n\nwho is the strongest!","70"},
		{"Its name:","70"},
		{"The Ultra Fight.","120"},
		{"Those who emerge victorious\n\nare true warriors.","70"},
		{"They are awarded the title of\n\nSupreme King.","70"},
		{"You have held this aspiration\n\nsince you were a child.","70"},
		{"You enter the battle\n\nin hopes of becoming\n\na King yourself.","70"},
	};


	string[,] EndingTextJP = new string[,]{
		{"ついに\n\nあなたは\n\n無双者たちの\n\n頂点に立った","60"},
		{"そう\n\n- 無双王 -\n\nとなったのだ","80"},
		{"全ての無双者たちが\n\n今\n\nあなたの前にひれ伏している","60"},
		{"あなたは\n\nその光景を\n\n静かに眺めた","60"},
		{"そこには\n\nかつて死闘を繰り広げた\n\n無双者たちの姿もあった","60"},
		{"熱い思いが\n\n込み上げてくる","60"},
		{"あなたは\n\nそれを飲み込むかのように\n\n大きく深呼吸をした","60"},
		{"そして\n\nこう叫んだのだった","60"},
		{"我こそは\n\n真の\n\nハクスラ無双\n\nなり！！","140"},
		{"その姿は\n\n無双者たちの間で\n\n語り継がれることとなるだろう","60"},
		{"新たな無双王が\n\n誕生するその日まで…","60"},
		{"E N D","80"},

	};

	string[,] EndingTextEN = new string[,]{
		{"You finally\n\nbecame the crowned warrior.","70"},
		{"You are now\n\nthe Supreme King.","70"},
		{"All other warriors cower\n\nbefore you.","70"},
		{"You coolly review the scene\n\nbefore you..","70"},
		{"You see men\n\nwho have fought battles\n\nto the death with you.","70"},
		{"You raise\n\nyour first with vigor.","70"},
		{"As if meeting your call,\n\nthe warriors cheer.","70"},
		{"Today is the crowning of\n\na new king.","70"},
		{"This day would be talked\n\nabout among the warriors\n\nfor years to come.","70"},
		{"Until\n\nthe next king was crowned,\n\nthat is...","70"},
		{"THE END","100"},
	};

	void Awake () {
		Invoke("InstanceText",1.0f);
		Invoke("ClickActiveFlgOn",3.0f);
		// Volumes are stored on a 0 to 100 scale and divided by 100 for AudioSource; a stored 80
		// gives 0.8, and a missing key reads as 0.
		audio.volume = PlayerPrefs.GetFloat("SEVol") / 100.0f;

		// An existing BGMObj-tagged source is reused; otherwise one is spawned from instanceBGMObj
		// with notDestroyFlg set. Either way, BGM[1] plays for the ending and BGM[0] for the
		// opening.
		if(GameObject.FindWithTag("BGMObj") != null){
			BGMObj = GameObject.FindWithTag("BGMObj").GetComponent<AudioSource>();
			BGMObj.volume = PlayerPrefs.GetFloat("BGMVol") /100.0f;
			if(GlobalParam.endingFlg){
				BGMObj.clip = BGM[1];
			}else{
				BGMObj.clip = BGM[0];
			}
			BGMObj.Play();
		}else if(GameObject.FindWithTag("BGMObj") == null){
			GameObject instanceObj = Instantiate(instanceBGMObj);
			instanceObj.GetComponent<AudioDontDestroy>().notDestroyFlg = true;
			BGMObj = instanceObj.GetComponent<AudioSource>();
			BGMObj.volume = PlayerPrefs.GetFloat("BGMVol") /100.0f;
			BGMObj.clip = GlobalParam.endingFlg ? BGM[1] : BGM[0];
			
			BGMObj.Play();
		}
	}

	void Update () {
		// GetMouseButton is true on every frame the button is held, so a held button relies on the
		// clickActive lock in DoClick to advance only one line at a time.
		if(Input.GetMouseButton(0)){
			DoClick();
		}

		// The alpha drops by 0.005 per frame, so the enemy sprite fades from 1 to 0 over 200
		// frames.
		if(DeadEnemyFlg){
			cahngeAlpha -= 0.005f;
			enemySprite.color = new Color(1,1,1,cahngeAlpha);
		}
	}

	void ChangeSean(){
		GlobalParam.windowOpenFlg[0] = false;
		Application.LoadLevel("Home");
	}

	void ClickActiveFlgOn () {
		// Cancelling first drops any other pending call, since both Awake and each click schedule
		// this method.
		CancelInvoke("ClickActiveFlgOn");
		clickActive = true;
	}


	/// <summary>
	/// Only the first row's font size is read before the loop breaks; ShowText then picks the table
	/// and row from nowTextNum, which is still 0 here.
	/// </summary>
	void InstanceText() {
		if(GlobalParam.endingFlg){
			int lineCount = 0;
			int fontSize = 0;

			if(GlobalParam.langage == 0){
				lineCount = EndingTextJP.GetLength(0);
			}else{
				lineCount = EndingTextEN.GetLength(0);
			}

			for(int i = 0; i < lineCount;i++){
				if(GlobalParam.langage == 0){
					fontSize = int.Parse(EndingTextJP[i,1]);
				}else{
					fontSize = int.Parse(EndingTextEN[i,1]);
				}
				clickActive = false;
				seenObj.SetActive(true);
				TextLabel.gameObject.SetActive(true);
				ShowText(fontSize);
				break;
			}
		}else{
			int lineCount = 0;
			int fontSize = 0;

			if(GlobalParam.langage == 0){
				lineCount = TyutorealTextJP.GetLength(0);
			}else{
				lineCount = TyutorealTextEN.GetLength(0);
			}
			for(int i = 0; i < TyutorealTextJP.GetLength(0);i++){
				if(GlobalParam.langage == 0){
					fontSize = int.Parse(TyutorealTextJP[i,1]);
				}else{
					fontSize = int.Parse(TyutorealTextEN[i,1]);
				}
				clickActive = false;

				seenObj.SetActive(true);
				TextLabel.gameObject.SetActive(true);
				ShowText(fontSize);
				break;
			}
		}

	}

	void ShowText(int fontSize) {
		tmpTextNum = fontSize;
		TextLabel.text = string.Empty;
		TextLabel.fontSize = fontSize;


		string[,] textTable;

		if(GlobalParam.endingFlg){
			if(GlobalParam.langage == 0){
				textTable = EndingTextJP;
			}else{
				textTable = EndingTextEN;
			}
		}else{
			if(GlobalParam.langage ==0){
				textTable = TyutorealTextJP;
			}else{
				textTable = TyutorealTextEN;
			}
		}
		// Past the last row, the sequence ends instead of indexing out of range.
		if(nowTextNum < textTable.GetLength(0)){
			// Kills the earlier line's typing and clears any half-typed text before the new line
			// starts typing.
			TextLabel.DOKill();
			TextLabel.DOText(string.Empty,0); 


			if(GlobalParam.langage == 0){
				// Row 8 of the Japanese ending types out over 10 seconds; every other row takes 3
				// seconds, matching the three-second click lock.
				if(nowTextNum == 8 && GlobalParam.endingFlg){
					TextLabel.DOText(textTable[nowTextNum,0], 10f).Play();
				}else{
					TextLabel.DOText(textTable[nowTextNum,0], 3f).Play();
				}
			}else{
				TextLabel.DOText(textTable[nowTextNum,0], 3f).Play();
			}


			// Replays forward the label's DOTweenAnimation, which DoClick runs backwards before
			// the line switch.
			TextLabel.GetComponent<DOTweenAnimation>().DOPlayForward();
		}else{
			EndOpning();
		}
	}

	void EndEnemyDead(){
		enemySprite.gameObject.SetActive(false);
		// Clearing NoClickFlg lets DoClick advance lines again once clickActive is also true.
		NoClickFlg = false;
	}

	void Hit(){
		enemyAnime.PlayInFixedTime("Dead");
		GetComponent<AudioSource>().clip = audioClip[0];
	}

	void ShowSlashEff () {
		slashEff.SetActive(true);
		GetComponent<AudioSource>().clip = audioClip[1];
		GetComponent<AudioSource>().Play();

	}

	void HideSlashEff () {
		slashEff.SetActive(false);
		// Restores normal time speed and starts the enemy fade in Update.
		Time.timeScale = 1;
		DeadEnemyFlg = true;
	}

	void DeadEnemy () {
		DeadEnemyFlg = true;
	}

	public void DoClick () {
		if(clickActive && !NoClickFlg){
			GetComponent<AudioSource>().Play();
			string[,] textTable;

			if(GlobalParam.langage == 0){
				textTable = TyutorealTextJP;
			}else{
				textTable = TyutorealTextEN;
			}
			// Advancing the index here means CallShowText, 0.3 seconds later, shows the next row
			// or ends the sequence; cancelling first keeps repeated calls from showing it twice.
			nowTextNum++;
			Invoke("ClickActiveFlgOn",3.0f);
			CancelInvoke("CallShowText");
			Invoke("CallShowText",0.3f);

			TextLabel.GetComponent<DOTweenAnimation>().DOPlayBackwards();
			clickActive = false;
		}
	}

	void CallShowText() {
		if(GlobalParam.endingFlg){
			if(GlobalParam.langage == 0){
				if(nowTextNum < EndingTextJP.GetLength(0)){
					ShowText(int.Parse(EndingTextJP[nowTextNum,1]));
				}else{
					EndOpning();
				}
			}else{
				if(nowTextNum < EndingTextEN.GetLength(0)){
					ShowText(int.Parse(EndingTextEN[nowTextNum,1]));
				}else{
					EndOpning();	
				}
			}
		}else{
			if(GlobalParam.langage ==0 ){
				if(nowTextNum < TyutorealTextJP.GetLength(0)){
					ShowText(int.Parse(TyutorealTextJP[nowTextNum,1]));
				}else{
					EndOpning();
				}
			}else{
				if(nowTextNum < TyutorealTextEN.GetLength(0)){
					ShowText(int.Parse(TyutorealTextEN[nowTextNum,1]));
				}else{
					EndOpning();		
				}
			}
		}
	}

	/// <summary>
	/// The opening fades in backFeed and loads Home after two seconds; the ending waits for the
	/// window's button instead.
	/// </summary>
	void EndOpning () {
		if(GlobalParam.endingFlg){
			seenObj.SetActive(true);
			OpenEndingWindow();
		}else{
			skipButton.SetActive(false);
			backFeed.SetActive(true);
			Invoke("ChangeSean",2.0f);
		}
	}

	void OpenEndingWindow () {
		skipButton.SetActive(false);
		endingWindow.SetActive(true);

		if(GlobalParam.langage == 0){
			endingWindow.GetComponentInChildren<Text>().text = "ゲームクリアおめでとうございます！\n\nここまでゲームをプレイしてくださり\n\n本当にありがとうございました！";
		}else{
			endingWindow.GetComponentInChildren<Text>().text = "Thank you for playing the game up to this point!";
		}
	}

	public void EndingButton () {
		backFeed.SetActive(true);
		endingWindow.gameObject.SetActive(false);
		Invoke("ChangeSean",3.0f);
		// Clears endingFlg, so this controller takes its opening branches next time, and saves
		// EndingFlg as 1 in PlayerPrefs.
		GlobalParam.endingFlg = false;
		PlayerPrefs.SetInt("EndingFlg",1);
	}

	public void SkipButton () {
		// Skipping hides the label at once; in the ending it goes straight to the window,
		// otherwise EndOpning starts the scene change.
		audio.PlayOneShot(audioClip[0]);
		TextLabel.gameObject.SetActive(false);
		if(GlobalParam.endingFlg){
			seenObj.SetActive(true);
			OpenEndingWindow();
		}else{
			EndOpning();
		}
	}
}
