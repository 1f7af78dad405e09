/*
 * A reward plate in the stage clear window whose button claims the reward numbered by id and then
 * stays in a claimed state.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ステージクリア報酬プレート
/// </summary>
public class StageClearPlate : MonoBehaviour
{
    // プレート番号
    public int id;//プレートの順番
    // 表示するテキスト
    public Text[] text;
    public Button button;
    public StageClearWindow stageClearWindow;
    public Image icon;

    /// <summary>
    /// プレートの表示
    /// </summary>
    public void ShowPlate()
    {
    }
    string GetText()
    {
        return string.Empty;
    }
    public void GetRewordButton(){
        stageClearWindow.GetReword(id);
        // Disabling the Button stops further clicks, so a reward is claimed once, and the grey
        // colour and text mark it as taken.
        this.button.enabled = false;
        this.button.GetComponent<Image>().color = stageClearWindow.gameControoler.setting.ButtonColor[1];
        this.button.GetComponentInChildren<Text>().color = stageClearWindow.gameControoler.setting.ButtonColor[1];
        this.button.GetComponentInChildren<Text>().text = "取得済み";
    }
}
