/*
 * Lists one unit's abilities in an EnhancedScroller. OpenWindow stores the unit, shows the
 * UnlockPoint balance and reloads. The delegate maps each cell to ability id UnitDatas[unit,13] +
 * cellIndex and fills it through UnitAbrityPlate.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;


public class UnitAbrityWindow : MonoBehaviour, IEnhancedScrollerDelegate {
	
	public SettingManerger setting;
	public EnhancedScroller m_scroller;
	public UnitAbrityPlate m_cellPrefab;
	public Text unlockPoint;

	private int unitID;
	/// <summary>
	/// UnitChoicePlate zeroes this for a fresh open, and UnitAbrityPlate.Button stores the current
	/// offset in it.
	/// </summary>
	public float scroolPos;

	private int equipePos;
	private int type;
	
	public void OpenWindow(int _unitID){
		unitID = _unitID;
		unlockPoint.text = PlayerPrefs.GetInt ("UnlockPoint").ToString ();
		gameObject.SetActive (true);
		ShowPlate ();
	}
	
	private void ShowPlate (){
		m_scroller.Delegate = this;
		m_scroller.ReloadData (0);
		// ReloadData(0) starts at the top, so scroolPos is reapplied afterwards to restore the
		// saved offset.
		m_scroller.ScrollPosition = scroolPos;
	}
	
	#region EnhancedScroller Handlers
	public int GetNumberOfCells (EnhancedScroller scroller)
	{
		// Column 14 is the ability count and column 13 the first id. A start of 42 with a count of
		// 5 yields ids 42 to 46.
		return PlayerData.UnitDatas [unitID,14];
	}
	
	public float GetCellViewSize (EnhancedScroller scroller, int dataIndex)
	{	
		return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
	}
	
	public EnhancedScrollerCellView GetCellView (EnhancedScroller scroller, int dataIndex, int cellIndex)
	{
		UnitAbrityPlate cellView = scroller.GetCellView (m_cellPrefab) as UnitAbrityPlate;
		cellView.setting = setting;
		cellView.ShowPlate(GetUnitAbirtyID(cellIndex),unitID);
		
		return cellView;
	}
	#endregion
	
	private int GetUnitAbirtyID(int cellIndex){
		int abirtyID = PlayerData.UnitDatas [unitID, 13];
		abirtyID += cellIndex;
		return abirtyID;
	}
	
	public void CloseWindow(){
		gameObject.SetActive (false);
		// Clearing flag [1] lets guarded buttons respond again.
		GlobalParam.windowOpenFlg [1] = false;
		setting.soundController.SoundPlay (2);
	}
}
