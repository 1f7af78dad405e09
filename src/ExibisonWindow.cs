using UnityEngine;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// Acts as the EnhancedScroller delegate for the exhibition battle list. Each row of
/// GameData.ExivisonBattleData becomes one cell.
/// </summary>
public class ExibisonWindow : MonoBehaviour ,IEnhancedScrollerDelegate
{
	public SettingManerger setting;

	public EnhancedScroller m_scroller;
	public ExivisonPlate m_cellPrefab;
		public float scroolPos;

	private int equipePos;
	private int type;

	public void OpenWindow () {
		this.gameObject.SetActive(true);		
		ShowPlate();		
	}

	private void ShowPlate(){	
		// tell the scroller that this script will be its delegate
		m_scroller.Delegate = this;

		// tell the scroller to reload now that we have the data
		m_scroller.ReloadData(0);
		// Restores scroolPos after the reload, because ReloadData(0) moves the list to the top.
		m_scroller.ScrollPosition=scroolPos;
	}

	/// <summary>
	/// This function determines how many cells are in the data set.
	/// </summary>
	/// <returns>The number of cells.</returns>
	/// <param name="scroller">The scroller requesting the data size.</param>
	public int GetNumberOfCells(EnhancedScroller scroller)
	{
		return GameData.ExivisonBattleData.GetLength(0);
	}

	/// <summary>
	/// This function determines the cell sizes
	/// </summary>
	/// <returns>The size of the cell.</returns>
	public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
	{
		// Every cell takes the prefab's height, so rows must share one layout size.
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	/// <summary>
	/// This function returns the cell view.
	/// </summary>
	/// <returns>The cell view.</returns>
	public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		ExivisonPlate cellView = scroller.GetCellView(m_cellPrefab) as ExivisonPlate;
		cellView.setting=setting;
		// Cells are recycled, so each call must reassign setting and redraw for the current index.
		cellView.ShowPlate(cellIndex);
		return cellView;		
	}


	public void CloseWindow(){
		this.gameObject.SetActive(false);
		// Clears the open flag at slot 1 so other screens can open again.
		GlobalParam.windowOpenFlg[1]=false;
		setting.soundController.SoundPlay(2);
	}
}
