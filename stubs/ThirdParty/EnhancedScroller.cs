// Stand-in for EnhancedUI.EnhancedScroller (EnhancedScroller, EnhancedScrollerCellView, IEnhancedScrollerDelegate):
// ReloadData builds every cell view (no recycling, no layout) as children of the scroller; ScrollPosition is stored.
using System.Collections.Generic;
using UnityEngine;

namespace EnhancedUI.EnhancedScroller
{
	public interface IEnhancedScrollerDelegate
	{
		int GetNumberOfCells(EnhancedScroller scroller);
		float GetCellViewSize(EnhancedScroller scroller, int dataIndex);
		EnhancedScrollerCellView GetCellView(EnhancedScroller scroller, int dataIndex, int cellIndex);
	}

	public class EnhancedScrollerCellView : MonoBehaviour
	{
		public int dataIndex;
		public int cellIndex;
	}

	public class EnhancedScroller : MonoBehaviour
	{
		public IEnhancedScrollerDelegate Delegate { get; set; }

		public float ScrollPosition { get; set; }

		List<EnhancedScrollerCellView> cellViews = new List<EnhancedScrollerCellView>();

		// The old cells go at once (hidden now, destroyed at the end of the frame); the scroll goes back to the start
		// (cells have no size here, so scrollPositionFactor has nothing to scale).
		public void ReloadData(float scrollPositionFactor = 0)
		{
			foreach (EnhancedScrollerCellView old in cellViews)
			{
				if (old == null) continue;
				old.gameObject.SetActive(false);
				Destroy(old.gameObject);
			}
			cellViews.Clear();
			int count = Delegate.GetNumberOfCells(this);
			for (int i = 0; i < count; i++)
			{
				EnhancedScrollerCellView cellView = Delegate.GetCellView(this, i, i);
				cellView.dataIndex = i;
				cellView.cellIndex = i;
				cellViews.Add(cellView);
			}
			ScrollPosition = 0;
		}

		public EnhancedScrollerCellView GetCellView(EnhancedScrollerCellView cellPrefab)
		{
			return Instantiate(cellPrefab, transform);
		}
	}
}
