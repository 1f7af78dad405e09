using UnityEngine;
using EnhancedUI.EnhancedScroller;
using UnityEngine.UI;

/// <summary>
/// One floor row, holding a zero-based floor index that is shown to the player as index + 1.
/// </summary>
public class DungeonPlate : EnhancedScrollerCellView
{
	public SettingManerger setting;
	public Text text;
	int index;
	public Image plate;
	public Color[] color;

	public void ShowPlate(int num)
	{
		index = num;

		if(GlobalParam.langage == 0)
			text.text = (index + 1) + "階";
		else
			text.text = "Floor " + (index + 1);

		// Cleared floors (index up to LastClearArea) use color[0], and the next, uncleared floor
		// uses color[1]; with no LastClearArea key no floor is cleared.
		if(PlayerPrefs.HasKey("LastClearArea") && PlayerPrefs.GetInt("LastClearArea") >= num)
			plate.color = color[0];
		else
			plate.color = color[1];
	}

	/// <summary>
	/// Hides the floor list and asks for confirmation, passing the stored floor index; setting must
	/// already be assigned by the controller.
	/// </summary>
	public void GameStartButton()
	{
		setting.soundController.SoundPlay(0);
		setting.homeControoler.dungeonControoler.gameObject.SetActive(false);
		setting.yesNoButtonControoler.ShowYesNoWindow(1, index, 0);
	}
}
