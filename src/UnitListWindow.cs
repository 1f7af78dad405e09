/*
 * Shows every unit in an EnhancedScroller with one UnitChoicePlate per row of
 * PlayerData.UnitDatas, using the cell index directly as the unit id. Opening activates the window
 * and reloads the list at the top, and closing hides it and clears windowOpenFlg[1].
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;


public class UnitListWindow : MonoBehaviour, IEnhancedScrollerDelegate {
	
	public SettingManerger setting;
	public EnhancedScroller m_scroller;
	public UnitChoicePlate m_cellPrefab;
	
	private int equipePos;
	private int type;

	//ユニットリストを表示
	public void OpenWindow(){
		gameObject.SetActive (true);
		ShowPlate ();
	}

	//リストの作成
	private void ShowPlate (){
		m_scroller.Delegate = this;
		m_scroller.ReloadData (0);
	}

	#region EnhancedScroller Handlers
	public int GetNumberOfCells (EnhancedScroller scroller)
	{
		// GetLength(0) counts the first dimension, so there is one row per unit.
		return PlayerData.UnitDatas.GetLength(0);
	}

	public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
	{	
		// Every row uses the prefab's height.
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}

	public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		UnitChoicePlate cellView = scroller.GetCellView (m_cellPrefab) as UnitChoicePlate;
		cellView.setting = setting;

		cellView.ShowPlate(cellIndex);
	
		
		return cellView;
	}
	#endregion

	//閉じる
	public void CloseWindow(){
		gameObject.SetActive (false);
		// Clearing flag [1] lets guarded buttons respond again.
		GlobalParam.windowOpenFlg [1] = false;
	}
}
