/*
 * Keeps this object across scene loads when flagged, otherwise destroys it at start.
 */
using UnityEngine;

public class AudioDontDestroy : MonoBehaviour {
	public bool notDestroyFlg;


	void Start() {
		if (notDestroyFlg) {
            DontDestroyOnLoad(this.gameObject);
		}
		else{
        	Destroy(this.gameObject);
		}
    }
}
