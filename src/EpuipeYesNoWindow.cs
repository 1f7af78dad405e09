/*
 * Confirmation dialog with two modes: equipping an owned material into a slot, or upgrading an
 * item or skill with a reinforcing stone. ShowWindow and ShowKyoukaWindow fill in the message and
 * a before/after stat comparison, and they set kyoukaWindowFlg so that YesButton and NoButton know
 * which mode is open. In equip mode the before stats are read first, GetState.GetItemParam is
 * called with the candidate, and the after stats are read again; either button then calls
 * GetItemParam(-1,-1). Upgrade mode picks the stone tier through ChakeHaveKyoukaItem, and
 * YesButton passes the kyoukaItemID that check set.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EpuipeYesNoWindow : MonoBehaviour
{
	public Text text;
	public Text[] paramTitileText;
	public Text[] paramText;
	private int listIndex;
	private int equipePos;
	private int tmpDataIndex;
	/// <summary>
	/// True when the dialog was opened by ShowKyoukaWindow and false when opened by ShowWindow;
	/// both buttons branch on it.
	/// </summary>
	private bool kyoukaWindowFlg;
	private int kyoukaItemID;

	public SettingManerger setting;

	public Text[] skillObjText;

	public GameObject[] textObj;
	private bool skillFlg;

	/// <summary>
	/// Five comparison slots, filled in this order by ShowWindow: ATK, DEF, HP, attack range,
	/// attack speed. Both modes share these arrays and overwrite them on each show.
	/// </summary>
	private long[] beforeParam=new long[5]{0,0,0,0,0};
	private long[] afterParam=new long[5]{0,0,0,0,0};

	public void ShowWindow (int _listIndex,int _equipePos) {
		textObj[0].SetActive(true);
		textObj[1].SetActive(false);
				
		kyoukaWindowFlg=false;
		this.gameObject.SetActive(true);
		listIndex=_listIndex;
		equipePos=_equipePos;
		if(GlobalParam.langage==0){
			text.text="Lv."+GetState.haveMaterialDataList[listIndex].Level+" "+ItemData.ItemNameJp[GetState.haveMaterialDataList[listIndex].ID];
		}
		else{
			text.text="Lv."+GetState.haveMaterialDataList[listIndex].Level+" "+ItemData.ItemNameEN[GetState.haveMaterialDataList[listIndex].ID];
		}

		if(GetState.haveMaterialDataList[listIndex].kyoukakaisuu>0){
			text.text+="+"+GetState.haveMaterialDataList[listIndex].kyoukakaisuu;
		}
		if(GlobalParam.langage==0){
			text.text+=" を装備しますか？";
		}
		else{
			// English wraps the whole string built so far, so "Lv.3 Sword+2" becomes "Do you equip
			// an Lv.3 Sword+2?". For that reason the level and the +count are appended first.
			text.text="Do you equip an "+text.text+"?";	
		}


		// Before stats are read here, ahead of the GetItemParam call below that passes the
		// candidate, so the same getters give the old and new values.
		int kyukeisuu=GetState.GetLevelKeisuu(PlayerPrefs.GetInt("PlayerLevel"));

		beforeParam[0]=GetState.GetATK(kyukeisuu,0);
		beforeParam[1]=GetState.GetDEF(kyukeisuu,0);
		beforeParam[2]=GetState.GetHP(kyukeisuu,0);
		paramTitileText[3].gameObject.SetActive(true);
		paramTitileText[4].gameObject.SetActive(true);

		if(GlobalParam.langage==0){
			paramTitileText[3].text="攻撃範囲";		
			paramTitileText[4].text="攻撃速度";		
		}
		else{
			paramTitileText[3].text="Attack Range";		
			paramTitileText[4].text="Attack Speed";		
		}
		// Range and speed are stored as hundredths truncated to int, so 1.25 is stored as 125.
		beforeParam[3]=(int)(GlobalParam.attackRage*100);
		beforeParam[4]=(int)(GlobalParam.attackSpeed*100);		

		GetState.GetItemParam(GetState.haveMaterialDataList[listIndex].dataIndex,equipePos);
		afterParam[0]=GetState.GetATK(kyukeisuu,0);
		afterParam[1]=GetState.GetDEF(kyukeisuu,0);
		afterParam[2]=GetState.GetHP(kyukeisuu,0);
		afterParam[3]=(int)(GlobalParam.attackRage*100);
		// The after speed slot holds 50 minus the hundredths, while the before slot holds the raw
		// hundredths. SetParam's slot 4 branch works from this pairing.
		afterParam[4]=50-(int)(GlobalParam.attackSpeed*100);


		for(int i=0;i<5;i++){
			SetParam(i);
		}
	}

	/// <summary>
	/// Writes one comparison row as the after value followed by a coloured delta: green when the
	/// value went up, red when it went down, and no delta when the two are equal. Slot 4 has its
	/// own sign rule.
	/// </summary>
	private void SetParam(int num){
		double before=beforeParam[num];
		if(num==4){
			before=(int)Mathf.Floor(beforeParam[num]);
			
			// Traced in equip mode: speed 0.30 before gives before=30, and 0.20 after gives
			// after=50-20=30. Then 50-30-30=-10, which shows "30 (+10)" in green.
			if(50-before-afterParam[num]<0){
				paramText[num].text=afterParam[num]+" (<color=#00ee88>+"+(50-afterParam[num]-before)*-1+"</color>)";				
			}
			else if(50-before-afterParam[num]>0){
				paramText[num].text=afterParam[num]+" (<color=#ff0000>-"+(50-afterParam[num]-before)+"</color>)";	
			}
			else{
				paramText[num].text=afterParam[num].ToString();	
			}
		}
		else{
			
			if(afterParam[num]-before>0){
				paramText[num].text=GlobalParam.GEtNum(afterParam[num])+" (<color=#00ee88>+"+GlobalParam.GEtNum((long)(afterParam[num]-before))+"</color>)";
			}
			else if(afterParam[num]-before<0){
				paramText[num].text=GlobalParam.GEtNum(afterParam[num])+" (<color=#ff0000>"+GlobalParam.GEtNum((long)(afterParam[num]-before))+"</color>)";
			}
			else{
				paramText[num].text=GlobalParam.GEtNum(afterParam[num]).ToString();
			}
		}
	}	

	public void YesButton () {
		this.gameObject.SetActive(false);
		if(kyoukaWindowFlg){
			setting.homeControoler.kyoukaWindow.DoItemUpGread(tmpDataIndex,kyoukaItemID,skillFlg);
		}
		else{
			// Saves the chosen material's dataIndex under a key for this slot, resets through
			// GetItemParam(-1,-1), then closes the weapon level window and the material window.
			PlayerPrefs.SetInt("EpuipeMaterial_"+equipePos,GetState.haveMaterialDataList[listIndex].dataIndex);	
			GetState.GetItemParam(-1,-1);
			
			setting.homeControoler.OpenWeaponLevelWindow(false);			
			setting.homeControoler.weaponLevelUpWindow.materialWindow.CloseMaterialWindow(false);	
			setting.soundController.SoundPlay(1);
		}
	}

	public void NoButton(){
		this.gameObject.SetActive(false);
		if(kyoukaWindowFlg){

		}
		else{
			// In equip mode, No reopens the material list for another pick. In upgrade mode the
			// dialog simply hides.
			setting.homeControoler.weaponLevelUpWindow.materialWindow.gameObject.SetActive(true);	
			GetState.GetItemParam(-1,-1);
		}
	}

	/// <summary>
	/// Builds the upgrade prompt for a skill (skillFlg) or an item. textObj[1] shows before/after
	/// skill text and textObj[0] shows the stat rows. The dialog becomes visible only if the
	/// upgrade count is below 9 and the needed stone is owned.
	/// </summary>
	public void ShowKyoukaWindow(int dataIndex,bool _skillFlg){
		skillFlg=_skillFlg;
		kyoukaWindowFlg=true;
		tmpDataIndex=dataIndex;
		if(skillFlg){
			textObj[0].SetActive(false);
			textObj[1].SetActive(true);
			long[] skillData=GetState.SkillIndexData(tmpDataIndex);

			// An upgrade count of 9 or more shows alert 7 and leaves the dialog hidden.
			if(skillData[1]>=9){
				setting.ararrtControoler.ShowArrart(7);
			}
			else{
				// The check also stores the stone tier in kyoukaItemID for YesButton.
				if(ChakeHaveKyoukaItem((int)skillData[1])){		
					this.gameObject.SetActive(true);							
					if(GlobalParam.langage==0){
						text.text="Lv."+skillData[16]+" "+PlayerData.SkillNameJp[skillData[0]];	
					}
					else{
						text.text="Lv."+skillData[16]+" "+PlayerData.SkillNameEn[skillData[0]];	
					}
					
					if(skillData[1]>0){
						text.text+="+"+skillData[1];
					}
					if(GlobalParam.langage==0){
						text.text+=" を強化しますか？";
					}
					else{
						text.text=" Do you want to strengthen the "+text.text+"?";	
					}

					skillObjText[0].text=AbirtyText.BuildSkillText(-1,skillData);
					
					// Previews the skill at the next upgrade count so its text can sit beside the
					// current one.
					skillData=GetState.GetItemGreadNum(skillData,(int)skillData[1]+1,true);
					skillObjText[1].text=AbirtyText.BuildSkillText(-1,skillData);
				}
			}
		}
		else{
			textObj[0].SetActive(true);
			textObj[1].SetActive(false);

			long[] allItemData=GetState.ItemDatas(tmpDataIndex);
			if(allItemData[16]>=9){
				setting.ararrtControoler.ShowArrart(7);
			}
			else{
				if(ChakeHaveKyoukaItem((int)allItemData[16])){		
					this.gameObject.SetActive(true);							
					if(GlobalParam.langage==0){
						text.text="Lv."+allItemData[13]+" "+ItemData.ItemNameJp[allItemData[0]];	
					}
					else{
						text.text="Lv."+allItemData[13]+" "+ItemData.ItemNameEN[allItemData[0]];	
					}

					if(allItemData[16]>0){
						text.text+="+"+allItemData[16];
					}
					if(GlobalParam.langage==0){
						text.text+=" を強化しますか？";
					}
					else{
						text.text=" Do you want to strengthen the "+text.text+"?";	
					}

					beforeParam[0]=allItemData[1];
					beforeParam[1]=allItemData[2];
					beforeParam[2]=allItemData[3];	
					beforeParam[3]=(int)Mathf.Floor(allItemData[4]);
					// Here the speed slots run the other way round from ShowWindow: before holds
					// 50 minus the raw value, and after, below, holds the raw value.
					beforeParam[4]=50-(int)allItemData[5];

					paramTitileText[3].gameObject.SetActive(true);
					paramTitileText[4].gameObject.SetActive(true);
					
					if(GlobalParam.langage==0){
						paramTitileText[3].text="攻撃範囲";		
						paramTitileText[4].text="攻撃速度";		
					}
					else{
						paramTitileText[3].text="Attack Range";		
						paramTitileText[4].text="Attack Speed";		
					}

					allItemData=GetState.GetItemGreadNum(allItemData,(int)allItemData[16]+1,false);
					afterParam[0]=allItemData[1];
					afterParam[1]=allItemData[2];
					afterParam[2]=allItemData[3];	
					afterParam[3]=(int)Mathf.Floor(allItemData[4]);
					afterParam[4]=(int)allItemData[5];
				}
			}			
			// This loop sits outside the count and stone checks, so the rows are rewritten from
			// the arrays' current contents on every outcome.
			for(int i=0;i<5;i++){
				SetParam(i);
			}
		}
	}
	/// <summary>
	/// Maps the current upgrade count to a stone tier: counts 0–3 use stone 0, 4–6 use stone 1, and
	/// 7 or more use stone 2. It returns whether that stone's stored count is above zero and shows
	/// alert 8, 9 or 10 when it is not.
	/// </summary>
	private bool ChakeHaveKyoukaItem(int kyoukaKaisuu){
		bool returnCheck=false;
		if(kyoukaKaisuu<4){
			kyoukaItemID=0;
			if(PlayerPrefs.GetInt ("KyoukaItem_0")>0){
				returnCheck=true;
			}
			else{
				setting.ararrtControoler.ShowArrart(8);
			}
		}
		else if(kyoukaKaisuu<7){
			kyoukaItemID=1;
			if(PlayerPrefs.GetInt ("KyoukaItem_1")>0){
				returnCheck=true;
			}
			else{
				setting.ararrtControoler.ShowArrart(9);
			}
		}
		else{
			kyoukaItemID=2;
			if(PlayerPrefs.GetInt ("KyoukaItem_2")>0){ 
				returnCheck=true;
			}
			else{
				setting.ararrtControoler.ShowArrart(10);
			}
		}
		return returnCheck;
	}
}
