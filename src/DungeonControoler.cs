/*
 * Fills an EnhancedScroller with one DungeonPlate per reachable floor, highest floor first. The
 * count is LastClearArea+2, or 1 when the key is missing, which covers every cleared floor plus
 * the next one.
 */
using UnityEngine;
using EnhancedUI;
using EnhancedUI.EnhancedScroller;

public class DungeonControoler : MonoBehaviour, IEnhancedScrollerDelegate
{
	public SettingManerger setting;
	public EnhancedScroller m_scroller;
	public DungeonPlate m_cellPrefab;
	int equipePos;
	int type;

	public void OpenDungeonWindow()
	{
		gameObject.SetActive(true);
		ShowPlate();
	}

	void ShowPlate()
	{
		// The delegate is assigned before ReloadData, because reloading queries it for the cell
		// count and the cells.
		m_scroller.Delegate = this;
		m_scroller.ReloadData();
	}

	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return GetMaxDungeonNum();
	}

	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		DungeonPlate cellView = scroller.GetCellView(m_cellPrefab) as DungeonPlate;
		cellView.setting = setting;

		// Reverses the order. With LastClearArea 3 there are 5 cells, dataIndex 0 shows floor
		// index 4 and dataIndex 4 shows floor index 0.
		cellView.ShowPlate(GetMaxDungeonNum() - (1 + dataIndex));
		return cellView;
	}

	int GetMaxDungeonNum()
	{
		int dungeonNum = PlayerPrefs.GetInt("LastClearArea") + 2;
		if(!PlayerPrefs.HasKey("LastClearArea"))
			dungeonNum = 1;

		return dungeonNum;
	}
}
