/*
 * Runs a timed melee swing on left click: the weapon is shown and posed, a slash effect appears,
 * then the weapon returns to rest and the walk animation resumes. Invoke chains the steps, and
 * attackFlg blocks a new swing until StartWalk clears it.
 */
using UnityEngine;

public class PlayerTExt : MonoBehaviour {
    public GameObject weapon;
    /// <summary>
    /// Index 0 is the rest pose, 1 the swing and 2 the follow-through, so both arrays need at least
    /// three entries.
    /// </summary>
    public Vector2[] weaponPos;
    public Vector3[] weaponRotate;
    public Animator anime;
    public GameObject slashEff;
    bool attackFlg;

	void Start () {
		
	}
	
	void Update () {
		if(Input.GetMouseButtonDown(0)){
            Attack();
        }
	}

    void Attack(){
        if(!attackFlg){
            weapon.SetActive(true);
            anime.PlayInFixedTime("AttackAnimation",-1);
            weapon.transform.localPosition = weaponPos[1];
            weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
            CancelInvoke("StartWalk");
            CancelInvoke("AttackEnd");
            CancelInvoke("ShowEff");
            // Effect at 0.08 s, end at 0.12 s, walk 0.09 s after that, so one swing lasts about
            // 0.21 s.
            Invoke("ShowEff",0.08f);
            Invoke("AttackEnd",0.12f);
            attackFlg = true;
        }
    }

    void ShowEff(){
        slashEff.SetActive(true);
    }

    void AttackEnd(){
        slashEff.SetActive(false);
        weapon.transform.localPosition = weaponPos[2];
        weapon.transform.localRotation = Quaternion.Euler(weaponRotate[2]);
        Invoke("StartWalk",0.09f);
    }

    void StartWalk(){
        weapon.transform.localPosition = weaponPos[0];
        weapon.transform.localRotation = Quaternion.Euler(weaponRotate[0]);
        weapon.SetActive(false);
        anime.PlayInFixedTime("WalkAnimation", -1);
        attackFlg = false;
    }
}
