/*
 * Swings a body left and right by setting its velocity to a sine of accumulated time; MoveDistance
 * 100 gives a peak speed of 1 unit per second.
 */
using UnityEngine;
public class MoveFloor : MonoBehaviour
{
	private float dakouMoveAddTime;
	public float speed = 1;
	public float MoveDistance = 100;
	public Rigidbody2D rigitBody;
	void Update () {
		dakouMoveAddTime += Time.deltaTime*speed;
		float moveX = Mathf.Sin (dakouMoveAddTime) * MoveDistance/100;
		rigitBody.velocity = new Vector2 (moveX, 0);
	}
}
