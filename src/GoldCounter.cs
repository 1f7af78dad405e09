/*
 * Animates a gem counter label: Start shows the saved Gem value, and each frame in which the shown
 * value differs from GlobalParam.haveGem, DoGoldCounter moves it one step closer.
 */
using UnityEngine;

public class GoldCounter : MonoBehaviour
{
	public UnityEngine.UI.Text goldText;

	private int tmpGold;

    public bool demonPointFlg;

	void Start ()
	{
		tmpGold = PlayerPrefs.GetInt ("Gem");
		goldText.text = tmpGold.ToString();

    }

    void Update ()
	{
		if (GlobalParam.haveGem != tmpGold) {
			DoGoldCounter();

		}
	}


	void DoGoldCounter ()
	{
        
        // Steps grow with the gap but never exceed the lowest gap in their band, so the count
        // never overshoots: a gap of 250 moves by 50 four times, then by 5s, then by 1s.
        long diff = GlobalParam.haveGem - tmpGold;
        if (diff > 0)
        {
            if (diff < 10)
            {
                tmpGold++;
            }
            else if (diff < 100)
            {
                tmpGold += 5;
            }
            else if (diff < 1000)
            {
                tmpGold += 50;
            }
            else if (diff < 10000)
            {
                tmpGold += 500;
            }
            else
            {
                tmpGold += 5000;
            }
        }
        else if(diff < 0)
        {
        
            if (diff > -10)
            {
                tmpGold--;
            }
            else if (diff > -100)
            {
                tmpGold -= 5;
            }
            else if (diff > -1000)
            {
                tmpGold -= 50;
            }
            else if (diff > -10000)
            {
                tmpGold -= 500;
            }
            else
            {
                tmpGold -= 5000;
            }
        }
        goldText.text = tmpGold.ToString();
    }
}
