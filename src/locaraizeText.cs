/*
 * On Start, replaces a UI Text's string and font size with enText and fontsize whenever
 * GlobalParam.langage is not 0.
 */
using UnityEngine;

public class locaraizeText : MonoBehaviour {

	[TextArea(1,6)]
	public string enText = string.Empty;
	public int fontsize;
	public bool sellFlg;
	// Use this for initialization
	void Start () {
		if (GlobalParam.langage != 0) {
			// Sell-flagged texts in the Main scene are left alone. An empty enText or a zero
			// fontsize keeps the existing value.
			if (sellFlg && Application.loadedLevelName == "Main") {
			} else { 
				if (enText != string.Empty) {
					GetComponent<UnityEngine.UI.Text> ().text = enText;
				} 
				if (fontsize != 0) {
					GetComponent<UnityEngine.UI.Text> ().fontSize = fontsize;
				}
			}
		}
	}
}
