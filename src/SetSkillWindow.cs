/*
 * Shows one slot per skillPlate. Slots below GetState.GetSkillEpuipeNum() show either the equipped
 * skill or an empty-slot button, and the rest show a locked button. Choosing a slot hides this
 * window and opens skillWindow for that slot.
 */
using UnityEngine;

public class SetSkillWindow : MonoBehaviour {

    public SkillPlate[] skillPlate;

    public GameObject[] nonEquipeSkillButton;
    public GameObject[] dontUnlockSkillButton;


    public SettingManerger setting;

    public SkillWindow skillWindow;



    public void OpenWindow()
    {

        gameObject.SetActive(true);

        // All three views of a slot are hidden first so no earlier state carries over.
        for (int i = 0; i < skillPlate.Length; i++)
        {
            skillPlate[i].gameObject.SetActive(false);
            nonEquipeSkillButton[i].SetActive(false);
            dontUnlockSkillButton[i].SetActive(false);

            if (i < GetState.GetSkillEpuipeNum())
            {
                // A slot counts as equipped only when the key exists and is not -1, because an
                // absent key reads as 0.
                if (PlayerPrefs.GetInt("EquipeSkill_" + i) != -1 && PlayerPrefs.HasKey("EquipeSkill_" + i))
                {
                    skillPlate[i].gameObject.SetActive(true);
                    skillPlate[i].parkEquipPos = i;
                    skillPlate[i].InstanceEquipPlate();
                }
                else
                {
                    nonEquipeSkillButton[i].SetActive(true);
                }
            }
            else
            {
                dontUnlockSkillButton[i].SetActive(true);
            }

        }
    }

    public void SetSkillButton(int buttonNum)
    {
        gameObject.SetActive(false);
        // skillWindow is opened in mode 0, with the pressed slot number as the equip position.
        skillWindow.OpenWindow(buttonNum,0);
        setting.soundController.SoundPlay(0);
    }

    public void CloseSetSkillWindow()
    {
        gameObject.SetActive(false);
    }
}
