/*
 * Sells one consumable item for gems kept in PlayerPrefs. ByuButton checks a shared window flag,
 * the gem balance and a stock cap of 99 for the item, then raises the stock, refreshes the
 * matching counter on the home screen and deducts the price. The outcome is reported through the
 * alert controller reached via the shared SettingManerger.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialItemPlate : MonoBehaviour {

	/// <summary>
	/// Selects the switch case in ByuButton: 0 to 2 map to KyoukaItem_0..2 and 3 to 4 map to
	/// HealItem_0..1. Any other value buys nothing and shows alert 14.
	/// </summary>
	public int itemID;
	public int salePoint;
	public SettingManerger setting;
	public Image iconSprite;

	public void ByuButton(){
		// Does nothing while windowOpenFlg[1] is set, so no purchase starts while that flag is
		// held.
		if (!GlobalParam.windowOpenFlg [1]) {
			if (PlayerPrefs.GetInt ("Gem") >= salePoint) {
				// Set only when the chosen item is under its cap and was incremented. It gates the
				// gem deduction, so an item already at 99 costs nothing.
				bool byu = false;
				switch (itemID) {
				case 0:
					// Example: a stock of 98 becomes 99 and the purchase goes through. At 99, the
					// next tap falls through to alert 14.
					if (PlayerPrefs.GetInt ("KyoukaItem_0") < 99) {
						byu = true;
						PlayerPrefs.SetInt ("KyoukaItem_0", PlayerPrefs.GetInt ("KyoukaItem_0") + 1);
						setting.homeControoler.kyoukaWindow.kyoukaItemObj [0].Play ();
						setting.homeControoler.kyoukaWindow.kyoukaItemNum [0].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_0");
					}
					break;
				case 1://中強化
					if (PlayerPrefs.GetInt ("KyoukaItem_1") < 99) {
						byu = true;
						PlayerPrefs.SetInt ("KyoukaItem_1", PlayerPrefs.GetInt ("KyoukaItem_1") + 1);
						setting.homeControoler.kyoukaWindow.kyoukaItemObj [1].Play ();
						setting.homeControoler.kyoukaWindow.kyoukaItemNum [1].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_1");
					}
					break;
				case 2://大強化
					if (PlayerPrefs.GetInt ("KyoukaItem_2") < 99) {
						byu = true;
						PlayerPrefs.SetInt ("KyoukaItem_2", PlayerPrefs.GetInt ("KyoukaItem_2") + 1);
						setting.homeControoler.kyoukaWindow.kyoukaItemObj [2].Play ();
						setting.homeControoler.kyoukaWindow.kyoukaItemNum [2].text = "x" + PlayerPrefs.GetInt ("KyoukaItem_2");
					}
					break;
					
				case 3://小回復
					if (PlayerPrefs.GetInt ("HealItem_0") < 99) {
						byu = true;
						PlayerPrefs.SetInt ("HealItem_0", PlayerPrefs.GetInt ("HealItem_0") + 1);
						setting.homeControoler.healItemObj [0].Play ();
						setting.homeControoler.healItemNum [0].text = "x" + PlayerPrefs.GetInt ("HealItem_0");
					}
					break;
				case 4://大回復
					if (PlayerPrefs.GetInt ("HealItem_1") < 99) {
						byu = true;
						PlayerPrefs.SetInt ("HealItem_1", PlayerPrefs.GetInt ("HealItem_1") + 1);
						setting.homeControoler.healItemObj [1].Play ();
						setting.homeControoler.healItemNum [1].text = "x" + PlayerPrefs.GetInt ("HealItem_1");
					}
					break;
				}

				if (byu) {
					//アイテム購入
					PlayerPrefs.SetInt ("Gem", PlayerPrefs.GetInt ("Gem") - salePoint);
					// Keeps the in-memory gem count in step with the stored value.
					GlobalParam.haveGem = PlayerPrefs.GetInt ("Gem");
					// Assigned before ShowArrart(13), handing the alert the id of the item just
					// bought.
					setting.ararrtControoler.arrartParam = itemID;
					setting.ararrtControoler.ShowArrart (13);
				} else {
					//上限
					setting.ararrtControoler.ShowArrart (14);
				}
			} else {
				//ジェム不足
				setting.ararrtControoler.ShowArrart (14);
			}
		}
	}
}
