/*
 * Handles breakable boxes and treasure boxes: each hit from a playerAttack or PlayerSkill object
 * costs one HP, and at zero a treasure box grants its contents before the object is removed. In
 * the Home scene it opens the gacha window after 1.5 seconds instead.
 */
using UnityEngine;

// 壊せる箱と宝箱
public class DestroyObj : MonoBehaviour {

	public SettingManerger setting;

	// 宝箱ならtrue
	public bool torejyarFlg;

	// 中身 0 リザレクト 1 ゴールド 2 剣レベル 3 回復薬 4 アビリティクリスタル、-1はランダム
	public int itemType = -1;

	// 壊れるまでに受ける攻撃の回数
	public int HP = 1;

	void Start () {
		// ホームの金の宝箱は少ししたら開く
		if (Application.loadedLevelName == "Home") {
			Invoke ("OpenGatya", 1.5f);
		}
	}

	void OpenGatya () {
		setting.homeControoler.meinMenuButton.SetActive (true);
		setting.homeControoler.OpenGatyaWindow ();
		Destroy (gameObject);
	}

	void OnTriggerEnter2D (Collider2D col) {
		// The decrement runs only when the tag matches, so other colliders never use up HP; with
		// HP 1 the first hit breaks it.
		if ((col.gameObject.tag == "playerAttack" || col.gameObject.tag == "PlayerSkill") && --HP <= 0) {
			if (torejyarFlg) {
				GetTorejyar ();
			}
			// 壊れたら通れる
			gameObject.SetActive (false);
			Destroy (gameObject);
		}
	}

	void GetTorejyar () {
		if (itemType == -1) {
			// Integer Random.Range excludes its upper bound, so -1 becomes one of 0 to 4, kept in
			// itemType for the display call below.
			itemType = Random.Range (0, 5);
		}

		switch (itemType) {
		case 0:
			PlayerPrefs.SetInt ("RetryNum", PlayerPrefs.GetInt ("RetryNum") + 1);
			break;
		case 1:
			GlobalParam.haveGem += 25;
			PlayerPrefs.SetInt ("Gem", GlobalParam.haveGem);
			break;
		case 2:
			PlayerPrefs.SetInt ("WeaponLevel", PlayerPrefs.GetInt ("WeaponLevel") + 1);
			break;
		case 3:
			if (PlayerPrefs.GetInt ("HealItem_0") < 99) {
				PlayerPrefs.SetInt ("HealItem_0", PlayerPrefs.GetInt ("HealItem_0") + 1);
			}
			setting.gameControoler.healItemIcon [0].Play ();
			setting.gameControoler.healItemText [0].text = "x" + PlayerPrefs.GetInt ("HealItem_0");
			break;
		case 4:
			PlayerPrefs.SetInt ("UnlockPoint", PlayerPrefs.GetInt ("UnlockPoint") + 1);
			break;
		}

		setting.battleViwe.GetTorejyar (itemType);
	}
}
