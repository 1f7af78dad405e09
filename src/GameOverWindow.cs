/*
 * Shows the game-over flow in two stages. ShowWindow(false) first offers a retry window when an ad
 * reward, a stored resurrect or the one-time continue is available. Otherwise, or when
 * CloseRetryWindow calls ShowWindow(true), it shows the result panel. That panel reveals three
 * texts with sounds at 0.35 s intervals plus a random hint, and only after the last text does
 * GameendButton add the points and hand control to GameControoler.BackHomeButton. RetryButton
 * spends a resurrect or the continue, which costs half the souls.
 */
using UnityEngine;
using UnityEngine.UI;

//ゲームオーバー時に出るゲームオーバーウインドウを担当

public class GameOverWindow : MonoBehaviour
{
    public GameControoler gameControooler;
    public Text[] text;
    public GameObject retryButton;
    public Text[] resultButtonText;
    public Text hintText;
    int point;

    public GameObject adMoviewButton;

    public GameObject retryWindow;

    /// <summary>
    /// Set by ShowText3 so GameendButton ignores presses until all three texts are shown.
    /// </summary>
    bool ShowEndFlg;

	string[] HintTextJP =
	{
		"ステージスキップすればそれだけトータルクリアタイムを短縮でき、獲得できるブラッドポイントなどの報酬が多くなる",
		"ステージを早くクリアするほど多くのステージをスキップすることができるようになる",
		"ステージスキップをするとゲーム難易度は上がるが、ドロップする魔石のレベルも上がる",
		"敵の攻撃がヒットする直前に通常攻撃をするとパリィが発生する",
		"パリィを使えば敵を倒す時間を短くできる",
		"攻撃に予備動作がある敵はパリィを狙える",
		"攻撃ボタンを押しっぱなしにすると連続攻撃\n連続攻撃はジャンプ中にも可能",
		"ジャンプ攻撃は移動しながら攻撃することができる\n敵の遠距離攻撃を弾き返しながら進みたい時などに有効だ",
		"ジャンプ攻撃は攻撃ヒット時の敵のノックバック距離が短くなるので間合いを詰めながら攻撃できる",
		"敵が撃ってくる遠距離攻撃は通常攻撃で弾き返すことができる",
		"敵に与えるダメージは敵に近いほど大きくなる\nなるべく敵を引きつけて攻撃しろ",
		"稀に現れる商人は倒すと魔石を必ず落とす",
	};

    public void ShowWindow(bool ShowGameoverWindowFlg)
    {
		// True when any retry option exists; the retry window then replaces this panel.
		bool showRetryWindowFlg = false;
        if (!ShowGameoverWindowFlg)
        {
            //広告動画を見れるボタンチェック
            if (gameControooler.setting.aDController.unityAdsButton.CheckGameOverAdButton())
            {
                adMoviewButton.SetActive(true);
				showRetryWindowFlg = true;
            }
            else
            {
                adMoviewButton.SetActive(false);
            }

            // A stored resurrect takes priority over the continue, which is offered only while
            // ContenueNum is still 0. With neither option, the retry button hides.
            if (PlayerPrefs.GetInt("RetryNum") > 0)
            {
                retryButton.SetActive(true);
                resultButtonText[1].gameObject.SetActive(true);
                resultButtonText[1].text = "リザレクト\n残り回数 " + PlayerPrefs.GetInt("RetryNum");
				showRetryWindowFlg = true;
            }
            else if (PlayerPrefs.GetInt("ContenueNum") == 0)
            {
                retryButton.SetActive(true);
                resultButtonText[0].gameObject.SetActive(true);
                // This shows the souls kept after the continue. Example: 301 souls shows 151.
                resultButtonText[0].text = (gameControooler.setting.battleViwe.getSoulNum - (int)(gameControooler.setting.battleViwe.getSoulNum * 0.5f)).ToString();
				showRetryWindowFlg = true;
            }
            else
            {
                retryButton.SetActive(false);
            }
        }

		if (showRetryWindowFlg)
		{
			retryWindow.SetActive (true);
			this.gameObject.SetActive (false);
		}
		else
		{
			this.gameObject.SetActive(true);
			retryWindow.SetActive(false);

			if (PlayerPrefs.GetFloat("LastClearTime") > 0)
			{
				text[0].text = (PlayerPrefs.GetInt("LastClearStage") + 1) + " - " + (PlayerPrefs.GetInt("LastClearStageArea") + 1);
				// Saved seconds are shown as MM:SS. Example: 125.7 gives 02:05.
				text[1].text = Mathf.Floor(PlayerPrefs.GetFloat("LastClearTime") / 60.0f).ToString("00") + ":" + Mathf.Floor(PlayerPrefs.GetFloat("LastClearTime") % 60.0f).ToString("00");
				text[2].text = "+" + point;
			}
			else
			{
				text[0].text = " - " ;
				text[1].text = "-" ;
				text[2].text = "+" + point;
			}

			// Until tutorial 5 is done, the retry and ad buttons stay hidden on the result panel.
			if (PlayerPrefs.GetInt("TrainingTyutorealFlg5") == 0)
			{
				retryButton.SetActive(false);
				adMoviewButton.SetActive(false);
			}

			// Staggered reveals. The third one also sets ShowEndFlg, which unlocks GameendButton.
			Invoke("ShowText1", 0.35f);
			Invoke("ShowText2", 0.7f);
			Invoke("ShowText3", 1.05f);
			hintText.text = HintTextJP[Random.Range(0,HintTextJP.Length)];
		}
    }

    void ShowText1()
    {
        text[0].gameObject.SetActive(true);
        gameControooler.setting.soundController.SoundPlay((int)SOUND.ID.SFX_5);
    }

    void ShowText2()
    {
        text[1].gameObject.SetActive(true);
        gameControooler.setting.soundController.SoundPlay((int)SOUND.ID.SFX_5);
    }

    void ShowText3()
    {
        text[2].gameObject.SetActive(true);
        gameControooler.setting.soundController.SoundPlay((int)SOUND.ID.SFX_6);
        ShowEndFlg = true;
    }

    public void GameendButton()
    {
        if (ShowEndFlg)
        {
            PlayerPrefs.SetInt("HaveDemonPower", PlayerPrefs.GetInt("HaveDemonPower") + point);
            this.gameObject.SetActive(false);
            gameControooler.BackHomeButton();
        }
    }

    public void RetryButton()
    {
        // Follows the same order as ShowWindow. A resurrect is used first; otherwise the continue
        // sets ContenueNum to 1 and removes the truncated half of the souls, matching the number
        // shown on the button.
        if (PlayerPrefs.GetInt("RetryNum") > 0)
        {
            PlayerPrefs.SetInt("RetryNum", PlayerPrefs.GetInt("RetryNum") - 1);
            this.gameObject.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("ContenueNum") == 0)
        {
            this.gameObject.SetActive(false);
            PlayerPrefs.SetInt("ContenueNum", 1);
            gameControooler.setting.battleViwe.getSoulNum -= (int)(gameControooler.setting.battleViwe.getSoulNum * 0.5f);
        }
    }

    public void CloseRetryWindow()
    {
        // Skips the retry checks and opens the result panel directly.
        ShowWindow(true);
    }
}
