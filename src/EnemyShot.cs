/*
 * Drives one enemy projectile. Start picks its first motion from the flags and fixes its attack
 * value, then OnTriggerEnter2D decides by tag what each contact does. moveChangeFlg splits its
 * life in two. While false, the shot flies toward negative x and can be hit, absorbed or sent
 * back. Once set, it moves the other way and hurts enemies and unreflected shots instead.
 * ShotDestroy pairs removal with a pooled effect, DoDakou re-steers the shot every 0.1 s, and
 * InstanceCounterShot spawns extra reflected copies.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyShot : MonoBehaviour {
    public SettingManerger setting;
    public int EnemyID;
    /// <summary>
    /// destroyTime is the lifetime given to Destroy in Start; moveSpeed is a magnitude, and
    /// moveChangeFlg picks the sign of x.
    /// </summary>
    public float destroyTime = 5f, moveSpeed;
    Rigidbody2D body2d;
    /// <summary>
    /// Counts plain hits absorbed before one can send the shot back: with the default 1, the first
    /// uncharged playerAttack hit drops it to 0 and the second reflects it.
    /// </summary>
    public int HP = 1;
    public bool hormingFlg, noCounterFlg;
    public long atk;
    public bool noFlipFlg, houbutusenFlg, DakouFlg, DontBreakFlg, dontPlayerhitBreakFlg;
    public Vector2 hitBackVector;
    public float atkBairitu;
    public  bool moveChangeFlg,dontChageAttackDestroyFlg;
    /// <summary>
    /// Phase fed to Mathf.Cos in DoDakou.
    /// </summary>
    float dakouMoveAddTime;
    public float dakouRange;
	void Start () {
        // This timed Destroy stays pending after a reflection, so a reflected shot still dies
        // destroyTime seconds after spawning.
        Destroy(gameObject, destroyTime);
        body2d = GetComponent<Rigidbody2D>();
        if (hormingFlg) {
            if (moveChangeFlg == false) {
                // Aims at the player's current position at full moveSpeed; the direction is fixed
                // here and never re-aimed.
                Vector3 posA = new Vector3(setting.playerObj.transform.position.x, setting.playerObj.transform.position.y, setting.playerObj.transform.position.z);
                Vector2 btohk = (posA - transform.position).normalized;
                body2d.velocity = new Vector2(btohk.x * moveSpeed, btohk.y * moveSpeed);
            }
            else {
                // Starting already reflected, x of the aim is negated and y kept, mirroring the
                // line to the player.
                Vector2 btohk = (setting.playerObj.transform.position - transform.position).normalized;
                body2d.velocity = new Vector2(btohk.x * moveSpeed * -1, btohk.y * moveSpeed * 1);
            }
            
        }
        else if (DakouFlg) {
            // The coroutine sets velocity itself, so nothing below sets a starting velocity for
            // these shots.
            StartCoroutine("DoDakou");
        }
        else {
            if (houbutusenFlg) {
                // posX is positive when the shot is right of the player. Example: moveSpeed 3 and
                // posX 4 give moveSpeed 3 + 3*4/4 = 6 and an upward start of 8.
                float posX = transform.position.x - setting.playerObj.transform.position.x;
                moveSpeed = moveSpeed + (moveSpeed * posX / 4);
                body2d.velocity = new Vector2(0f, 2f * posX);
            }
            // Only x is replaced; the y set above is kept.
            if (moveChangeFlg == false) {
                body2d.velocity = new Vector2(moveSpeed * -1f, body2d.velocity.y);
            }
            else {
                body2d.velocity = new Vector2(moveSpeed, body2d.velocity.y);
            }
        }

        // Raised by the fraction atkBairitu, truncated: atk 100 with 0.5 becomes 150.
        if (atkBairitu > 0) {
            atk = atk+ (int)(atk * atkBairitu);
        }

        // Then cut by GlobalParam.abirty[36] as a percent, truncated again: 150 with 20 becomes
        // 120.
        atk = atk - (int)(atk*GlobalParam.abirty[36] / 100f);
    }
    void OnTriggerEnter2D(Collider2D col) {
 
        // Branches are exclusive and tested in this order, so only the first matching tag acts.
        if (col.gameObject.tag == "playerAttack"&&moveChangeFlg==false) {
            // A thrown weapon carries its own charge state; any other attack uses the player's.
            bool chageFlg = false;
            if (col.GetComponent<ThrowWeapon>() == null) {
                chageFlg = setting.playerScript.chageAttackFlg;
            }
            else {
                chageFlg = col.GetComponent<ThrowWeapon>().chageAttackFlg;
            }
            // Such hits only play the effect and sound; the shot keeps flying unchanged.
            if ((dontPlayerhitBreakFlg&&!chageFlg)||dontChageAttackDestroyFlg) {
                setting.Pool.InstangeObj5(transform.position, transform.rotation);
                setting.soundController.SoundPlay (11);
                
            }else if (HP <= 0 || chageFlg|| GlobalParam.ATKUP>0) {
                // Reached when HP is spent, the hit is charged or GlobalParam.ATKUP is above zero.
                if (noCounterFlg) {
                    ShotDestroy();
                    setting.soundController.SoundPlay(13);
                }
                else {
                    setting.soundController.SoundPlay(11);
                    // From here the player branches ignore this shot and the Enemy and EnemyShot
                    // branches apply.
                    moveChangeFlg = true;
                    if (GetComponent<Collider2D>() != null) {
                        // Off for 0.1 s until ColliderOn, so no trigger fires in that window.
                        GetComponent<Collider2D>().enabled = false;
                        Invoke("ColliderOn", 0.1f);
                    }
                    if (houbutusenFlg) {
                        // Arcing shots return at half moveSpeed with half their vertical speed
                        // reversed, others at 1.5 times with it reversed. For a DakouFlg shot,
                        // DoDakou overwrites this within 0.1 s.
                        body2d.velocity = new Vector2(moveSpeed / 2, body2d.velocity.y * -0.5f);
                    }
                    else {
                        body2d.velocity = new Vector2(moveSpeed * 1.5f, body2d.velocity.y * -1f);
                    }
                    if (GetComponent<SpriteRenderer>() != null) {
                        // noFlipFlg sprites get unit scale and a 45 degree tilt instead of a
                        // mirror.
                        if (noFlipFlg) {
                            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                            gameObject.transform.rotation = Quaternion.Euler(new Vector3(0, 0, -45));
                        }
                        else {
                            GetComponent<SpriteRenderer>().flipX = !GetComponent<SpriteRenderer>().flipX;
                        }
                    }
                }
            }
            else {
                // Uncharged hit with HP left: one point is used and the shot carries on.
                HP--;
                setting.Pool.InstangeObj5(transform.position, transform.rotation);
            }
        }
        else if (col.gameObject.tag == "PlayerSkill" && moveChangeFlg == false&& !dontChageAttackDestroyFlg) {
            ShotDestroy();
        }
        else if (col.gameObject.tag == "Player" && moveChangeFlg == false) {
            bool chageFlg = false;
            if (col.GetComponent<ThrowWeapon>() == null) {
                if (setting.playerScript.chageAttackFlg || setting.actionControoler.chageTime > 0) {
                    chageFlg = true;
                }
            } else {
                chageFlg = col.GetComponent<ThrowWeapon>().chageAttackFlg;
            }
            // dontChageAttackDestroyFlg shots always deal damage, even to a charged or NoDamageFlg
            // player.
            if ((chageFlg|| setting.playerScript.NoDamageFlg) && !dontChageAttackDestroyFlg) {
                ShotDestroy();
            } else {
                setting.soundController.SoundPlay(15);
                if(dontChageAttackDestroyFlg&& GlobalParam.battleZoneFlg) {
                    setting.soundController.SoundPlay(83);
                }
                // Knockback is written into the player's velocity divided by 100: hitBackVector
                // when non-zero, otherwise columns 6 and 7 of this EnemyID's EnemyDatas row.
                if (hitBackVector.x != 0 || hitBackVector.y != 0) {
                    setting.playerObj.GetComponent<Rigidbody2D>().velocity = new Vector2(hitBackVector.x / 100, hitBackVector.y / 100);
                } else {
                    setting.playerObj.GetComponent<Rigidbody2D>().velocity = new Vector2(EnemyData.EnemyDatas[EnemyID, 6] / 100, EnemyData.EnemyDatas[EnemyID, 7] / 100);
                }
                bool hitFlg = false;
                // hitFlg is true only for a non-zero hitBackVector.x.
                if (hitBackVector.x != 0) {
                    hitFlg = true;
                }
                setting.playerScript.HitDamage(atk, hitFlg);
                if (!dontPlayerhitBreakFlg) {
                    // Plain Destroy, so no pooled effect here.
                    Destroy(gameObject);
                }
            }
        }
        else if (col.gameObject.tag == "Enemy" && moveChangeFlg == true) {
            // Only living enemies stop a reflected shot; a dead one lets it pass.
            if (col.gameObject.GetComponent<EnemyScript>().deadFlg == false) {
                col.gameObject.GetComponent<EnemyScript>().HitDamage(0f, 0.3f, 0.3f, true, false, -1, -1, false);
                if (DontBreakFlg == false) {
                    Destroy(gameObject);
                }
            }
        }
        else if (col.gameObject.tag == "EnemyShot" && moveChangeFlg == true) {
            // A reflected shot cancels an unreflected one; each is removed unless its own
            // DontBreakFlg is set.
            if (col.gameObject.GetComponent<EnemyShot>().moveChangeFlg == false) {
                if (col.gameObject.GetComponent<EnemyShot>().DontBreakFlg == false) {
                    Destroy(col.gameObject);
                }
                if (DontBreakFlg == false) {
                    ShotDestroy();
                }
            }
        }
        else if (col.gameObject.tag == "ShotCounter" && !moveChangeFlg) {
            setting.soundController.SoundPlay(11);
            moveChangeFlg = true;
            // Sent back in +x at plain moveSpeed; unlike the playerAttack path, the collider stays
            // on and the sprite keeps its flip.
            body2d.velocity = new Vector2(moveSpeed, body2d.velocity.y);
            // One copy per 10 of the counter skill's column 2 value: 30 gives three, below 10
            // none.
            for (int i=0;i< col.gameObject.GetComponent<SkillObj>().skillData[col.gameObject.GetComponent<SkillObj>().skillIndex, 2]/10;  i++) {
                InstanceCounterShot();
            }
        }
        else if ((col.gameObject.tag == "ShotBlock"|| col.gameObject.tag == "HardShotBlock")) {
            // Blocks stop shots in either phase.
            if (!DontBreakFlg) {
                ShotDestroy();
            }
        }
        else if (col.gameObject.tag == "Block") {
            if (!DontBreakFlg) {
                ShotDestroy();
            }
        }
    }
    /// <summary>
    /// Clones this whole GameObject, so the copy starts with this shot's serialized fields before
    /// the ones below are forced. The copy's own Start then runs with moveChangeFlg set and
    /// hormingFlg cleared, taking the non-homing path that sets its velocity again.
    /// </summary>
    void InstanceCounterShot() {
        GameObject shot;
        shot = GameObject.Instantiate(gameObject, gameObject.transform.position, gameObject.transform.rotation);
        shot.GetComponent<EnemyShot>().EnemyID = EnemyID;
        shot.GetComponent<EnemyShot>().setting = setting;
        shot.GetComponent<EnemyShot>().moveChangeFlg = true;
        shot.GetComponent<EnemyShot>().hormingFlg = false;
        if(shot.GetComponent<SpriteRenderer>() != null) {
            // The copy faces opposite to this shot's current flip.
            shot.GetComponent<SpriteRenderer>().flipX = !GetComponent<SpriteRenderer>().flipX;
        }
        shot.GetComponent<EnemyShot>().moveSpeed = moveSpeed;
        // x is -moveSpeed nudged by -0.1 to 0.25; y is random within ±0.35.
        shot.GetComponent<Rigidbody2D>().velocity = new Vector2(moveSpeed*-1f+ Random.Range(-0.1f, 0.25f),Random.Range(-0.35f, 0.35f));
        Object.Destroy(shot, 2.5f);
    }
    void ColliderOn() {
        if (GetComponent<Collider2D>() != null) {
            GetComponent<Collider2D>().enabled = true;

        }
    }
    void ShotDestroy() {
        setting.Pool.InstangeObj5(transform.position, transform.rotation);
        Destroy(gameObject);
    }
    /// <summary>
    /// Loops for the shot's whole life. Each 0.1 s tick adds 0.5 to the phase, so the vertical
    /// speed cos(phase)*dakouRange repeats about every 12.6 ticks (1.26 s). moveChangeFlg is read
    /// every tick, so a reflection reverses x on the next one.
    /// </summary>
    IEnumerator DoDakou() {
        while (true) {
            dakouMoveAddTime += 0.5f;
            float Ycos = Mathf.Cos(dakouMoveAddTime)* dakouRange;
            if (moveChangeFlg == false) {
                body2d.velocity = new Vector2(moveSpeed * -1f, Ycos);
            }
            else {
                body2d.velocity = new Vector2(moveSpeed, Ycos);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }
}
