/*
 * Activates the window, then refreshes each assigned plate through ShowPlate.
 */
using UnityEngine;

public class DemonsBonusWindow : MonoBehaviour 
{
	public DemonsBonusPlate[] plate;

	public void OpenWindow()
	{
		gameObject.SetActive(true);

		for(int i = 0; i < plate.Length; i++)
		{
			plate[i].ShowPlate();
		}
	}
}
