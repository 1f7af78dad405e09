/*
 * Forwards a button press to HelpControoler to open topic helpID.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpButton : MonoBehaviour
{
	public HelpControoler helpControoler;
	public int helpID;

	public void Button(){
		helpControoler.ShowTextList(helpID);
	}
}
