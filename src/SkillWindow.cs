/*
 * Lists the player's skills in an EnhancedScroller for equipping, selling or upgrading, acting as
 * the scroller's delegate. OpenWindow stores the slot and mode, rebuilds and sorts
 * GetState.haveSkillDataList, then reloads the scroller, which calls GetNumberOfCells and
 * GetCellView to make one MaterialPlate per list entry. The sort order is shared through the
 * PlayerPrefs key sortNum.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

// スキル一覧（MaterialWindowのスキル版）
public class SkillWindow : MonoBehaviour, IEnhancedScrollerDelegate {

	// m_scrollerだけ使う、デリゲートはこのクラス
	public ScrollerController scrollerController;

	public SettingManerger setting;

	public MaterialPlate m_cellPrefab;

	// 装備中スキル表示（skillFlg=true）
	public MaterialPlate equipMaterialPlate;

	// 0 装備 1 売却 3 強化
	public int type;

	private int tmpParkEquipPos;
	private int parkEquipPos;

	public float scrollPos;

	public UnityEngine.UI.Text sortText;

	public void OpenWindow(int _parkEquipPos, int _type)
	{
		gameObject.SetActive(true);

		parkEquipPos = _parkEquipPos;
		type = _type;
		// The list must be ready before ReloadData, since the scroller counts cells from it.
		GetListData();
		tmpParkEquipPos = parkEquipPos;
		if (type == 0){
			equipMaterialPlate.equipPos = parkEquipPos;
			equipMaterialPlate.InstanceEquipPlate();
		}

		// Set before ReloadData so the scroller asks this class for its cells.
		scrollerController.m_scroller.Delegate = this;
		scrollerController.m_scroller.ReloadData();
		scrollerController.m_scroller.ScrollPosition = scrollPos;
	}

	public void GetListData()
	{
		// 強化は装備中も出す（固有スキル以外）
		if (type == 3)
			GetState.GetSkillDataList(-1);
		else
			GetState.GetSkillDataList(type);

		// 0 レアリティ高い順 1 低い順 2 レベル高い順 3 低い順（MaterialWindowと同じ）、同じ値ならdataIndex順
		int sortNum = PlayerPrefs.GetInt("sortNum");
		// Even sortNum sorts high first by negating the comparison: a rarity 3 against b rarity 1
		// gives 2, times -1 is -2, so a comes first. Ties on both keys fall back to ascending
		// dataIndex.
		int order = (sortNum % 2 == 0) ? -1 : 1;
		GetState.haveSkillDataList.Sort(
			(SkillDataList a, SkillDataList b) =>
			{
				int c = (sortNum < 2) ? a.rearty - b.rearty : a.level - b.level;
				if (c == 0) c = (sortNum < 2) ? a.level - b.level : a.rearty - b.rearty;
				return (c != 0) ? c * order : a.dataIndex - b.dataIndex;
			}
		);
		if (GlobalParam.langage == 0)
			sortText.text = new string[] { "レアリティ:高い順", "レアリティ:低い順", "レベル:高い順", "レベル:低い順" }[sortNum];
		else
			sortText.text = new string[] { "Rarity : High", "Rarity : Low", "Level : High", "Level : Low" }[sortNum];
	}

	public void SortButton()
	{
		setting.soundController.SoundPlay(0);

		int sortNum = PlayerPrefs.GetInt("sortNum");
		sortNum++;
		if (sortNum > 3)
		{
			sortNum = 0;
		}

		PlayerPrefs.SetInt("sortNum", sortNum);

		// Reopening rebuilds and resorts the list under the new order for the same slot.
		OpenWindow(tmpParkEquipPos, type);
	}

	public void OpenBuyParkWindow()
	{
		setting.soundController.SoundPlay(0);
		// Type 1 switches the list to the sell view for the same slot.
		OpenWindow(tmpParkEquipPos, 1);
	}

	public void CloseSkillWindow(bool seFlg)
	{
		gameObject.SetActive(false);

		GlobalParam.windowOpenFlg[0] = false;
		if (seFlg)
			setting.soundController.SoundPlay(2);

		// ステータス画面に戻る
		setting.homeControoler.OpenMaterialEquipeWindow(false);
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return GetState.haveSkillDataList.Count;
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every cell has the prefab's height.
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		// Each cell is set up anew here because the scroller may hand back a recycled view.
		MaterialPlate cellView = scroller.GetCellView(m_cellPrefab) as MaterialPlate;
		cellView.skillFlg = true;
		cellView.skillWindow = this;
		cellView.setting = setting;
		cellView.windowType = type;
		cellView.equipPos = parkEquipPos;
		cellView.InstancePlate(dataIndex, cellIndex);

		return cellView;
	}
}
