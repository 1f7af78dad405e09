/*
 * Moves a thrown projectile right at a fixed speed and destroys it after a lifetime scaled by
 * GlobalParam.attackRage, or earlier if it hits something. A charge attack is faster, shows its
 * effect and ignores collisions. A normal throw is destroyed by an enemy whose deadFlg is false,
 * and it calls setting.Pool.InstangeObj5 on an EnemyShot whose moveChangeFlg is false or on any
 * unlisted tag. It passes through the listed tags.
 */
using UnityEngine;

public class ThrowWeapon : MonoBehaviour {

	public Rigidbody2D rigitBody;

	public SettingManerger setting;

	//チャージ攻撃の時はactiveではなく、シーンから取り出す。
	public bool chageAttackFlg;

	public GameObject chageAttackEff;

	//空中にジャンプしているか否か
	public bool jumpFlg;


	// Use this for initialization
	void Start () {

		if (chageAttackFlg) {

			chageAttackEff.SetActive (true);

			rigitBody.velocity = new Vector2 (4, 0);

			// An attackRage of 2 gives 0.7 s and 3 gives 1.4 s.
			Destroy(gameObject, 0.7f + (0.7f * (GlobalParam.attackRage - 2)));

		}

		else
		{
			rigitBody.velocity = new Vector2 (3, 0);

			Destroy(gameObject, 0.8f + (0.8f * (GlobalParam.attackRage - 2)));

		}

		
	}
	
	void OnTriggerEnter2D(Collider2D col){

		if(chageAttackFlg == false){

			if (col.gameObject.tag == "Enemy") {

				if (col.gameObject.GetComponent<EnemyScript> ().deadFlg == false) {

					Destroy (gameObject);
			
				}
			
			}

			else if (col.gameObject.tag == "EnemyShot") {

				if (col.gameObject.GetComponent<EnemyShot> ().moveChangeFlg == false) {


					ShotDestroy(); 
			
				}
			
			}
			
			
			
			else if (col.gameObject.tag == "Chest" || col.gameObject.tag == "Goal" || col.gameObject.tag == "MovePlatForm" || col.gameObject.tag == "Damage" || col.gameObject.tag == "StopPoint") {
		
			}
		
			else {

				ShotDestroy();

			}

		}
	}

	void ShotDestroy(){

		setting.Pool.InstangeObj5 (transform.position, transform.rotation);

		Destroy (gameObject);

	}
	

	/// <summary>
	/// Also removed 0.15 s after leaving every camera's view.
	/// </summary>
	void OnBecameInvisible(){
		
		Destroy(gameObject, 0.15f);

		
	}
}
