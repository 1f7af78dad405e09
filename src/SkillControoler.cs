/*
 * Drives up to four equipped skill buttons. Start reads the equipped skill IDs from PlayerPrefs,
 * builds each slot's parameter row and gives its prefab to the player. A coroutine then counts
 * cooldowns down every 0.1 s while the game step runs. SkillButton fires a ready skill through
 * PlayerScript.DoSkill and starts its cooldown; icon colour, countdown text, radial fill and a
 * flash tween show each slot's state. Cooldown times are static, so they outlive an instance and
 * are kept when GlobalParam.contenueFlg is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SkillControoler : MonoBehaviour {
    public SettingManerger setting;
    public GameObject[] skillObj;
    public Image[] skillIcon;
    public Image[] skillButtonFlame;
    public Image[] skillButtonBack;
    public Text[] timeCountText;
    public Color[] buttonColor;
    public Image[] skillWakuSprite;
    public TweenScale[] bottonFlameTween;
    static float[] skillChagetime = new float[4];
    bool attackFlg;
    int[] skillIndex = new int [4];
    float[] skillMaxPt = new float[4];
    /// <summary>
    /// One row per slot with 16 values from GetState.SkillIndexData: column 0 is the skill ID, 2
    /// the attack value, 11 the cooldown in hundredths of a second and 14 the index into
    /// setting.reartyColor.
    /// </summary>
    public long[,] skillParam = new long[4, 16];
    int[] healSkillFlg = new int[2];
    int[] ATKUPSkillFlg = new int[2];
    int[] DefSkillFlg = new int[2];
    float[] skillChageMaxTime = new float[4];
    float callTime = 0.1f;
    public Color[] iconColor;
    void Start () {
        StartCoroutine("SkillTime");
        for (int i = 0; i < skillIndex.Length;i++){
            // A value of -1 marks an empty slot, which is hidden and gets skillIndex -1 so the
            // coroutine skips it; a missing key reads as 0, not -1.
            if (PlayerPrefs.GetInt("EquipeSkill_"+i) != -1){
                skillObj[i].SetActive(true);
                skillIndex[i] = PlayerPrefs.GetInt("EquipeSkill_"+i);
                long[] data = GetState.SkillIndexData(skillIndex[i]);
                for (int k = 0; k < skillParam.GetLength(1);k++){
                    // Column 0 is filled first (k = 0), so by k = 2 the ID is known; when that
                    // skill's SkillDatas column 16 is 1, the attack is recomputed from the player
                    // level.
                    if(k == 2 && PlayerData.SkillDatas[skillParam[i,0],16] == 1){
                        skillParam[i, k] = GetState.GetMagicATK(PlayerPrefs.GetInt("PlayerLevel"), data[k]);
                    }else{
                        skillParam[i,k] = data[k];
                    }
                }
                if (GlobalParam.abirty[10] > 0){
                    // Adds a percentage bonus: a stored attack of 500 with abirty[10] of 20
                    // becomes 600.
                    skillParam[i, 2] += skillParam[i, 2] * GlobalParam.abirty[10] / 100;
                }
                skillMaxPt[i] = skillParam[i, 3] / 10f;
                skillIcon[i].sprite = setting.skillAtlas.sprite[skillParam[i, 0] ];
                setting.playerScript.skillObj[i] = Resources.Load("SkillObj/skill_" + PlayerData.SkillDatas[skillParam[i, 0] ,1]) as GameObject;
                // For example, a column 11 value of 1500 gives a 15 s cooldown.
                skillChageMaxTime[i] = skillParam[i, 11] / 100f;
                if (skillChagetime[i] <= 0 || !GlobalParam.contenueFlg){
                    skillIcon[i].color =iconColor[1];
                }else{
                    skillIcon[i].color = iconColor[0];
                }
                skillButtonFlame[i].fillAmount = 0;
                // A fresh start clears leftover cooldowns; a continued run keeps them and shows
                // the countdown text.
                if(!GlobalParam.contenueFlg){
                    skillChagetime[i] = 0;
                }else if(skillChagetime[i] > 0){
                    timeCountText[i].gameObject.SetActive(true);
                    // Adding 1 before F0 rounding makes 14.3 s remaining show as 15.
                    timeCountText[i].text = (skillChagetime[i] + 1f).ToString("F0");
                }
                skillWakuSprite[i].color = setting.reartyColor[skillParam[i,14]];
                bottonFlameTween[i].GetComponent<Image>().color = setting.reartyColor[skillParam[i, 14]];
            }else{
                skillIndex[i] = -1;
                skillObj[i].SetActive(false);
            }
        }
	}
    IEnumerator SkillTime(){
        for (; ; ){
            if (GlobalParam.nowStep == GlobalParam.STEP.GAME && !setting.playerScript.stopFlg){
                for (int i = 0; i < skillIndex.Length; i++){
                    if (skillIndex[i] != -1 && skillChagetime[i] > 0){
                        // Each tick removes 0.1 s plus a percentage, so abirty[11] of 50 removes
                        // 0.15 s per tick and cooldowns end sooner.
                        skillChagetime[i] -= callTime + callTime * GlobalParam.abirty[11] / 100f;
                        if (skillChagetime[i] <= 0){
                            skillChagetime[i] = 0f;
                            skillIcon[i].color = iconColor[1];
                            timeCountText[i].gameObject.SetActive(false);
                            bottonFlameTween[i].gameObject.SetActive(true);
                            bottonFlameTween[i].PlayForward();
                            setting.soundController.SoundPlay(16);
                        }else{
                            timeCountText[i].text = (skillChagetime[i] + 1f).ToString("F0");
                        }
                        // Equals remaining divided by max, so 6 s left of 15 gives a fill of 0.4,
                        // which empties as the skill recharges.
                        skillButtonFlame[i].fillAmount = 1 - (skillChageMaxTime[i] - skillChagetime[i]) / skillChageMaxTime[i];
                    }
                }
            }
            yield return new WaitForSeconds(callTime);
        }
    }
    public void SkillButton(int num){
        if( GlobalParam.nowStep == GlobalParam.STEP.GAME){
            if(skillChagetime[num] <= 0){
                // The cooldown starts only if DoSkill reports that the skill was used.
                if(setting.playerScript.DoSkill(skillParam,num)){
                    skillChagetime[num] = skillChageMaxTime[num];
                    timeCountText[num].gameObject.SetActive(true);
                    skillIcon[num].color = iconColor[0];
                    timeCountText[num].text = (skillChagetime[num] + 1f).ToString("F0");
                }
            }
        }
    }
    public void SkillRetarge(){
        // Clears cooldowns for slots 1 to 3 only; slot 0 keeps its timer.
        for (int i = 1; i < skillIndex.Length; i++)
        {
            if (skillIndex[i] != -1 && skillChagetime[i] > 0)
            {
                skillChagetime[i] =0;
                if (skillChagetime[i] <= 0)
                {
                    skillChagetime[i] = 0f;
                    skillIcon[i].color = iconColor[1];
                    timeCountText[i].gameObject.SetActive(false);
                    setting.soundController.SoundPlay(16);
                }
                else
                {
                    timeCountText[i].text = (skillChagetime[i] + 1f).ToString("F0");
                }
                skillButtonFlame[i].fillAmount = 1 - (skillChageMaxTime[i] - skillChagetime[i]) / skillChageMaxTime[i];
            }
        }
    }
    public void SkillChageTimeReflesh(){
        for (int i = 0; i < skillIndex.Length; i++){
            if (PlayerPrefs.GetInt("EquipeSkill_" + i) != -1){
                skillChagetime[i] = 0;
            }
        }
    }
    /// <summary>
    /// Hides a slot's flash tween and rewinds it, so the next PlayForward on recharge starts from
    /// the beginning.
    /// </summary>
    public void HideButtonFlame1(){
        bottonFlameTween[0].gameObject.SetActive(false);
        bottonFlameTween[0].ResetToBeginning();
    }
    public void HideButtonFlame2()
    {
        bottonFlameTween[1].gameObject.SetActive(false);
        bottonFlameTween[1].ResetToBeginning();
    }
    public void HideButtonFlame3()
    {
        bottonFlameTween[2].gameObject.SetActive(false);
        bottonFlameTween[2].ResetToBeginning();
    }
    public void HideButtonFlame4()
    {
        bottonFlameTween[3].gameObject.SetActive(false);
        bottonFlameTween[3].ResetToBeginning();
    }
}
