/*
 * Shows textObj[0] when GlobalParam.langage is 0, otherwise textObj[1], hiding the other.
 */
using UnityEngine;

public class AdButtonLocalaize : MonoBehaviour {
	public GameObject[] textObj;
	void Start ()
	{
		if(GlobalParam.langage==0)
		{
			textObj[0].SetActive(true);
			textObj[1].SetActive(false);
			
		}else
		{
			textObj[1].SetActive(true);
			textObj[0].SetActive(false);
		}
		
	}
}
