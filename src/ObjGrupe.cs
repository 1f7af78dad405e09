/*
 * Populates a section of a level when it starts: each enemy marker is replaced by a spawned enemy,
 * the shared SettingManerger is handed to jump boxes, destroyable objects and spawned prefabs, and
 * optional extras are rolled. InstanceEnemy picks a prefab pool from the marker's enemyType and
 * GlobalParam.AreaID, spawns the enemy at the marker and then deactivates the marker. The torejyar
 * marker may be swapped for a box while GlobalParam.torejyarCount is below 2, and goldMan is shown
 * on a 5 in 100 roll.
 */
using UnityEngine;

public class ObjGrupe : MonoBehaviour {

	public SettingManerger setting;

	public EnemyPosSet[] enemyPos;

	public JunpBox[] JumpBoxObj;

	public DestroyObj[] destroyObj;

	public EnemyPosSet torejyar;

	public EnemyScript goldMan;

	void Start () {
		for(int i =0;i < enemyPos.Length;i++){
			InstanceEnemy(i);
		}

		for(int i =0;i < JumpBoxObj.Length;i++){
			JumpBoxObj[i].setting = setting;
		}

		for(int i =0;i < destroyObj.Length;i++){
			destroyObj[i].setting = setting;
		}

		// The torejyar marker is hidden whether or not a box is spawned. A type 5 marker skips the
		// random roll but still counts toward the limit of two.
		if(torejyar != null){
			if(GlobalParam.torejyarCount < 2){
				if(Random.Range(0,100) < 5 || torejyar.enemyType == 5){
					Vector3 pos = torejyar.transform.position;
					GameObject box = null;
					if(torejyar.enemyType == 4){
						box = Instantiate(setting.floorBuilder.torejyarBox[0],pos,setting.floorBuilder.torejyarBox[0].transform.rotation);
					}else if(torejyar.enemyType == 5){
						box = Instantiate(setting.floorBuilder.torejyarBox[1],pos,setting.floorBuilder.torejyarBox[0].transform.rotation);
					}
					// box stays null when enemyType is neither 4 nor 5, so only those two types
					// may pass the check above.
					box.transform.parent = torejyar.transform.parent;
					box.GetComponent<DestroyObj>().setting = setting;
					GlobalParam.torejyarCount++;
				}
			}

			torejyar.gameObject.SetActive(false);
		}


		if(goldMan != null){
			// Random.Range with int bounds returns 0 to 99, so values 0 to 4 give 5 chances in
			// 100; goldMan receives setting only when it is enabled.
			if(Random.Range(0,100) < 5){
				goldMan.setting = setting;
				goldMan.gameObject.SetActive(true);
			}else{
				goldMan.gameObject.SetActive(false);
			}
		}


	}

	/// <summary>
	/// Spawns the enemy for marker num; num also indexes exivisionBossEnemyObj, so a boss marker's
	/// position in enemyPos selects which entry of that array is spawned.
	/// </summary>
	public void InstanceEnemy(int num){

		Vector3 pos = enemyPos[num].transform.position;

		GameObject enemyObj = null;
		GameObject[] callEnemy;

		// The pool depends on enemyType and AreaID; for example, type 1 with AreaID 5 fails the
		// check below 4 and uses enemyObj0_rank1, and any unlisted type uses enemyObj0_rank0. The
		// pool is used only for non-boss markers.
		switch(enemyPos[num].enemyType){
		case 0:
			callEnemy = setting.enemyDataBuilder.enemyObj0_rank0;
			break;
		case 1:
			if(GlobalParam.AreaID < 4){
				callEnemy = setting.enemyDataBuilder.enemyObj0_rank0;
			}else{
				callEnemy = setting.enemyDataBuilder.enemyObj0_rank1;
			}
			break;
		case 2:
			if(GlobalParam.AreaID < 1){
				callEnemy = setting.enemyDataBuilder.enemyObj0_rank0;
			}else{
				callEnemy = setting.enemyDataBuilder.enemyObj1_rank0;
			}
			break;
		case 3:
			if(GlobalParam.AreaID < 9){
				callEnemy = setting.enemyDataBuilder.enemyObj0_rank0;
			}else{
				callEnemy = setting.enemyDataBuilder.enemyObj1_rank1;
			}
			break;
		default:
			callEnemy = setting.enemyDataBuilder.enemyObj0_rank0;
			break;
		}

		if(enemyPos[num].bossFlg){
			if(GlobalParam.exivisonBattleFlg){
				// Boss prefabs whose Rigidbody2D is Kinematic are placed 0.55 units higher than
				// the marker.
				if(setting.enemyDataBuilder.exivisionBossEnemyObj[num].GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Kinematic){
					pos = new Vector3(pos.x,pos.y + 0.55f,pos.z);
				}
				enemyObj = Instantiate(setting.enemyDataBuilder.exivisionBossEnemyObj[num],pos,setting.enemyDataBuilder.exivisionBossEnemyObj[num].transform.rotation);
				enemyObj.GetComponent<EnemyScript>().bossFlg = true;
				enemyObj.GetComponent<EnemyScript>().battleZoneEnemyFlg = true;
			}else{
				if(setting.enemyDataBuilder.bossEnemyObj.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Kinematic){
					pos = new Vector3(pos.x,pos.y + 0.55f,pos.z);
				}
				enemyObj = Instantiate(setting.enemyDataBuilder.bossEnemyObj,pos,setting.enemyDataBuilder.bossEnemyObj.transform.rotation);
				enemyObj.GetComponent<EnemyScript>().bossFlg = true;
				if(GlobalParam.battleZoneFlg){
					enemyObj.GetComponent<EnemyScript>().battleZoneEnemyFlg = true;
				}
			}
		}else{
			int enemyIndex = setting.enemyDataBuilder.EnemyChoice(enemyPos[num].enemyType);
			// When EnemyChoice returns -1, the first prefab of the pool is used.
			if(enemyIndex == -1){
				enemyIndex = 0;
			}

			enemyObj = Instantiate(callEnemy[enemyIndex],pos,callEnemy[enemyIndex].transform.rotation);
		}
		enemyObj.GetComponent<EnemyScript>().setting = setting;
		enemyObj.GetComponent<EnemyScript>().anotherMoveTypeFlg = enemyPos[num].anotherMoveTypeFlg;

		enemyPos[num].gameObject.SetActive(false);
	}
}
