/*
 * Controls a fired skill projectile whose behaviour comes from its row in skillData: lifetime,
 * optional forced horizontal speed, a multi-hit collider toggle, and homing or random child shots
 * made from the hormingShot prefab. Trigger contacts with enemies and blocking objects decide
 * whether it ends early. DestroyObj handles normal expiry, including leaving the camera view, by
 * stopping the toggle and then fading particles or showing a hide effect. ShotDestroy removes the
 * projectile at once and leaves a pooled hit effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkillObj : MonoBehaviour {
    public long[,] skillData;
    public int skillIndex;
    public BoxCollider2D boxCollider;
    public CircleCollider2D circleCollider;
    Rigidbody2D body2d;
    bool homingShotFlg;
    float shotAddTime;
    public GameObject hormingShot;
    bool hormingShotEnableFlg = true;
    public SettingManerger setting;
    bool randamShotFlg;
    float addInstanceHromingShottime;
    ParticleSystem[] particle;
    bool destroyFlg;
    public GameObject hideEff;
    void OnBecameInvisible(){
        DestroyObj();
    }
    void Start () {
        // Column 5 is the lifetime in hundredths of a second, so 250 expires after 2.5 s.
        Invoke("DestroyObj", skillData[skillIndex, 5] / 100f);
        body2d = GetComponent<Rigidbody2D>();
        // A positive column 4 turns on repeated hits by toggling the collider.
        if(skillData[skillIndex, 4] > 0){
            StartCoroutine("MalchHitDo");
        }
        if (skillData[skillIndex, 9] == 3){
            homingShotFlg = true;
        }else if(skillData[skillIndex, 9] == 4){
            randamShotFlg = true;
        }
	}
	void Update () {
        if (skillData[skillIndex,10] > 0){
            // Column 10 forces the horizontal speed each frame, with 300 giving 3 units per
            // second, while the vertical speed is kept.
            body2d.velocity = new Vector2(skillData[skillIndex,10] / 100f, body2d.velocity.y);
        }
        if (randamShotFlg && !destroyFlg){
            addInstanceHromingShottime += Time.deltaTime;
            // In random mode a new untargeted shot spawns every column 4 hundredths of a second.
            if (addInstanceHromingShottime >= (skillData[skillIndex,4] / 100f)){
                addInstanceHromingShottime = 0;
                InstanceHromingShot(null);
            }
        }
	}
    IEnumerator MalchHitDo(){
        for (; ; ){
            if (GlobalParam.nowStep == GlobalParam.STEP.GAME && !destroyFlg){
                if (boxCollider != null){
                    if (boxCollider.enabled){
                        boxCollider.enabled = false;
                    }else{
                        boxCollider.enabled = true;
                    }
                }else if (circleCollider != null){
                    if (circleCollider.enabled){
                        circleCollider.enabled = false;
                    }else{
                        circleCollider.enabled = true;
                    }
                }
            }
            // Half of column 4: with 40 the collider flips every 0.2 s, so contact can begin again
            // on each 0.4 s cycle.
            yield return new WaitForSeconds(skillData[skillIndex, 4] / 200f);
        }
    }
    void OnTriggerEnter2D(Collider2D col) {
        if(col.gameObject.tag == "Enemy"){
            // A homing projectile spawns one shot per contact with a living enemy, then waits
            // until OnhormingShotEnableFlg re-arms it.
            if (homingShotFlg){
                if (col.gameObject.GetComponent<EnemyScript>().deadFlg == false && hormingShotEnableFlg)
                {
                    hormingShotEnableFlg = false;
                    InstanceHromingShot(col);
                }
            }else{
                // Column 12 of 0 ends the projectile on an enemy hit and lets ShotBlock stop it;
                // HardShotBlock checks only SkillDatas column 17.
                if (skillData[skillIndex, 12] == 0){
                    DestroyObj();
                }
            }
        } else if (col.gameObject.tag == "ShotBlock"){
            if (skillData[skillIndex, 12] == 0){
                if (PlayerData.SkillDatas[skillData[skillIndex, 0], 17] == 0){
                    ShotDestroy();
                }
            }
        }else if (col.gameObject.tag == "HardShotBlock"){
            if (PlayerData.SkillDatas[skillData[skillIndex, 0], 17] == 0){
                ShotDestroy();
            }
        }
    }
    void InstanceHromingShot(Collider2D col){
        Vector3 shotPos;
        if (randamShotFlg){
            shotPos = this.gameObject.transform.position;
        }else{
           shotPos = new Vector3(this.gameObject.transform.position.x, this.gameObject.transform.position.y - 0.1f, this.gameObject.transform.position.z);
        }
        GameObject hormingShotobj = Instantiate(hormingShot, shotPos, hormingShot.transform.rotation);
        hormingShotobj.GetComponent<HormingShot>().setting = setting;
        hormingShotobj.GetComponent<HormingShot>().hitBackKeisuuX = skillData[skillIndex, 3]/ 100f;
        hormingShotobj.GetComponent<HormingShot>().hitBackKeisuuY = skillData[skillIndex, 13] / 100f;
        hormingShotobj.GetComponent<HormingShot>().skillATK = skillData[skillIndex, 2];
        if(col != null){
            hormingShotobj.GetComponent<HormingShot>().target = col.gameObject.transform;
            Invoke("OnhormingShotEnableFlg", 1f);
        }
        // The circle collider is switched off after every spawn; only targeted shots schedule it
        // back on after 1 s.
        this.GetComponent<CircleCollider2D>().enabled = false;
    }
    void OnhormingShotEnableFlg(){
        hormingShotEnableFlg = true;
        this.GetComponent<CircleCollider2D>().enabled = true;
    }
    void DestroyObj(){
        if (destroyFlg == false){
            StopCoroutine("MalchHitDo");
            // destroyFlg, and with it the guard above, is set only for skills whose SkillDatas
            // column 15 is 1.
            if (PlayerData.SkillDatas[skillData[skillIndex, 0], 15] == 1){
                if (boxCollider != null){
                    boxCollider.enabled = false;
                }else if (circleCollider != null){
                    circleCollider.enabled = false;
                }
                destroyFlg = true;
            }
            if (homingShotFlg == true){
                GameObject hideObj = Instantiate(hideEff, this.gameObject.transform.position, transform.rotation);
                Destroy(hideObj, 0.4f);
                // Homing projectiles vanish after 0.1 s behind a 0.4 s hide effect; others stop
                // emitting and stay 1 s so their particles can fade.
                Destroy(this.gameObject,0.1f);
            }else{
                particle = GetComponentsInChildren<ParticleSystem>();
                for (int i = 0; i < particle.Length; i++){
                    particle[i].enableEmission = false;
                }
                Destroy(this.gameObject, 1f);
            }
        }
    }
    void ShotDestroy(){
        // Leaves a pooled effect of type 5, which PoolObjDell returns after 1.5 s.
        setting.Pool.InstangeObj5(transform.position, transform.rotation);
        Destroy(this.gameObject);
    }
}
