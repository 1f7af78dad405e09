/*
 * Drives the on-screen jump, attack and charge buttons: each press or release tweens its button,
 * swaps its colour and calls the player script. Holding attack repeats Attack every 0.1 s through
 * the MalchHitDo coroutine while in the GAME step. A charge press sets chageTime so that Update
 * counts it up. On reaching chageEndTime, Update fires the charge attack itself through
 * ChageButtonEnd. A completed charge starts a cooldown that Update drains while draining the
 * charge button's fill. The flags chageFlg (charge held), chageEndFlg (charge complete) and
 * ChageAttackEndFlg (cooldown running) are shared by all the charge methods.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ActionControoler : MonoBehaviour
{
	public SettingManerger setting;

	/// <summary>
	/// Index 0 is the jump button, 1 attack and 2 charge, here and in buttonImage; buttonColor[0]
	/// is the idle colour and buttonColor[1] the pressed one.
	/// </summary>
	public TweenScale[] buttonTween;
	public TweenScale bottonFlameTween;

	public Image[] buttonImage;
	public Color[] buttonColor;



	//溜め攻撃終了から次に打てるまでの時間

	private bool ChageAttackEndFlg;
	public bool doParyFlg;

	private bool attackFlg;
	private bool chageFlg;
	public float chageTime;
	private bool chageEndFlg;
	public GameObject CgageEndObj;

	/// <summary>
	/// Seconds of cooldown left; Update counts it down only while ChageAttackEndFlg is set.
	/// </summary>
	public float retyageTime;
	private float chageEndTime=0.20f;
	private float rechageMaxTime=2.0f;

	public Image chageButton;
	// Use this for initialization
	void Start()
	{
	}


	public void JumpButton()
	{
		// Jump works only in GAME or GAMESTANDBY, but JumpButtonOff has no such check and always
		// restores the button.
		if(GlobalParam.nowStep==GlobalParam.STEP.GAME||GlobalParam.nowStep==GlobalParam.STEP.GAMESTANDBY)
		{
			
			buttonTween[0].ResetToBeginning();
			buttonTween[0].Play();
			buttonImage[0].color=buttonColor[1];
			setting.playerScript.Jump();
		}
	}

	public void JumpButtonOff()
	{
		buttonTween[0].PlayReverse();
		buttonImage[0].color=buttonColor[0];
	}
	public void AttackButtonStart()
	{
		
		buttonTween[1].ResetToBeginning();
		buttonTween[1].Play();
		attackFlg = true;
		setting.playerScript.Attack();
		buttonImage[1].color=buttonColor[1];
		// Started by name so that StopCoroutine("MalchHitDo") in AttackButtonEnd can stop it.
		StartCoroutine ("MalchHitDo");
	}

	public void AttackButtonEnd()
	{
		buttonTween[1].PlayReverse();
		buttonImage[1].color=buttonColor[0];
		attackFlg =false;
		StopCoroutine ("MalchHitDo");
	}

	public void ChageButtonStart ()
	{
		// Ignored outside GAME, while taking damage, during cooldown, while a charge is already
		// running (chageTime not zero), during a skill, or with no weapon (-1).
		if(GlobalParam.nowStep!=GlobalParam.STEP.GAME||setting.playerScript.hitDamageFlg||ChageAttackEndFlg||chageTime!=0||setting.playerScript.skillDoFlg||GlobalParam.WeaponItemID==-1)return;

		// Once tutorial text 2 has been seen, the button's first press shows tutorial text 16 and
		// does nothing else; before that the charge goes ahead.
		if (PlayerPrefs.GetInt ("TrainingTyutorealFlg16") == 0&& PlayerPrefs.GetInt ("TrainingTyutorealFlg2") != 0) {
			setting.tyutorealControoler.CallShowText (16);
			return;
		}

		buttonTween[2].ResetToBeginning();
		buttonTween[2].Play();
		chageFlg = true;
		buttonImage[2].color=buttonColor[1];
		setting.playerScript.chageEff.SetActive(true);
		setting.soundController.SoundPlay (79);
		setting.playerScript.dontMoveFlg=true;
			// A non-zero value makes a second press fail the chageTime guard until CanselChage
			// resets it to 0.
			chageTime = 0.001f;

			// Column 8 of the weapon's item data picks the pose: 3 uses weaponPos/weaponRotate
			// index 3 and Attack_Start2, 1 keeps the current weapon transform, and any other value
			// uses index 1.
			if (ItemData.ItemDatas [GlobalParam.WeaponItemID, 8] == 3) {
				setting.playerScript.weponSprite.sortingOrder = 11;
				setting.playerScript.weapon.transform.localPosition = setting.playerScript.weaponPos [3];
				setting.playerScript.weapon.transform.localRotation = Quaternion.Euler (setting.playerScript.weaponRotate [3]);
				setting.playerScript.animator.PlayInFixedTime ("Attack_Start2", -1);
			} else if (ItemData.ItemDatas [GlobalParam.WeaponItemID, 8] == 1) {
				setting.playerScript.animator.PlayInFixedTime ("Attack_Start", -1);
			} else {
				setting.playerScript.weponSprite.sortingOrder = 9;
				setting.playerScript.weapon.transform.localPosition = setting.playerScript.weaponPos [1];
				setting.playerScript.weapon.transform.localRotation = Quaternion.Euler (setting.playerScript.weaponRotate [1]);
				setting.playerScript.animator.PlayInFixedTime ("Attack_Start", -1);
			}
	}
	public void ChageButtonEnd()
	{
		// A release counts only while a charge is held; after the charge fired by itself or while
		// recharging it does nothing.
		if(!chageFlg)return;
		chageFlg =false;
		// Only a charge that reached chageEndTime becomes a charge attack and starts the cooldown;
		// an early release just attacks normally.
		if (chageEndFlg) {
			chageEndFlg = false;
			setting.playerScript.chageAttackFlg = true;
			setting.playerObj.GetComponent<_2dxFX_Lightning>().enabled=false;
			ChageAttackEndFlg = true;
			setting.playerScript.NowChageFlg = true;
		
		}
		// With doParyFlg set the cooldown is zero; OffNowChageFlg clears doParyFlg 0.35 s later.
		if(!doParyFlg)
		{
			retyageTime=rechageMaxTime;
		}else{
			retyageTime=0;
		}
		CanselChage();
		setting.playerScript.CancelAttackAnimation();
		setting.playerScript.OnAttackFlg ();
		setting.playerScript.Attack();
		Invoke ("OffNowChageFlg",0.35f);
	}

	void OffNowChageFlg()
	{
		setting.playerScript.NowChageFlg = false;
		doParyFlg=false;
	}



	// Update is called once per frame
	void Update()
	{
		if(ChageAttackEndFlg)
		{
			// Drains at (1 + abirty[30]/100) times real time, so with abirty[30] = 50 the 2.0 s
			// cooldown takes about 1.33 s.
			retyageTime-=Time.deltaTime+Time.deltaTime*GlobalParam.abirty[30]/100;
			if(retyageTime<=0)
			{
				retyageTime=0;
				buttonTween[2].PlayReverse();
				buttonImage[2].color=buttonColor[0];
				setting.soundController.SoundPlay (16);
				ChageAttackEndFlg = false;
				bottonFlameTween.gameObject.SetActive(true);
				bottonFlameTween.PlayForward();
			}
			// Works out to retyageTime / rechageMaxTime: 2.0 gives a full button, 1.0 gives half,
			// and 0 empties it.
			chageButton.fillAmount= 1-(rechageMaxTime-retyageTime)/rechageMaxTime;
		}else
		if (setting.playerScript.hitDamageFlg==false && chageFlg) {
			setting.playerScript.weapon.SetActive (true);
			setting.playerScript.StartAttackAnimation();
			if (GlobalParam.nowStep==GlobalParam.STEP.GAME)
			{
				if (!chageEndFlg) {
					chageTime += Time.deltaTime;
					// With chageEndTime at 0.20 the charge fires by itself after about 0.2 s.
					// ChageButtonEnd then clears chageFlg, so the player's later real release
					// returns at once.
					if (chageTime >= chageEndTime) {
						chageTime = chageEndTime;
						chageEndFlg = true;
						GameObject chageEndEff= Instantiate (CgageEndObj, setting.playerScript._transForm.position, CgageEndObj.transform.rotation);
						Destroy(chageEndEff,1.0f);
						setting.playerObj.GetComponent<_2dxFX_Lightning>().enabled=true;
						setting.playerScript.chageEff.SetActive(false);
						ChageButtonEnd();
					}
				}

			}else
			{
				// Outside GAME the charge jumps straight to complete and spawns its effect.
				// CanselChage then clears chageEndFlg and turns the lightning off again, so no
				// charge attack follows.
				chageTime = chageEndTime;
				chageEndFlg=true;
				GameObject chageEndEff= Instantiate (CgageEndObj, setting.playerScript._transForm.position, CgageEndObj.transform.rotation);
				Destroy(chageEndEff,1.0f);
				setting.playerObj.GetComponent<_2dxFX_Lightning>().enabled=true;
				setting.playerScript.chageEff.SetActive(false);
				CanselChage();
			}

		}
	}
	/// <summary>
	/// Hides the frame that Update shows when the cooldown ends.
	/// </summary>
	public void HideButtonFlame()
	{
		bottonFlameTween.gameObject.SetActive(false);
		bottonFlameTween.ResetToBeginning();
	}

	public void CanselChage()
	{
		chageTime = 0;
		chageFlg = false;
		setting.playerScript.dontMoveFlg=false;
		setting.playerScript.chageEff.SetActive(false);
		// The lightning effect is on only after a completed charge, so it is turned off only in
		// that case.
		if (chageEndFlg){ 
			chageEndFlg=false;
			setting.playerObj.GetComponent<_2dxFX_Lightning>().enabled=false;
		}
		setting.playerScript.weapon.SetActive(false);
	}




	/// <summary>
	/// AttackButtonStart already attacked once, so this adds an attack every 0.1 s while held. It
	/// loops until AttackButtonEnd stops it.
	/// </summary>
	IEnumerator MalchHitDo ()
	{
		while (true) {
			if (GlobalParam.nowStep == GlobalParam.STEP.GAME) {
				if (attackFlg) {
					setting.playerScript.Attack ();
				}
			} 
			yield return new WaitForSeconds (0.1f);
		}
	}
}
