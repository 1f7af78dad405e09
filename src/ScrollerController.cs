/*
 * Supplies cells to an EnhancedScroller for MaterialWindow. ShowMaterialPlate records the owner,
 * the equip position and the mode, reloads the scroller and restores the window's scroll offset.
 */
using UnityEngine;
using EnhancedUI.EnhancedScroller;

public class ScrollerController : MonoBehaviour, IEnhancedScrollerDelegate
{
    public EnhancedScroller m_scroller;

    public MaterialPlate m_cellPrefab;

    private MaterialWindow materialWindow;

    private int equipePos;
    private int type;

    /// <summary>
    /// This must run before the scroller asks for cells, because GetCellView reads materialWindow.
    /// </summary>
    public void ShowMaterialPlate(int _equipePos, MaterialWindow _materialWindow ,int _type)
    {
        materialWindow = _materialWindow;

        equipePos = _equipePos;

        type = _type;

        m_scroller.Delegate = this;

        m_scroller.ReloadData();

        m_scroller.ScrollPosition = materialWindow.scrollPos;

    }

    /// <summary>
    /// The Home scene counts haveMaterialDataList; other scenes count getMaterialDataList.
    /// </summary>
    public int GetNumberOfCells(EnhancedScroller scroller)
    {
        if(Application.loadedLevelName == "Home")
            return GetState.haveMaterialDataList.Count;
        else
            return GetState.getMaterialDataList.Count;
    }

    public float GetCellViewSize(EnhancedScroller scroller, int dataIndex)
    {
        return m_cellPrefab.GetComponent<RectTransform>().sizeDelta.y;
    }

    /// <summary>
    /// Each cell the scroller hands back is given the current window, position, settings and mode
    /// before InstancePlate, so no value from an earlier use carries over.
    /// </summary>
    public EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex)
    {
        MaterialPlate cellView = scroller.GetCellView(m_cellPrefab) as MaterialPlate;
        cellView.materialWindow = materialWindow;
        cellView.equipPos = equipePos;

        cellView.setting = materialWindow.setting;

        cellView.windowType = type;
        cellView.InstancePlate(dataIndex,cellIndex);

        return cellView;
    }
}
