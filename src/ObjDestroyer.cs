/*
 * Triggers floor generation as the player advances: when the player's x passes the highest x seen
 * and comes within 2 units of nextFloorGeneratePos, FloorGenerate runs and the threshold moves on
 * by nextFloorGenerateMargin.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ObjDestroyer : MonoBehaviour
{

	public SettingManerger setting;
	public float nextFloorGenerateMargin;
	private Transform _tramsform;
	private float posX;
	private float nextFloorGeneratePos;

	public void Start ()
	{
		_tramsform = gameObject.transform;

	}

	private void Update ()
	{
		// Only a new maximum x is checked, so walking back never triggers generation; posX starts
		// at 0.
		if (posX < setting.playerObj.transform.position.x) {
			posX = setting.playerObj.transform.position.x;
			Debug.Log (setting.playerObj.transform.position.x + " + " + nextFloorGeneratePos);
			if (setting.playerObj.transform.position.x + 2 > nextFloorGeneratePos) {
				setting.floorBuilder.FloorGenerate ();
				nextFloorGeneratePos += nextFloorGenerateMargin;
			}
		}
	}
}
