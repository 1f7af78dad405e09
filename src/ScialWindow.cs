using UnityEngine;

public class ScialWindow : MonoBehaviour {

    public UnityEngine.UI.Text label;

    public SettingManerger setting;

    public void ShowReviewWindow()
    {
        
        GlobalParam.windowOpenFlg[0] = true;

        if (GlobalParam.langage == 0)
        {
            label.text = "ここまで遊んでくださり\nありがとうございます\n\nもしよろしければ\nこのゲームのレビューを\n書いていただけませんか？";
        }
        else
        {
            label.text = "Thank you for\nplaying so far!\n\nWould you care to\nwrite a review?";
        }
        PlayerPrefs.SetInt("ReviewWindowFlg", 1);

        
    }

    public void ReviewWebJump()
    {
        string url;

        url = "http://play.google.com/store/apps/details?id=jp.game.app.ro.Musou";

#if !UNITY_EDITOR
        Application.OpenURL(url);
#endif

    }

    public void CloseReviewButton()
    {
        Invoke("Off", 0.2f);
        gameObject.SetActive(false);
    }

    void Off()
    {
        GlobalParam.windowOpenFlg[0] = false;
        setting.soundController.SoundPlay(2);
    }
}
