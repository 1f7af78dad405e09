/*
 * Acts as an EnhancedScroller delegate that lists one MusouPowerPlate per row of
 * GameData.MusouPowerData, passing the cell index as the power ID.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;


public class MusouPowerWindow : MonoBehaviour, IEnhancedScrollerDelegate {

    
    public SettingManerger setting;
	public EnhancedScroller m_scroller;

	public MusouPowerPlate m_cellPrefab;

    public UnityEngine.UI.Text musouPoint;

    public Sprite[] iconSprite;

    public float scroolPos;

	private int equipePos;
    private int type;

    /// <summary>
    /// Activates the window, reloads the rows and shows the BattlePoints balance.
    /// </summary>
    public void OpenWindow()
    {
        gameObject.SetActive(true);
        ShowPlate();

        musouPoint.text = PlayerPrefs.GetInt("BattlePoints").ToString();
    
    }

    private void ShowPlate()
    {
        m_scroller.Delegate = this;

        m_scroller.ReloadData();
        // Restores the offset saved by MusouPowerPlate.ByuButton after the data reload.
        m_scroller.ScrollPosition = scroolPos;
        
    }

    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        return GameData.MusouPowerData.GetLength(0);
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        // Every row uses the prefab's height.
        return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
    }

    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        MusouPowerPlate cellView = scroller.GetCellView(m_cellPrefab) as MusouPowerPlate;
        cellView.setting = setting;
        cellView.ShowPlate(cellIndex);

        return cellView;
    }

    public void CloseWindow()
    {
        gameObject.SetActive(false);
        // Clearing windowOpenFlg[1] lets the plates open their confirmation dialog again.
        GlobalParam.windowOpenFlg[1] = false;

    }

    public void AbiritexiPointChange()
    {
        setting.soundController.SoundPlay(0);
        setting.yesNoButtonControoler.ShowYesNoWindow(12, 0, 0);   
    }
}
