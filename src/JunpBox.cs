/*
 * Makes a platform one-way: each frame its collider is on only while the player stands higher than
 * the platform by more than addYpos.
 */
using UnityEngine;

public class JunpBox : MonoBehaviour {
	public SettingManerger setting;
	public Collider2D collider;
	public float addYpos;
	public bool colliderOffFlg;
	public float addXpos;
	void Start () {
		addYpos = 0.08f;
	}

	void Update () {
		if (collider != null) {
			if (setting.playerScript._transForm.position.y > transform.position.y + addYpos) {
				// The addXpos test runs only on the frame the collider comes back on, so moving
				// right afterwards leaves it enabled.
				if (!collider.enabled) {
					collider.enabled = true;
					if (colliderOffFlg) {
						if (setting.playerScript._transForm.position.x > transform.position.x + addXpos) {
							collider.enabled = false;
						}
					}
				}
			} else {
				collider.enabled = false;
			}
		}
	}
}
