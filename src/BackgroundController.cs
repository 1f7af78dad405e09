/*
 * Scrolls the background texture horizontally with the player's x position, wrapped into 0–1,
 * except during game over.
 */
using UnityEngine;

[ RequireComponent( typeof( Renderer ) ) ]
public class BackgroundController : MonoBehaviour
{
	public SettingManerger setting;
	public float speed;

	void Update()
	{
		if (GlobalParam.nowStep != GlobalParam.STEP.GAMEOVER) {
			float x = Mathf.Repeat (setting.playerObj.transform.position.x * speed, 1);    // 0.0f～1.0fの値に変換
			Vector2 offset = new Vector2 (x, 0);               // Offsetの値を算出

			GetComponent<Renderer> ().sharedMaterial.SetTextureOffset ("_MainTex", offset);  // 新しいOffsetの値を設定
		}
	}
}
