/*
 * Moves a projectile in a straight line at an angle fixed once in Start, aimed at the target
 * enemy's HPBarPoint when a target is set and at a random angle otherwise. It damages the first
 * live Enemy it touches. It also removes any EnemyShot it meets. On an EnemyShot or ShotBlock it
 * spawns a pooled object through setting.Pool before destroying itself.
 */
using UnityEngine;

public class HormingShot : MonoBehaviour {
	public SettingManerger setting;
	public int attackPower;
	private Rigidbody2D rigitBody;
	private Vector2 Position;
	private float moveSpeed;
	public float hitBackKeisuuX;
	public float hitBackKeisuuY;
	public long skillATK;
	private float rad;
	private float defaltRadios;
	public Transform target;
	public int skillID;
	private float yPos = -0.2f;
	void Start () {
		rigitBody = GetComponent<Rigidbody2D> ();
		// Without a target the shot is faster, lives 0.9 s and flies at a random angle between
		// -0.3 and 0.5 radians; with a target it lives 2 s.
		if (target == null) {
			moveSpeed = 3.75f;
			rad = Random.Range (-0.3f, 0.5f);
			Destroy (gameObject, 0.9f);
		} else {
			moveSpeed = 3f;
			Destroy (gameObject, 2);
			Transform hpBarTransform = target.GetComponent<EnemyScript> ().HPBarPoint;
			// Atan2 takes dy before dx, so an aim point 1 up and 1 right gives about 0.785 rad;
			// yPos lowers that aim point by 0.2.
			rad = Mathf.Atan2 (hpBarTransform.position.y+yPos - transform.position.y, hpBarTransform.position.x - transform.position.x);
		}
	}
	void Update () {
		Position = transform.position;
		Position.x += moveSpeed * Mathf.Cos (rad) * Time.deltaTime;
		Position.y += moveSpeed * Mathf.Sin (rad) * Time.deltaTime;
		transform.position = Position;
	}
	void OnTriggerEnter2D (Collider2D col) {
		if (col.gameObject.tag == "Enemy") {
			// A dead enemy is ignored and the shot flies on; a hit on a live enemy destroys the
			// shot without the pooled effect.
			if (!col.gameObject.GetComponent<EnemyScript> ().deadFlg) {
				col.gameObject.GetComponent<EnemyScript> ().HitDamage (0f,hitBackKeisuuX,hitBackKeisuuY,false,true,skillID,skillATK,false);
				Destroy (gameObject);
			}
		} else if (col.gameObject.tag == "EnemyShot") {
			Destroy (col.gameObject);
			ShotDestroy ();
		} else if (col.gameObject.tag == "ShotBlock") {
			ShotDestroy ();
		}
	}
	void ShotDestroy () {
		setting.Pool.InstangeObj5 (transform.position, transform.rotation);
		Destroy (this.gameObject);
	}
}
