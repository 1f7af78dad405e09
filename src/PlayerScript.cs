/*
 * Runs the player character each frame. Update moves the player right with a speed ramp, calls
 * Attack every frame it moves, and handles hit-stun recovery and the fall below a height limit.
 * The weapon kind in ItemData column 8 chooses between a melee collider pair, a heavy-weapon
 * collider pair, or spawning a thrown object. Timed phases are chained with Invoke and
 * CancelInvoke by method name, so renaming any target method silently breaks its timer. Flags such
 * as hitDamageFlg, skillDoFlg, skillMoveFlg, foolDownFlg and stopFlg are shared by Update, Jump,
 * Attack, DoSkill and the collision callbacks, and each gates the others. Awake must run before
 * GetPlayerParam because it creates the HP bar slider that GetPlayerParam writes to.
 */
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// プレイヤーに対しての情報を保持する
/// </summary>
public class PlayerScript : MonoBehaviour
{

	#region process value
	
	/// <summary>
	/// Counts jumps since the last landing on a "Block". OnCollisionEnter2D resets it to 0, and
	/// Jump allows another jump only while it is below jumpMaxCount.
	/// </summary>
	private int jumpCount;   //残りジャンプ回数
                             //Playerｒーの移動速度
    private float speed = 1f;
    //ジャンプ力
    private float jumpForce = 2.5f;

    private float inputX;                 
    #endregion

    #region component
    //アニメーターのコンポーネント
    public Animator animator;   //アニメーションコンポーネント取得用
    //プレイヤーの2dRigidbodyコンポーネント
    public Rigidbody2D body2d;  //ボディコンポーネント取得用
    //プレイヤーが攻撃を受けた否かを判定するフラグ
    public bool hitDamageFlg;  //ダメージ判定を無敵化ON・OFFを取得用フラグ
    //設定を番＾邸じゃーのコンポーネント
    private SettingManerger setting;  //設定マネージャーを取得用
    //カメラコントローラーのコンポーネント
    public CameraControoler cameraControoler; //カメラマネージャーを取得用
    //攻撃が行われているかどうかを判定するコライダーコンポーネント
    public PolygonCollider2D[] attackCollider;  //攻撃の際に使用するコライダーを取得用
    //トランスフォームコンポーネント
    public Transform _transForm; //トランスフォームを取得用
	#endregion

	#region group
	//現在の状態を表示するためのテキストを表示するグループ
    [SerializeField]           
    private Text label; // インスペクターから直接テキストを指定可能にしておく
	#endregion

	#region member property
	//プレイヤーの移動速度
    private float addSpeeed;
    //攻撃後の硬直を表す時間
	public  float addRecoverTime;
	//攻撃後硬直する時間
    private float recoverTime = 0.2f;
    //攻撃を表したコライダーが起動する時間
	private float colliderTime = 0.08f;
    //コライダーが停止する時間
	private float colliderOffTime = 0.1f;
    //武器とする装備物
    public GameObject  weapon;   //装備物取得用
    //戦士が持った武器の位置
    public Vector2[] weaponPos;  //装備物の位置取得用
    //戦士が持った武器の角度
	public Vector3[] weaponRotate; //装備物の角度取得用
    //ＨＰバーコンポーネント
    public Transform hpBar; //ＨＰバーを取得用
    //ＨＰバースライダーコンポーネント
    public Slider hpBarSlider;//ＨＰバーのスライダーを取得用
    //ＨＰバー配置用位置
    public Transform HPBarPoint; //ＨＰバーを配置する位置を取得用
    //地面の着地確認用スクリプト
    public IsGroundCheker isGroundCheker;//地面の着地確認を行うためのスクリプトを取得用
    //武器の画像コンポーネント
    public SpriteRenderer weponSprite; //武器の画像を取得用
    //投擲時に生成するオブジェクト
    private GameObject resouceThrowWeapon; //投擲を行う時に生成するオブジェクトを取得用
    //投擲時に生成するオブジェクト
    private GameObject throwWeapon; //投擲を行う時に生成するオブジェクトを取得用
    //チャージエフェクト用ポイント
    public GameObject chageEff;//チャージエフェクとを取得用
	#endregion

	#region other string
	
    /// <summary>
    /// Latches once the clear idle animation has played, so Update does not restart that animation
    /// every frame while in GAMECLEAR. Nothing in this class sets it back to false.
    /// </summary>
    private bool cloearAnimationflg;     
 
    /// <summary>
    /// Holds the horizontal velocity Update last wrote to the body. This is either the ramped run
    /// speed or, when standing on a moving platform, that platform's x velocity.
    /// </summary>
    public float nowSpeed;
    //チャージ攻撃が行われているかを判定するフラグ
    public bool NowChageFlg;

    /// <summary>
    /// Loaded from unit data column 9 in GetPlayerParam. For example, a value of 2 allows one extra
    /// jump in the air.
    /// </summary>
    private int jumpMaxCount; 
 
    /// <summary>
    /// True while an attack cooldown runs, and blocks any new attack. OnAttackFlg sets it back to
    /// false after GlobalParam.attackSpeed seconds, and DoSkill clears it at once.
    /// </summary>
    private bool attackEnableFlg; 

    /// <summary>
    /// Set by FoolDown and Dead. While it is true, Update skips movement and Jump, Attack and
    /// DoSkill all refuse. Only StartRestart clears it.
    /// </summary>
    public bool foolDownFlg; 
 
    /// <summary>
    /// True only in the 0.25 s window between StartRestart and EndRestart. In that window Jump
    /// skips every other check, turns physics back on and launches with a fixed x velocity of 1.0.
    /// </summary>
    private bool jumpOKFlg; 

    /// <summary>
    /// Set only by Dead. It blocks hit-stun recovery in Update, the idle return in
    /// PlayIdolAnimation, a second death in HitDamage, and SlipDamage ticks.
    /// </summary>
    public bool deadFlg; //プレイヤーが死亡しているかを判定するフラグ
    //地面を検知するフラグ
    private bool CheckGrandEnabeFle; //地面を検知を確認するフラグ

    /// <summary>
    /// OnTriggerStay2D sets this on each physics step of contact, and the end of every non-clear
    /// Update clears it. It therefore stays true only while contact keeps being reported.
    /// </summary>
    private bool movePlatFormFlg;//移動床オブジェクトに乗っているかを判定するフラグ

    /// <summary>
    /// Set while overlapping a "DestoryObj". It makes the next moving Update skip applying run
    /// speed once, then Update clears it.
    /// </summary>
    private bool destroyObjHitFlg; //破壊オブジェクトに当たっているかどうかを判定するフラグ

    /// <summary>
    /// Holds the last moving platform touched. Its Rigidbody2D is read only while movePlatFormFlg
    /// is true.
    /// </summary>
    private GameObject movePlatformObj; //移動床オブジェクト情報を取得するための変数　

    /// <summary>
    /// Set by entering a "Box" trigger. It sends Update to the stopped branch and makes
    /// AttackEndAnimation schedule an idle animation.
    /// </summary>
    public bool stopFlg; //プレイヤーの移動を停止させるか判定するフラグ

    /// <summary>
    /// True from a successful DoSkill until OffSkillFlg runs. While it is true, further skills and
    /// normal attacks are refused.
    /// </summary>
    public bool skillDoFlg; //スキル攻撃を行っているかどうか判定

    /// <summary>
    /// Indexed by button slot, not by skill ID. InstanceSkillObj picks skillObj[skillIndex], and
    /// the delayed callers exist only for slots 0 to 3.
    /// </summary>
    public GameObject[] skillObj ;//スキルを使って生成されるオブジェクト情報を取得するための変数　

    /// <summary>
    /// Marks skills that keep moving the player. While it is true, Update keeps applying velocity
    /// even on the ground, and OffFlip leaves the animation alone.
    /// </summary>
    public bool skillMoveFlg; //スキル攻撃中に移動処理をさせるかどうかを判定するフラグ

    /// <summary>
    /// Holds the last table passed to DoSkill. The delayed CallInstanceSkillObjN methods read it
    /// later. Columns used: 0 skill ID, 2 effect amount, 5 duration ×100, 6 and 7 offsets ×100 with
    /// -1 meaning none, and 8 spawn delay ×100.
    /// </summary>
    private long[,] skillData;  //スキルの情報を取得するための変数配列

    public GameObject powerUPEff;  //強化時に発生するエフェクト

    /// <summary>
    /// Set at skill start and on each hit. LayerReset, OffSkillFlg and CancelSkillDo set it back to
    /// false.
    /// </summary>
    public bool NoDamageFlg ;  //ダメージを受けないかどうか

    public GameObject atkUpEff; //攻撃力上昇効果発生した際に発生するエフェクト

    public GameObject CTRechageEff;  //というクールタイムのリセット量が上昇した時に発生するエフェクト
    //移動させるかどうかを判定するためのフラグ
    public bool dontMoveFlg;

    //チャージ攻撃が行われているかどうかを判定するフラグ
    public bool chageAttackFlg;
    #endregion

    #region Standard method of Unity
	/// <summary>
	/// 初期に取得するコンポーネント用識別子
	/// </summary>
    void Awake()
    {
        //アニメーションコンポーネントを取得
        animator = GetComponent<Animator>();
        //2dRigidbodyを取得
        this.body2d = GetComponent<Rigidbody2D>();
        //SettingManerg」を取得
        this.setting = GameObject.FindGameObjectWithTag("Setting").GetComponent<SettingManerger>();


        // The transform is cached first because the HP bar creation just below and most later
        // methods read _transForm.
        this._transForm = this.transform;
        //ＨＰバーを指定位置に生成　しｔ習得
        this.hpBar = setting.Pool.InstangeObj3(this.HPBarPoint.transform.localPosition,this._transForm.rotation).transform;
        // The HP bar is parented under the damage canvas rather than the player. For this reason
        // Update and GetPlayerParam copy HPBarPoint's position onto it to keep it above the
        // character.
        this.hpBar.parent = setting.damageCanvas.transform;
        // This slider must exist before GetPlayerParam runs below, because that method writes its
        // max and value.
        this.hpBarSlider = this.hpBar.gameObject.GetComponent<Slider>();
        //コンテニューを行ったかどうかを確認する処理
        //コンテニューを行っていなければセーブデータから武器戦闘力等を反映する
        if (GlobalParam.contenueFlg == false)
        {
            //セーブデータから装備情報を取得・反映
            GetState.GetPlayerStatsu();//セーブデータから武器ステータスを反映処理
            //ステーターｓに必要なデータをを取得
            GetPlayerParam(true);
        }
        else {  
            //ステーターｓに必要なデータをを取得
            GetPlayerParam(false);
        }
        #region weponitem
        // -1 means no weapon is equipped. In that case the sprite and colliders are left
        // unchanged, and Attack, StartAttackAnimation and AttackEndAnimation all do nothing.
        if (GlobalParam.WeaponItemID != -1)
        {
            // Column 8 of the item data is the weapon kind. 1 is thrown, 3 is heavy, and any other
            // value takes the default melee path. The same column is checked again in Attack,
            // StartAttackAnimation and AttackEndAnimation.
            int kindID = ItemData.ItemDatas[GlobalParam.WeaponItemID, 8];
            switch (kindID)
            {
                case 1://投擲武器取得時の処理
                    // A thrown weapon is never shown in the hand. Attack instead instantiates a
                    // prefab loaded by a path built from the item ID, so ID 12 loads
                    // "Player/ThrowWepon/Weapon_12".
                    this.weapon.GetComponentInChildren<SpriteRenderer>().sprite = null;  //手に持つ武器の画像を削除
                    this.throwWeapon = Resources.Load("Player/ThrowWepon/Weapon_" + GlobalParam.WeaponItemID) as GameObject;
                    // This points to the same loaded prefab as throwWeapon.
                    this.resouceThrowWeapon = throwWeapon; //投げる武器情報を設定する
                    break;
                default://近距離武器攻撃または遠距離武器攻撃を行う際の処理
                    //手に持っている武器画像を指定の物に変更する
                    this.weponSprite = this.weapon.GetComponentInChildren<SpriteRenderer>();
                    // The atlas sprite array is indexed directly by the item ID, so each weapon ID
                    // needs a matching atlas entry.
                    this.weponSprite.sprite = this.setting.MaterialAtlas.sprite[GlobalParam.WeaponItemID];//装備している武器のIDでスプライトを表示する武器を変更する
                    //武器の攻撃距離を増加させる
                    //通常攻撃範囲拡張
                    this.attackCollider[0].transform.localScale *= GlobalParam.attackRage;//XY座標に変更処理
                    // All four attack colliders are scaled once here: 0 normal, 1 heavy normal, 2
                    // charged and 3 heavy charged, as paired in OnAttackColloder0 and 1. A 1×1
                    // collider with attackRage 1.2 becomes 1.2×1.2, and z is scaled too. Thrown
                    // weapons skip this.
                    this.attackCollider[1].transform.localScale *= GlobalParam.attackRage;//XY座標に変更処理
                    //チャージ攻撃範囲拡張
                    this.attackCollider[2].transform.localScale *= GlobalParam.attackRage;//XY座標に変更処理
                    this.attackCollider[3].transform.localScale *= GlobalParam.attackRage;//XY座標に変更処理
                    break;
            }
        }
        #endregion
    }

    /// <summary>
    /// プレイヤーステーターたすを取得・更新する
    /// </summary>
    public void GetPlayerParam(bool HPRecoverFlg)
    {
        // A level coefficient comes from the saved "PlayerLevel". That coefficient and the saved
        // "DemonPower3" value then give attack, defense and max HP.
        int keisuu = GetState.GetLevelKeisuu(PlayerPrefs.GetInt("PlayerLevel"));
        GlobalParam.playerATK = GetState.GetATK(keisuu, PlayerPrefs.GetInt("DemonPower3"));
        GlobalParam.playerDEF = GetState.GetDEF(keisuu, PlayerPrefs.GetInt("DemonPower3"));
        GlobalParam.playerMaxHP = GetState.GetHP(keisuu, PlayerPrefs.GetInt("DemonPower3"));
        //ユニットの情報を取得し、プレイヤーのステーターを変更する
        speed = PlayerData.UnitDatas[GlobalParam.unitID, 10] / 100f;
        // Unit data stores values ×100. A speed column of 150 gives 1.5, and a jump column of 250
        // gives a jumpForce of 2.5. OffSkillFlg reloads the speed from the same column.
        jumpForce = PlayerData.UnitDatas[GlobalParam.unitID, 8] / 100f;
        jumpMaxCount = PlayerData.UnitDatas[GlobalParam.unitID, 9];
        //パラメータを反映
        if (HPRecoverFlg == true)
        {
            // A fresh start (Awake with no continue) refills HP to max. Passing false keeps the HP
            // already held in GlobalParam, so a continue keeps its damage.
            GlobalParam.playerHP = GlobalParam.playerMaxHP;
        }
        // maxValue is set before value because a Unity Slider clamps value to its range. A new HP
        // above the old max would otherwise be cut down.
        this.hpBarSlider.maxValue = GlobalParam.playerMaxHP;
        this.hpBarSlider.value = GlobalParam.playerHP;
        this.setting.battleViwe.UIhpBarSlider.maxValue = GlobalParam.playerMaxHP;
        this.setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
        // Shows "current / max", with both numbers formatted by GEtNum. The same text is rebuilt
        // after damage, healing and slip damage.
        this.setting.battleViwe.UIHPText.text = GlobalParam.GEtNum(GlobalParam.playerHP) + " / " + GlobalParam.GEtNum(GlobalParam.playerMaxHP);
        // Snaps the bar to its anchor right away, without waiting for the first Update.
        this.hpBar.position = HPBarPoint.position;
    }

    /// <summary>
	/// 更新
	/// </summary>
    void Update()
    {
        //ゲームクリア状態にある時の処理
        if (GlobalParam.nowStep == GlobalParam.STEP.GAMECLEAR)
        {
            // Runs only on the first clear frame. It ends any hit stun and plays a separate idle
            // state, while the line below keeps zeroing x velocity every frame.
            if (this.cloearAnimationflg == false)
            {
                //ダメージ時の硬直を解除
                this.hitDamageFlg = false;
                animator.Play("Vampire_Idle 0");
                cloearAnimationflg = true;
            }
            //プレイヤーの移動速度を停止させる処理
            body2d.velocity = new Vector2(0f, body2d.velocity.y);
        }
        else
        {
            // While falling or dead, all movement and stun handling is skipped. The HP bar follow
            // and the fall check below still run.
            if (this.foolDownFlg == false)
            {
                //ダメージを受けたときの硬直処理
                if (this.hitDamageFlg == false)
                {
                    if (this.NowChageFlg == false)
                    {
                        // Movement runs when there is no skill, when a skill is used in the air,
                        // or during a moving skill, and only when not blocked by a "Box". A
                        // grounded, non-moving skill such as magic therefore leaves the player in
                        // place.
                        if ((this.skillDoFlg == false || (this.skillDoFlg == true && this.IsGrounded() == false) || this.skillMoveFlg == true) && this.stopFlg == false)
                        {
                            // AnimState 1 is used for running. Elsewhere, 0 is idle and 2 is
                            // death.
                            animator.SetInteger("AnimState", 1);
                            // Attack is called on every moving frame. Attacks are therefore
                            // automatic and limited only by the attackEnableFlg cooldown and the
                            // state checks inside Attack.
                            this.Attack();
                            if (this.dontMoveFlg == false && this.destroyObjHitFlg == false)
                            {
                                // The ramp updates a = a × 1.25 + 0.5 each frame, so from rest it
                                // goes 0 → 0.5 → 1.125, and Min caps the factor at 1 by the second
                                // frame. Ability slot 9 adds a percent of a unit: speed 1.0 with
                                // abirty[9] = 20 gives 1.2.
                                addSpeeed += addSpeeed * 0.25f + 0.5f;
                                this.nowSpeed = Mathf.Min(addSpeeed, 1f) * (speed + (GlobalParam.abirty[9] / 100f));
                                body2d.velocity = new Vector2(nowSpeed, body2d.velocity.y);
                            }
                            else
                            {
                                // Contact with a destroyable object blocks run speed for one frame
                                // only. OnTriggerStay2D sets the flag again on each step while the
                                // overlap lasts.
                                this.destroyObjHitFlg = false;
                            }
                        }
                        else
                        {
                            //停止した場合の移動処理
                            if (this.skillMoveFlg == false)
                            {
                                // The ramp is reset so the next start accelerates from zero again.
                                addSpeeed = 0f;
                                nowSpeed = 0f;
                                //移動床に乗っている場合、かつ動いている場合は移動床のスピードでプレイヤーのスピードを調整する処理
                                if (this.movePlatFormFlg == true)
                                {
                                    // On a moving platform, the player takes the platform's x
                                    // velocity, so standing still means riding along with it.
                                    nowSpeed = this.movePlatformObj.GetComponent<Rigidbody2D>().velocity.x;
                                }
                                body2d.velocity = new Vector2(nowSpeed, body2d.velocity.y);
                            }
                        }
                    }
                }
                else
                {
                    // This is the hit-stun branch. A dead player stays in it and never recovers.
                    if (this.deadFlg == false)
                    {
                        this.addRecoverTime += Time.deltaTime;
                        //一定時間が経過したかどうかを判定する処理
                        if (this.addRecoverTime > this.recoverTime)
                        {
                            // Recovery needs recoverTime (0.2 s) to pass and the player to be on
                            // the ground. A player stunned in the air recovers anyway once 2 s
                            // have built up.
                            if (this.isGroundCheker.IsGround())
                            {
                                this.addRecoverTime = 0f;
                                this.hitDamageFlg = false;
                                animator.Play("Vampire_Idle");
                            }
                            else
                            {
                                if (addRecoverTime > 2)
                                {
                                    this.addRecoverTime = 0f;
                                    this.hitDamageFlg = false;
                                    animator.Play("Vampire_Idle");
                                }
                            }
                        }
                    }
                }
            }
                //ＨＰバーの位置をキャラクターの上に配置する
            this.hpBar.position = this.HPBarPoint.position;
            //落下中に一定軸に到達で゙機た場合
            if (this._transForm.position.y < -1.2f)
            {
                //プレイヤーを落下させる
                this.FoolDown();
            }
            this.isGroundCheker.IsGround();
            // Cleared after this frame's movement has used it. The next Update sees it again only
            // if OnTriggerStay2D reports the platform in between.
            this.movePlatFormFlg = false;

        }
    }
    #endregion

    /// <summary>
    /// ジャンプ処理
    /// </summary>
    public void Jump()
    {
        // Jumping is allowed only in GAME or GAMESTANDBY.
        if (GlobalParam.nowStep == GlobalParam.STEP.GAME||GlobalParam.nowStep==GlobalParam.STEP.GAMESTANDBY)
        {
            // The jumpOKFlg case skips every other condition, including the jump count. Otherwise,
            // skills, charging, stun, falling and a full jump count all block the jump.
            if ((skillMoveFlg == false && dontMoveFlg == false && NowChageFlg == false && hitDamageFlg == false && skillDoFlg == false&&foolDownFlg==false && jumpCount < jumpMaxCount)||jumpOKFlg==true)
            {
                setting.soundController.SoundPlay(19);

                // Only jumps after the first restart the jump animation from frame 0.
                if (jumpCount >= 1)
                {
                    animator.PlayInFixedTime("2DJumpAnimation", -1);
                }
                // Counted before the velocity change. Only a landing on a "Block" resets it.
                jumpCount++;
                if (jumpOKFlg == true)
                {
                    jumpOKFlg = false;
                    // The respawn window jump turns physics back on after Restart made the body
                    // kinematic. It also pushes right at 1.0 so the player leaves the respawn
                    // point before EndRestart would do this 0.25 s later.
                    body2d.isKinematic = false;
                    body2d.velocity = new Vector2(1.0f, jumpForce);
                }
                else {
                    // A normal jump keeps the current horizontal speed and only sets the upward
                    // velocity.
                    body2d.velocity = new Vector2(body2d.velocity.x, jumpForce);
                }
                
                    
            }
        }
    }

    /// <summary>
    /// 地面を検知しているかを確認処理
    /// </summary>
    private void OffCheckGrandEnabeFle() {
        this.CheckGrandEnabeFle = false;    
    }

    /// <summary>
    /// 攻撃処理
    /// </summary>
    public void Attack()
    {
        // Attacks are only allowed while the game is in GAME or GAMESTANDBY.
        if (GlobalParam.nowStep == GlobalParam.STEP.GAME || GlobalParam.nowStep == GlobalParam.STEP.GAMESTANDBY)
        {
            //攻撃中ではない、硬直中ではない、スキル発動中ではない,踏みつけ処理中でない、装備内容に問題 がない場合           
            if (attackEnableFlg == false &&
                hitDamageFlg == false &&
                skillMoveFlg == false &&
                skillDoFlg == false &&
                foolDownFlg == false &&
            GlobalParam.WeaponItemID != -1)
            {
                // The anticipation flag stays on until AttackEndAnimation clears it for each
                // weapon kind.
                animator.SetBool("AttackAnticipation", true);
                int kindID = ItemData.ItemDatas[GlobalParam.WeaponItemID, 8];// 種類ID
                //switch文で武器種類別の処理に移行する
                switch (kindID)
                {
                    // The default melee path shows the weapon, takes the windup pose and clears
                    // any collider left on from an earlier swing. It then turns the hitbox on
                    // colliderTime (0.08 s) later.
                    default:
                        this.weapon.SetActive(true);
                        StartAttackAnimation();
                        //コライダー停止処理
                        OffCollider0();
                        //コライダー起動処理
                        Invoke("OnAttackColloder0", colliderTime);
                        //チャージ攻撃かどうかを識別し、使用するSEを変更する
                        if (chageAttackFlg == true)
                        {
                            // Sound 80 is the charged attack sound for all weapon kinds. Normal
                            // swings use 12, and throws use 81.
                            setting.soundController.SoundPlay(80);
                        }
                        else
                        {
                            setting.soundController.SoundPlay(12);
                        }

                        break;
                    // A thrown weapon has no player collider. The spawned object does the hitting,
                    // and this script only sets its flags.
                    case 1://投擲武器の場合の処理
                        this.StartAttackAnimation();
                        //生成位置にあわせて向きを変更するための取得
                        GameObject throwObj = GameObject.Instantiate(this.throwWeapon, gameObject.transform.position, this.throwWeapon.transform.transform.rotation);
                        ThrowWeapon throwScript = throwObj.GetComponent<ThrowWeapon>();
                        throwScript.setting = this.setting;
                        throwScript.chageAttackFlg = this.chageAttackFlg;
                        // Ground is checked through setting.playerScript, not this instance. An
                        // airborne throw marks the projectile with jumpFlg.
                        if (setting.playerScript.isGroundCheker.IsGround() == false)
                        {
                            throwScript.jumpFlg = true;
                        }
                        //地面に着地しているかを判定して、空中から投擲武器を使用した場合に投擲中硬直が終了しない問題を解消する
                        CancelInvoke("OffChageFlg");
                        // The charge flag is cleared 0.1 s after a throw. The earlier CancelInvoke
                        // keeps only one pending reset when throws repeat.
                        Invoke("OffChageFlg",0.1f);
                        // Thrown weapons go through AttackEndAnimation on the same 0.08 s delay
                        // that melee uses for its collider.
                        Invoke("AttackEndAnimation", colliderTime);
                        //チャージ攻撃かどうかを識別し、使用するSEを変更する
                        if (chageAttackFlg == true)
                        {
                            setting.soundController.SoundPlay(80);
                        }
                        else
                        {
                            setting.soundController.SoundPlay(81);
                        }

                        break;
                    // A heavy weapon schedules OnAttackColloder1, which turns on collider 1 or 3
                    // instead of 0 or 2.
                    case 3://大剣の場合の処理
                        this.weapon.SetActive(true);
                        StartAttackAnimation();
                        //コライダー停止処理
                        OffCollider0();
                        //コライダー起動処理
                        Invoke("OnAttackColloder1", colliderTime);

                        //チャージ攻撃かどうかを識別し、使用するSEを変更する
                        if (chageAttackFlg == true)
                        {
                            setting.soundController.SoundPlay(80);
                        }
                        else
                        {
                            setting.soundController.SoundPlay(12);
                        }

                        break;
                }
                
                // The cooldown covers every weapon kind. After GlobalParam.attackSpeed seconds,
                // OnAttackFlg hides the weapon and allows the next attack. CancelInvoke keeps only
                // one timer pending.
                attackEnableFlg = true;
                CancelInvoke("OnAttackFlg");
                Invoke("OnAttackFlg", GlobalParam.attackSpeed);
            }
        }
    }

    /// <summary>
    /// 攻撃時のアニメーションを開始
    /// </summary>
    public void StartAttackAnimation()
    {
        // This needs weaponPos and weaponRotate to have at least five entries, since indices 1 to
        // 4 are read here and in AttackEndAnimation.
        if (GlobalParam.WeaponItemID != -1)
        {
            //大剣の場合、現在の条件は指定IDと装備している武器のIDが同じかどうか
            if (ItemData.ItemDatas[GlobalParam.WeaponItemID, 8] == 3)
            {
                // Heavy windup uses pose 3 with sorting order 11. The melee windup below uses pose
                // 1 with order 9, a lower order than 11.
                this.weponSprite.sortingOrder = 11;
                this.weapon.transform.localPosition = this.weaponPos[3];
                this.weapon.transform.localRotation = Quaternion.Euler(this.weaponRotate[3]);
                //結果技攻撃中ならアニメーションを変更する
                if (skillDoFlg == true)
                {
                    // A separate start animation is forced only during a skill. Normal swings
                    // leave the animator to react to the AttackAnticipation flag.
                    animator.PlayInFixedTime("Attack_Start2", -1);
                }
            }
            //ダガー、投擲武器の場合
            else if (ItemData.ItemDatas[GlobalParam.WeaponItemID, 8] == 1)
            {
                //スキル使用中の場合
                if (skillDoFlg == true)
                {
                    // Thrown weapons have no held sprite, so only the skill animation changes
                    // here.
                    animator.PlayInFixedTime("Attack_Start", -1);
                }
            }
            else
            {
                //それ以外の武器を装備している場合
                this.weponSprite.sortingOrder = 9;
                // Melee windup pose 1. AttackEndAnimation later swaps it for pose 2.
                this.weapon.transform.localPosition = this.weaponPos[1];
                this.weapon.transform.localRotation = Quaternion.Euler(this.weaponRotate[1]);
                //スキル技攻撃中ならアニメーションを変更する
                if (skillDoFlg == true)
                {
                    animator.PlayInFixedTime("Attack_Start", -1);
                }
            }
        }
    }
    /// <summary>
    /// 攻撃識別用コライダー起動処理
    /// </summary>
    void OnAttackColloder0()
    {
        //ダメージを受けていない場合
        if (hitDamageFlg == false)
        {
            // A swing that lands during hit stun never turns on a hitbox. Otherwise the pose ends,
            // and the hitbox is turned off colliderOffTime (0.1 s) later, so a normal melee hitbox
            // is live from about 0.08 s to 0.18 s after Attack.
            AttackEndAnimation();
            CancelInvoke("OffCollider0");
            Invoke("OffCollider0", colliderOffTime);
            //チャージ攻撃かどうかで起動するコライダーを変更する
            if (chageAttackFlg == true)
            {
                this.attackCollider[2].gameObject.SetActive(true);
                // A charged swing uses the larger charge collider 2. The flag is cleared 0.1 s
                // later, about when the collider goes off.
                Invoke("OffChageFlg", 0.1f);
            }
            else
            {
                // Normal melee uses collider 0. OffCollider0 turns off both 0 and 2.
                this.attackCollider[0].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// 攻撃識別用コライダー起動処理
    /// </summary>
    void OnAttackColloder1()
    {
        //ダメージを受けていない場合
        if (hitDamageFlg == false)
        {
            // Works the same as OnAttackColloder0, but for the heavy pair. OffCollider1 turns off
            // colliders 1 and 3.
            AttackEndAnimation();
            CancelInvoke("OffCollider1");
            Invoke("OffCollider1", colliderOffTime);
            //チャージ攻撃かどうかで起動するコライダーを変更する
            if (chageAttackFlg == true)
            {
                // A charged heavy swing clears its flag 0.1 s later and uses collider 3.
                Invoke("OffChageFlg", 0.1f);
                this.attackCollider[3].gameObject.SetActive(true);
            }
            else
            {
                // A normal heavy swing uses collider 1.
                this.attackCollider[1].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// チャージ攻撃を判定するフラグをＯＦＦにする
    /// </summary>
    private void OffChageFlg()
    {
        // Called by delayed Invoke from the attack paths. It ends the charged state, so the next
        // swing is a normal one unless the flag is set again.
        chageAttackFlg = false;
    }

    /// <summary>
    /// 攻撃時のアニメーションを終了
    /// </summary>
    void AttackEndAnimation()
    {

        // With no weapon equipped, nothing changes here, including the anticipation flag.
        if (GlobalParam.WeaponItemID != -1)
        {
            //ハンマー
            if (ItemData.ItemDatas[GlobalParam.WeaponItemID, 8] == 3)
            {
                // Heavy recovery pose 4. A charged or skill swing also plays its own end animation
                // and returns to running 0.3 s later through OffFlip.
                this.weapon.transform.localPosition = this.weaponPos[4];
                this.weapon.transform.localRotation = Quaternion.Euler(this.weaponRotate[4]);
                animator.SetBool("AttackAnticipation", false);
                //技攻撃中かチャージ攻撃ならアニメーションを変更する
                if (chageAttackFlg == true || skillDoFlg == true)
                {
                    animator.PlayInFixedTime("Attack_End2", -1);
                    Invoke("OffFlip", 0.3f);
                }
            }
            //ダガー
            else if (ItemData.ItemDatas[GlobalParam.WeaponItemID, 8] == 1)
            {
                // Thrown weapons only clear the flag and possibly play the end animation, since
                // there is no held sprite to move.
                animator.SetBool("AttackAnticipation", false);
                //技攻撃中かチャージ攻撃ならアニメーションを変更する
                if (chageAttackFlg == true || skillDoFlg == true)
                {
                    animator.PlayInFixedTime("Attack_End", -1);
                    Invoke("OffFlip", 0.3f);
                }
            }
            //それ以外の武器の場合
            else
            {
                // Melee recovery uses pose 2, raised to sorting order 11.
                this.weponSprite.sortingOrder = 11;
                this.weapon.transform.localPosition = this.weaponPos[2];
                this.weapon.transform.localRotation = Quaternion.Euler(this.weaponRotate[2]);
                animator.SetBool("AttackAnticipation", false);
                //技攻撃中かチャージ攻撃ならアニメーションを変更する
                if (chageAttackFlg == true || skillDoFlg == true)
                {
                    animator.PlayInFixedTime("Attack_End", -1);
                    Invoke("OffFlip", 0.3f);
                }
            }
            // When a "Box" stops the player, idle plays 0.1 s after the swing ends. Otherwise the
            // attack end state would remain.
            if (this.stopFlg == true)
            {
                CancelInvoke("StartIdolAnimation");
                Invoke("StartIdolAnimation", 0.1f);
            }
        }
    }
    /// <summary>
    /// アイドルアニメーション再生処理
    /// </summary>
    void StartIdolAnimation()
    {
        // Target of the delayed idle set in AttackEndAnimation. HitDamage cancels it on death.
        animator.PlayInFixedTime("Vampire_Idle", -1);
    }
    /// <summary>
    /// 攻撃の可能を判定するフラグを更新する処理
    /// </summary>
    public void OnAttackFlg()
    {
        // Ends the attack cooldown. It hides the weapon and allows the next Attack, and DoSkill
        // case 2 also schedules it.
        this.weapon.SetActive(false);
        attackEnableFlg = false;
    }
    /// <summary>
    /// プレイヤーの向きを通常の向き機リテニ戻す
    /// </summary>
    void OffFlip()
    {
        // Moving skills keep their own animation, so this only switches back to running when no
        // skill movement is active.
        if (this.skillMoveFlg == false)
        {
            animator.PlayInFixedTime("Vampire_Run", -1);
        }
     
    }
    /// <summary>
    /// コライダー停止処理
    /// </summary>
    void OffCollider0()
    {
        // Turns off the normal and charged melee colliders together. Attack also calls it before
        // every melee and heavy windup.
        this.attackCollider[0].gameObject.SetActive(false);
        this.attackCollider[2].gameObject.SetActive(false);

    }
    /// <summary>
    /// コライダー停止処理
    /// </summary>
    void OffCollider1()
    {
        // Turns off the heavy pair that OnAttackColloder1 turned on.
        this.attackCollider[1].gameObject.SetActive(false);
        this.attackCollider[3].gameObject.SetActive(false);
    }
    /// <summary>
    /// 着地しているかを判定する処理
    /// </summary>
    /// <returns></returns>
    public bool IsGrounded()
    {
        // Update and DoSkill-related checks use this to test ground contact.
        return this.isGroundCheker.IsGround();
    }
    /// <summary>
    /// プレイヤーが落下した場の処理
    /// </summary>
    public void FoolDown() {
        //プレイヤーが死亡していない場合のみ実行
        if (GlobalParam.nowStep == GlobalParam.STEP.GAME&&this.foolDownFlg==false)
        {
            // Runs only during GAME and only once, until StartRestart clears foolDownFlg. This is
            // the fall sequence for dropping below y -1.2.
            animator.SetTrigger("JumpStart");
            animator.SetBool("Grounded", false);
            this.foolDownFlg = true;
            // The speed ramp and horizontal velocity are cleared so the player drops straight
            // down.
            this.addSpeeed = 0f;
            this.body2d.velocity = new Vector2(0f, this.body2d.velocity.y);
            // Timeline: Restart after 0.6 s, StartRestart 1 s later, then EndRestart 0.25 s later.
            // Control returns about 1.85 s after the fall.
            Invoke("Restart", 0.6f);
            // The camera stops following during the fall.
            this.cameraControoler.DontMoveFlg = true;
            // The player moves to layer 22 until LayerReset puts it back on 8. Dead and knockback
            // hits use the same layer switch.
            gameObject.layer = 22;
        }

    }
    /// <summary>
    /// リスタート処理
    /// </summary>
    void Restart() {
        // If the game state has left GAME before this runs, nothing here happens, and foolDownFlg
        // stays set.
        if(GlobalParam.nowStep == GlobalParam.STEP.GAME){
        body2d.velocity = new Vector2(0f,0f);
        // The camera tween starts, and the player is placed at playerPastTimePos, the last landing
        // point recorded in OnCollisionEnter2D.
        cameraControoler.DoCameraTween();
        //プレイヤーの位置
        _transForm.position = new Vector3(setting.gameControoler.playerPastTimePos.x,setting.gameControoler.playerPastTimePos.y);
         //巻き戻りのポイントへ1f後に移動させる処理
        setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.7f);
        // The player is shown at 70% alpha for this 1 s wait before StartRestart.
        Invoke("StartRestart", 1f);
        cameraControoler.pointMoveFlg = true;
        animator.PlayInFixedTime("Vampire_Idle", -1);
        animator.SetInteger("AnimState", 0);
        // With the collider off and the body kinematic, the player hangs at the respawn point,
        // unaffected by gravity or contacts, until StartRestart and EndRestart.
        GetComponent<CapsuleCollider2D>().enabled = false;
        body2d.isKinematic = true;
        }
    }
    /// <summary>
    /// 巻き戻し処理
    /// </summary>
    void StartRestart() {
        // As in Restart, a state change during the wait leaves the player frozen and fallen.
        if (GlobalParam.nowStep == GlobalParam.STEP.GAME)
        {
            cameraControoler.DontMoveFlg = false;
            cameraControoler.pointMoveFlg = false;
            // Clearing the fall flag lets Update run movement again.
            foolDownFlg = false;
            stopFlg = false;
            animator.SetInteger("AnimState", 1);
            // The collider is back on, but the body stays kinematic until EndRestart or a jump in
            // the window below.
            GetComponent<CapsuleCollider2D>().enabled = true;
            Invoke("EndRestart", 0.25f);
            // Opens the 0.25 s window in which Jump skips its usual checks.
            jumpOKFlg = true;
            setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f,1f);
        }
    }

    /// <summary>
    /// 巻戻し終了
    /// </summary>
    void EndRestart() {
         // Ends the respawn. Physics returns, and LayerReset restores layer 8, full alpha and
         // NoDamageFlg.
         stopFlg = false;
         body2d.isKinematic = false;
         LayerReset();
         // Closes the jump window if the player did not jump during it.
         jumpOKFlg = false;
    }

    /// <summary>
    /// プレイヤー死亡処理
    /// </summary>
    public void Dead(){
            //プレイヤーのアニメーションを死亡状態に
            animator.SetInteger("AnimState", 2);
            //プレイヤーの死亡アニメーションに変更する
            animator.PlayInFixedTime("Vampire_Death",-1);
            //プレイヤーの移動処理を中断する
            foolDownFlg = true;
            // foolDownFlg (set above) and the zeroed ramp stop movement, Jump, Attack and DoSkill.
            // FoolDown also will not run again, since it checks the same flag.
            addSpeeed = 0f;
            //ゲームオーバー処理に切り替える
            GlobalParam.nextStep = GlobalParam.STEP.GAMEOVER;
            // Dead changes nextStep rather than nowStep, so the switch to GAMEOVER happens
            // wherever nextStep is applied.
            cameraControoler.DontMoveFlg = true;
            gameObject.layer = 22;
            // Set last. HitDamage reads it right after calling Dead to skip the hurt animation.
            deadFlg = true;
    }
    #region conrider
    /// <summary>
    /// コライダーを判定した場合に実行される処理
    /// </summary>
    /// <param name="other">判定されたオブジェクト</param>
    void OnTriggerEnter2D(Collider2D other){
        //接触した相手がゴールの場合
        if (other.gameObject.CompareTag("Goal"))
        {
            //ゲームプレイ中の場合のみ
            if (GlobalParam.nowStep == GlobalParam.STEP.GAME)
            {
                // Touching the goal requests GAMECLEAR through nextStep. Until nowStep changes,
                // HitDamage also checks nextStep and ignores hits.
                GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
                setting.playerScript.animator.SetInteger("AnimState", 0);
                animator.PlayInFixedTime("Vampire_Idle", -1);
                // The touched goal object is handed to gameControoler.
                setting.gameControoler.goalFloor = other.gameObject;
            }
        }
        else if (other.gameObject.CompareTag("Damage")){
            // Hit stun acts as invulnerability here. The -1 attack value means fixed damage of 10%
            // of max HP, with a knockback up and to the left.
            if (hitDamageFlg == false)
            {
                setting.soundController.SoundPlay(15);
                body2d.velocity = new Vector2(-1.75f, 1.75f);
                HitDamage(-1, true);
            }
        }
        else if (other.gameObject.tag == "Box") {
            // A "Box" stops movement until OnTriggerExit2D releases it.
            this.stopFlg = true;
            //アイドルアニメーション設定
            animator.SetInteger("AnimState", 0);
        }
        //転落を検知した時のみ実行
        else if (other.gameObject.CompareTag("FoolDown"))
        {
            // A "FoolDown" zone gives a higher bounce than normal damage and turns the player's
            // collider off for 0.3 s. ColliderCameBack then turns it on again and clears stopFlg.
            setting.soundController.SoundPlay(15);
            body2d.velocity = new Vector2(-1.5f, 4.5f);
            HitDamage(-1, true);
            GetComponent<Collider2D>().enabled = false;
            Invoke("ColliderCameBack",0.3f);
        }
    }

    /// <summary>
    /// 衝突後コライダーを有効にする処理
    /// </summary>
    private void ColliderCameBack() {
        // Also clears stopFlg, which a "Box" may have set during the bounce.
        this.stopFlg = false;
        GetComponent<Collider2D>().enabled = true;
    }

    /// <summary>
    /// コライダーの効果範囲から離れた場合に実行される処理
    /// </summary>
    /// <param name="other">IS</param>
    private void OnTriggerExit2D(Collider2D other)
    {
        // If the player is falling when leaving a "Box", the player stays stopped until
        // StartRestart clears stopFlg.
        if (other.gameObject.tag == "Box")
        {
            //転落処理中でない場合プレイヤーの移動を許可する処理
            if (this.foolDownFlg == false)
            {
                this.stopFlg = false;
                //移動アニメーション設定
                animator.SetInteger("AnimState", 1);
            }
        }
    }
    /// <summary>
    /// コライダーに接触中に実行される処理
    /// </summary>
    /// <param name="other"></param>
    /// 
    private void OnTriggerStay2D(Collider2D other)
    {
        // The check repeats on each physics step. Standing in a hazard therefore hurts again as
        // soon as hit stun ends.
        if (other.gameObject.CompareTag("Damage"))
        {
            if (hitDamageFlg == false)
            {
                setting.soundController.SoundPlay(15);
                body2d.velocity = new Vector2(-2, 1.75f);
                HitDamage(-1,true);
            }
        }
        //動く床に触れたかを判定
        else if (other.gameObject.CompareTag("MovePlatForm"))
        {
            // Refreshed on each step because Update clears the flag every frame.
            movePlatFormFlg = true;
            movePlatformObj = other.gameObject;
        }
        else if (other.gameObject.tag == "DestoryObj") {
            // Horizontal velocity is zeroed on each step while overlapping, and the flag makes the
            // next Update skip applying speed.
            this.body2d.velocity = new Vector2(0f,this.body2d.velocity.y);
            destroyObjHitFlg = true;
        
        }
    }

    #endregion
    #region member method
    /// <summary>
    /// オブジェクトに衝突した場合の処理
    /// </summary>
    /// <param name="other">衝突したオブジェクト</param>
    void OnCollisionEnter2D(Collision2D other)
    {
        //接触した相手が足場の場合
        if (other.gameObject.CompareTag("Block"))
        {
            //接地処理に変更
            animator.SetBool("Grounded", true );
            // Landing on a "Block" is the only place the jump count resets.
            this.jumpCount = 0;
            //Yが0になていない場合プレイヤー位置を記録する
            if (_transForm.position.y >= 0)
            {
                // Only landings at y ≥ 0 are saved. Restart therefore returns the player to the
                // last landing at or above that height.
                setting.gameControoler.playerPastTimePos = _transForm.position;
            }
        }
        else if (other.gameObject.CompareTag("Damage") &&hitDamageFlg == false)
        {
            // Solid damage objects hit the same way as damage triggers, with fixed 10% damage and
            // knockback.
            setting.soundController.SoundPlay(15);
            body2d.velocity = new Vector2(-2,1.75f);
            //攻撃を受けた場合の硬直処理を実行　固定ダメージ
            HitDamage(-1, true);
        }
    }
    /// <summary>
    /// オブジェクトから離れたとき
    /// </summary>
    /// <param name="other"></param>
    void OnCollisionExit2D(Collision2D other)
    {
        //接触した相手が足場の場合
        if (other.gameObject.CompareTag("Block"))
        {
            //接地処理片確認
            animator.SetBool("Grounded", false);
        }
    }
    /// <summary>
    /// スキル発動ボタンを押した際の処理
    /// </summary>
    /// <param name="_skillData">セーブデータより習得したスキルデータ</param>
    /// <param name="buttonID">ボタンを押した際に取得したスキルのID</param>
    public bool DoSkill(long[,] _skillData,int buttonID)
    {
        // Returns true only when the skill actually starts, so the caller can tell whether the
        // button press was used.
        bool doSkillEndFlg = false;
        // Stored before the check so that delayed CallInstanceSkillObjN calls read the table
        // passed here.
        this.skillData = _skillData;
        //出来ない場合
        if (skillDoFlg == false && hitDamageFlg == false &&foolDownFlg==false && chageAttackFlg == false)
        {
            skillDoFlg = true;
            doSkillEndFlg = true;
            GameObject skillObjTemp=null;
            //硬直中ではない場合
            this.weapon.SetActive(false);
            // Pending swing timers are dropped and the cooldown is cleared, so normal attacks can
            // resume right after the skill.
            this.CancelAttackAnimation();
            attackEnableFlg = false;
            NoDamageFlg = true;

            // Skill type comes from PlayerData.SkillDatas column 0, looked up by the skill ID in
            // skillData[buttonID, 0]. Types 0 to 12 are handled, and other types only set the
            // flags above.
            switch (PlayerData.SkillDatas[skillData[buttonID, 0],0])
            {
                case 0:
                    // The dash keeps speed 3 for the column 5 duration (50 → 0.5 s). Then
                    // OffSkillFlg restores unit speed and clears the flags.
                    animator.PlayInFixedTime("Vampire_Dodge", -1);
                    // Movement skills raise speed directly; OffSkillFlg puts back the unit speed
                    // that GetPlayerParam loads.
                    this.speed = 3f;
                    skillMoveFlg = true;
                    body2d.velocity = new Vector2(speed, body2d.velocity.y);
                    Invoke("OffSkillFlg", this.skillData[buttonID, 5] / 100f);
                    setting.soundController.SoundPlay(54);
                    break;
                case 1:
                    // This skill object spawns at once and is parented to the player so it moves
                    // along. The player runs at speed 2 with the blur effect for the column 5
                    // duration.
                    skillObjTemp = InstanceSkillObj(skillData, buttonID);//スキル
                    skillObjTemp.transform.parent = _transForm;
                    this.speed = 2f;
                    skillMoveFlg = true;
                    body2d.velocity = new Vector2(speed, body2d.velocity.y);
                    animator.SetFloat("Speed", 2.0f);
                    GetComponent<_2dxFX_Blur>().enabled=true;
                    Invoke("OffBlur", this.skillData[buttonID, 5] / 100f);
                    Invoke("OffSkillFlg", this.skillData[buttonID, 5] / 100f);
                    break;
                case 2:
                    // The method name is built from the button slot, so button 2 invokes
                    // CallInstanceSkillObj2 after column 8 / 100 seconds. Only slots 0 to 3 have
                    // such methods.
                    Invoke("CallInstanceSkillObj" + buttonID, this.skillData[buttonID, 8] / 100f);
                    if (GlobalParam.WeaponItemID != -1)
                    {
                        this.weapon.SetActive(true);
                    }
                    // Weapon skill timeline: the pose ends at 0.25 s, and the run animation, skill
                    // end and attack cooldown all return at 0.5 s.
                    this.StartAttackAnimation();
                    Invoke("OffFlip",0.5f);
                    Invoke("OffSkillFlg",0.5f);
                    Invoke("AttackEndAnimation",0.25f);
                    Invoke("OnAttackFlg", 0.5f);
                    break;
                case 3:
                    // Spell with a delayed spawn. The player is held for 0.85 s, and CancelInvoke
                    // keeps only one pending OffFlip.
                    Invoke("CallInstanceSkillObj" + buttonID, this.skillData[buttonID, 8] / 100f);
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimation", -1);
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip",0.85f);
                    Invoke("OffSkillFlg", 0.85f);
                    break;
                case 4:
                    // Same timing as type 3, with a separate type number that InstanceSkillObj
                    // also checks to parent the object to the player.
                    Invoke("CallInstanceSkillObj" + buttonID, this.skillData[buttonID, 8] / 100f);
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimation", -1);
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", 0.85f);
                    Invoke("OffSkillFlg", 0.85f);
                    break;
                case 5:
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimation", -1);
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", 0.85f);
                    // Attack buff. The flash plays at 0.3 s, and ATKUP is set to column 2 / 100
                    // (30 → 0.3). OffATKUP resets it after the column 5 duration, while the player
                    // is freed at 0.85 s.
                    Invoke("ATKUpEff",0.3f);
                    GlobalParam.ATKUP = this.skillData[buttonID, 2] / 100f ;
                    Invoke("OffATKUP", this.skillData[buttonID, 5] / 100f);
                    Invoke("OffSkillFlg", 0.85f);
                    GameObject ATKUPEFF = GameObject.Instantiate(powerUPEff,_transForm.position,_transForm.rotation);
                    ATKUPEFF.transform.parent = _transForm;
                    Destroy(ATKUPEFF, this.skillData[buttonID, 5] / 100f);
                    break;
                    //スキルポイントリジェネ
                case 6:
                    // Channelled spell: start, loop from 0.3 s, end at the column 5 duration, then
                    // release 0.4 s later. With column 5 = 200 the end plays at 2 s and the player
                    // moves again at 2.4 s.
                    Invoke("CallInstanceSkillObj" + buttonID, this.skillData[buttonID, 8] / 100f);
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimationStart", -1);
                    CancelInvoke("MagicAnimation_Loop");
                    CancelInvoke("MagicAnimation_End");
                    Invoke("MagicAnimation_Loop", 0.3f);
                    
                    Invoke("MagicAnimation_End",this.skillData[buttonID, 5] / 100f);

                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", this.skillData[buttonID, 5] / 100f + 0.4f);
                    Invoke("OffSkillFlg", this.skillData[buttonID, 5] / 100f + 0.4f);
                    break;
                case 7:
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimation", -1);
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", 0.85f);
                    // Soul buff. The effect and the SoulUP value both last for the column 5
                    // duration, and the player is freed at 0.85 s.
                    GameObject SOULUPEFF = GameObject.Instantiate(setting.soulUpEff, _transForm.position, setting.soulUpEff.transform.rotation);
                    SOULUPEFF.transform.parent = _transForm;
                    Destroy(SOULUPEFF, this.skillData[buttonID, 5] / 100f);
                    GlobalParam.SoulUP = this.skillData[buttonID, 2] / 100f;
                    Invoke("OffSoulUP", this.skillData[buttonID, 5] / 100f);
                    Invoke("OffSkillFlg", 0.85f);
                    break;
                case 8:
                    Invoke("CallInstanceSkillObj" + buttonID, this.skillData[buttonID, 8] / 100f);
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimationStart", -1);
                    CancelInvoke("MagicAnimation_Loop");
                    CancelInvoke("MagicAnimation_End");
                    Invoke("MagicAnimation_Loop", 0.3f);
                    
                    Invoke("MagicAnimation_End",this.skillData[buttonID, 5] / 100f);
                    
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", this.skillData[buttonID, 5] / 100f + 0.4f);
                    Invoke("OffSkillFlg", this.skillData[buttonID, 5] / 100f +0.4f);
                    break;
                case 9:
                    Invoke("CallInstanceSkillObj" + buttonID, this.skillData[buttonID, 8] / 100f);
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimationStart", -1);
                    CancelInvoke("MagicAnimation_Loop");
                    CancelInvoke("MagicAnimation_End");
                    // Short channel: loop at 0.1 s, end at 0.3 s, release at 0.4 s.
                    Invoke("MagicAnimation_Loop",0.1f);
                    
                    Invoke("MagicAnimation_End",0.3f);
                    
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", 0.4f);
                    Invoke("OffSkillFlg", 0.4f);
                    break;
                case 10://HPを回復するスキル
                     //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimation", -1);
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", 0.85f);
                    Invoke("OffSkillFlg", 0.85f);
                    // Heal amount is column 2 plus ability slot 29 percent: 100 with abirty[29] =
                    // 20 gives 120.
                    long hpRecoverParam = this.skillData[buttonID, 2];
                    //回復量を増加させるアビリティの実行判定
                    hpRecoverParam = hpRecoverParam + (long)((float)hpRecoverParam * GlobalParam.abirty[29] / 100f);
                    //特定のスキルの場合はＨＰ割合で回復量を計算する
                    if (this.skillData[buttonID, 0] == 33)
                    {
                        // Skill ID 33 replaces that with a percent of max HP, and the ability
                        // bonus no longer applies. With max 400 and column 2 = 25 it heals 100.
                        hpRecoverParam = (long)(GlobalParam.playerMaxHP * (float)this.skillData[buttonID, 2] / 100f);
                    }
                    GlobalParam.playerHP += hpRecoverParam;
                    if (GlobalParam.playerHP > GlobalParam.playerMaxHP)
                    {
                        GlobalParam.playerHP = GlobalParam.playerMaxHP;
                    }
                    // HP is capped at max above, but the text shows the computed heal amount, not
                    // the capped gain.
                    ShowHealEff(hpRecoverParam,true);
                    break;
                case 11:////レトリババスキル
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("MagicAnimation", -1);
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", 0.85f);
                    Invoke("OffSkillFlg", 0.85f);
                    GameObject retyageEff = GameObject.Instantiate(setting.skillRetyageEff, _transForm.position, setting.skillRetyageEff.transform.rotation);
                    retyageEff.transform.parent = _transForm;
                    Destroy(retyageEff, this.skillData[buttonID, 5] / 100f);
                    // Cooldowns are recharged through skillControoler right away. The recharge
                    // effect follows 0.3 s later.
                    setting.skillControoler.SkillRetarge();
                    Invoke("CTRechage",0.3f);
                    break;
                case 12://メテオフォールスキル
                    // Delayed spawn, like the channel types, but with its own action animation.
                    // The player is held for the column 5 duration plus 0.4 s.
                    Invoke("CallInstanceSkillObj" + buttonID, this.skillData[buttonID, 8] / 100f);
                    //魔法を使用する際のアニメーション
                    animator.PlayInFixedTime("SPAction", -1);
                    CancelInvoke("OffFlip");
                    Invoke("OffFlip", this.skillData[buttonID, 5] / 100f + 0.4f);
                    Invoke("OffSkillFlg", this.skillData[buttonID, 5] / 100f + 0.4f);
                    break;

            }
        }
        // False here means a skill, stun, fall or charge blocked the request, and nothing was
        // changed except skillData.
        return doSkillEndFlg;
    }
    #region 攻撃アニメーション類
   
    /// <summary>
    /// Animation phase helpers that DoSkill schedules by method name.
    /// </summary>
    void MagicAnimation_Loop() {
        animator.PlayInFixedTime("MagicAnimation_Loop", -1);
    }
    void MagicAnimation_End() {
        animator.PlayInFixedTime("MagicAnimationEnd", -1);
    }
    /// <summary>
    /// Delayed 0.3 s from the buff cast. The effect removes itself after 1 s.
    /// </summary>
    void ATKUpEff() {
        GameObject ef = GameObject.Instantiate(atkUpEff, _transForm.position, _transForm.rotation);
        Destroy(ef, 1f);
        setting.soundController.SoundPlay(29);
    }
    /// <summary>
    /// Ends the attack buff when its duration runs out. It also turns off the _2dxFX_Lightning
    /// component.
    /// </summary>
    void OffATKUP()
    {
        GlobalParam.ATKUP = 0f;
        GetComponent<_2dxFX_Lightning>().enabled = false;
    }
    /// <summary>
    /// Plays the recharge effect and sound, with the effect parented to the player and removed
    /// after 1 s.
    /// </summary>
    void CTRechage()
    {
         GameObject ef = GameObject.Instantiate(CTRechageEff, _transForm.position, _transForm.rotation);
         ef.transform.parent = _transForm;
         Destroy(ef, 1f);
         setting.soundController.SoundPlay(29);
    }
    void OffSoulUP()
    {
        GlobalParam.SoulUP = 0f;
    }
    /// <summary>
    /// Ends the blur effect of skill type 1 after its duration.
    /// </summary>
    void OffBlur()
    {
        GetComponent<_2dxFX_Blur>().enabled = false;
    }
    /// <summary>
    /// Invoke cannot pass arguments, so one wrapper exists per button slot 0 to 3, each with its
    /// index fixed.
    /// </summary>
    void CallInstanceSkillObj0()
    {
        InstanceSkillObj(this.skillData, 0);
    }
    void CallInstanceSkillObj1()
    {
        InstanceSkillObj(this.skillData, 1);
    }
    void CallInstanceSkillObj2()
    {
        InstanceSkillObj(this.skillData, 2);
    }
    void CallInstanceSkillObj3()
    {
        InstanceSkillObj(this.skillData, 3);
    }
    /// <summary>
    /// スキルを使用しているかどうか
    /// </summary>
    public void CancelSkillDo()
    {
        // Pending skill timers are cancelled and OffFlip and OffSkillFlg run at once, so the state
        // resets now rather than later. Buff timers (OffATKUP, OffSoulUP, OffBlur) are not
        // cancelled and still expire on schedule.
        NoDamageFlg = false;
        CancelInvoke("MagicAnimation_Loop");
        CancelInvoke("MagicAnimation_End");
        CancelInvoke("OffFlip");
        CancelInvoke("OffSkillFlg");
        OffFlip();
        OffSkillFlg();
        CancelInvoke("CallInstanceSkillObj0");
        CancelInvoke("CallInstanceSkillObj1");
        CancelInvoke("CallInstanceSkillObj2");
        CancelInvoke("CallInstanceSkillObj3");
        // A skill's pending AttackEndAnimation is dropped as well.
        CancelInvoke("AttackEndAnimation");

    }
    #endregion
    /// <summary>
    /// //ダメージを与えた際のHP減少処理
    /// </summary>
    /// <param name="enemyATK"></param>
    /// <returns></returns>
    public void HitDamage(long enemyATK, bool hitBackFlg)
    {
        // Hits are ignored outside GAME and once the goal has requested GAMECLEAR.
        if (GlobalParam.nowStep == GlobalParam.STEP.GAME&&GlobalParam.nextStep != GlobalParam.STEP.GAMECLEAR)
        {
            setting.battleViwe.ResetCount();
            // A hit effect is taken from the pool at the player's position.
            GameObject damageEff = setting.Pool.InstangeObj6(_transForm.position,gameObject.transform.rotation);
            //ダメージ量を決め
            long damageValue = 0;
            //敵攻撃力が-1まえば固定ダメージとして扱う処理
            if (enemyATK == -1)
            {
                // Fixed damage is 10% of max HP, truncated: max 250 gives 25, and max 5 gives 0.
                damageValue = (long)(GlobalParam.playerMaxHP * 0.1f);
            }
            else {
                damageValue = GetState.GetEnemyDamage(enemyATK);
            }
            //移動量を0にする
            addSpeeed = 0f;
            //自身がダメージを受けた際のノックバック
            //一定時間後に硬直解除を採用する
            addRecoverTime = 0f;
            // Resetting the recovery timer means each new hit restarts the 0.2 s hit stun.
            NoDamageFlg = true;
            //スキル攻撃を行っている場合キャンセルさせる処理
            //被攻撃硬直判定をONにする
            //硬直させるかどうか選択する処理
            if (hitBackFlg == true)
            {
                // With knockback, any skill and charge are cancelled, the player moves to layer 22
                // and enters the hit stun that Update ends. Without knockback there is no stun,
                // and movement freezes only until PlayIdolAnimation runs recoverTime later.
                this.CancelSkillDo();
                gameObject.layer = 22;
                setting.actionControoler.CanselChage();
                chageAttackFlg = false;
                hitDamageFlg = true;
            }
            else { 
                CancelInvoke("PlayIdolAnimation");
                Invoke("PlayIdolAnimation",this.recoverTime);
                dontMoveFlg = true;
            }
            // LayerReset runs 0.7 s after the latest hit. CancelInvoke means repeated hits extend
            // the 70% alpha window instead of ending it early.
            CancelInvoke("LayerReset");
            Invoke("LayerReset", this.recoverTime+0.5f);
            setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.7f);
            GlobalParam.playerHP -= damageValue;
           
            // The death check runs only once, while not already dead.
            if (GlobalParam.playerHP <= 0 && deadFlg == false)
            {
                //テスト用の無敵処理にかかってない場合実行する処理
                if (GlobalParam.debugFlg[1] == false)
                {

               
                // When debugFlg[1] is set this whole block is skipped, and HP stays at or below
                // zero.
                GlobalParam.playerHP = 0;
                //回復アイテム判定
                    if (PlayerPrefs.GetInt("HealItem_0")>0&&GlobalParam.battleZoneFlg==false)
                    {
                        // Heal item 0 revives outside battle zones with 30% of max, raised by
                        // ability slot 29. Max 1000 with abirty[29] = 20 gives 360, while the text
                        // shows the unraised 300.
                        GlobalParam.playerHP = (long)(GlobalParam.playerMaxHP * 0.3f * (1f+(GlobalParam.abirty[29]/100f)));
                        PlayerPrefs.SetInt("HealItem_0", PlayerPrefs.GetInt("HealItem_0") - 1);
                        setting.gameControoler.healItemIcon[0].Play();
                        setting.gameControoler.healItemText[0].text = "x" + PlayerPrefs.GetInt("HealItem_0");
                        setting.battleViwe.UseHealItem(0);
                       ShowHealEff((long)(GlobalParam.playerMaxHP * 0.3f), true);
                    }
                    else if (PlayerPrefs.GetInt("HealItem_1")>0&&GlobalParam.battleZoneFlg==false)
                    {   
                        // Heal item 1 is used only when item 0 is gone. It restores full HP.
                        GlobalParam.playerHP = GlobalParam.playerMaxHP;
                        PlayerPrefs.SetInt("HealItem_1", PlayerPrefs.GetInt("HealItem_1") - 1);
                        setting.gameControoler.healItemIcon[1].Play();
                        setting.gameControoler.healItemText[1].text = "x" + PlayerPrefs.GetInt("HealItem_1");
                        setting.battleViwe.UseHealItem(1);
                        ShowHealEff(GlobalParam.playerMaxHP, true);
                    }
                    else {
                         // With no item, or inside a battle zone, the player dies.
                         Dead();
                    }
                }
               
            }
            hpBarSlider.value = GlobalParam.playerHP;
            this.setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
            this.setting.battleViwe.UIHPText.text = GlobalParam.GEtNum(GlobalParam.playerHP) + " / " + GlobalParam.GEtNum(GlobalParam.playerMaxHP); ;
            // The text shows damageValue, not the actual HP change, which a heal item may have
            // offset.
            ShowDamageText(damageValue);//被ダメージ処理の後にダメージ表示テキスト処理を行う
            if (deadFlg == false)
            {
                animator.SetTrigger("Hurt");
                animator.PlayInFixedTime("Vampire_Hurt", -1);
            }
            else
            {
                // On death, pending idle and magic animations are cancelled so they cannot replace
                // the death animation.
                CancelInvoke("StartIdolAnimation");
                CancelInvoke("MagicAnimation_End");
                CancelInvoke("MagicAnimation_Loop");
            }

        }

    }
    /// <summary>
    /// アイドル処理再生処理
    /// </summary>
    void PlayIdolAnimation() {
        if (this.deadFlg == false)
        {
            // Ends the no-knockback freeze. It does not run if the player died in the meantime.
            animator.Play("Vampire_Idle");
            dontMoveFlg = false;

        }
    }
    /// <summary>
    /// 体力回復時に使用するエフェクトを表示する処理
    /// </summary>
    public void ShowHealEff(long healNum,bool showEffFlg)
    {
        // The UI is refreshed from the current HP. healNum is used only for the floating text.
        hpBarSlider.value = GlobalParam.playerHP;
        this.setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
        this.setting.battleViwe.UIHPText.text = GlobalParam.GEtNum(GlobalParam.playerHP) + " / " + GlobalParam.GEtNum(GlobalParam.playerMaxHP); ;
        //回復量エフェクトを表示する場合
        if (showEffFlg == true)
        {
            // Only the particle effect is optional, and it follows the player for 2 s.
            GameObject healEff = GameObject.Instantiate(setting.healEff, _transForm.position, setting.healEff.transform.rotation);
            healEff.transform.parent = _transForm;
            Destroy(healEff, 2f);
        }
        // The floating heal text is always shown. It rises at 0.5 under the damage canvas and is
        // destroyed after 2 s.
        GameObject healText = GameObject.Instantiate(setting.battleViwe.recoverHPText, _transForm.position, _transForm.rotation);
        healText.GetComponent<Text>().text = GlobalParam.GEtNum(healNum);
        healText.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 0.5f);
        healText.transform.parent = setting.damageCanvas.transform;
        Destroy(healText, 2f);
    }
    /// <summary>
    /// ダメージ量を表示するテキストを生成する処理
    /// </summary>
    /// <param name="damage">ダメージ量</param>
    void ShowDamageText(long damage)
    {
        Vector2 heartPos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);

        // Damage text comes from the pool rather than Instantiate, and this method does not
        // destroy it.
        GameObject damageText = setting.Pool.InstangeObj1(heartPos,gameObject.transform.rotation);
        damageText.GetComponent<Text>().text = GlobalParam.GEtNum(damage);
        damageText.GetComponent<Rigidbody2D>().velocity = new Vector2(0f, 1.5f);
        float sizePram = 1;
        // With sizePram 1, each axis is 0.0035.
        damageText.transform.localScale = new Vector3(0.0035f * sizePram, 0.0035f * sizePram, 0.0035f * sizePram);
        damageText.GetComponent<Text>().color = this.setting.battleViwe.damageTextColor[0];
        damageText.transform.parent = setting.damageCanvas.transform;
    }
    /// <summary>
    /// アクション時にレイヤーを元に戻す処理
    /// </summary>
    void LayerReset()
    {
        // Ends any layer 22 window from falls, deaths or hits, and restores full alpha and
        // NoDamageFlg.
        gameObject.layer = 8;
        setting.playerScript.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
        NoDamageFlg = false;
    }
    /// <summary>
    /// スキルオブジェクトを生成する処理
    /// </summary>
    /// <param name="skillData">スキルデータ</param>
    /// <param name="skillIndex">スキルID</param>
    GameObject InstanceSkillObj(long[,] skillData,int skillIndex)
    {
        float xPos = _transForm.position.x;
        float yPos = _transForm.position.y;
        if (skillData[skillIndex, 6] != -1)
        {
            // Column 6 is an x offset ×100: a player at x 2.0 with 150 spawns at 3.5. A value of
            // -1 leaves that axis on the player.
            xPos += skillData[skillIndex, 6]/100f;
        }
        if (skillData[skillIndex, 7] != -1)
        {
            if (skillData[skillIndex, 0] == 18 || skillData[skillIndex, 0] == 23)
            {
                // Skills 18 and 23 treat column 7 as an absolute height, so 80 spawns at y 0.8
                // however high the player is.
                yPos = skillData[skillIndex, 7]/100f;
            }
            else {
                yPos += skillData[skillIndex, 7] / 100f;
            }
        }
        Vector3 SkillPoint = new Vector3(xPos, yPos, _transForm.position.z);
        // The prefab is picked by button slot, so skillObj must line up with the slots in
        // skillData.
        GameObject skillObjTemp = GameObject.Instantiate(skillObj[skillIndex], SkillPoint, skillObj[skillIndex].transform.rotation);
        // Each spawned object needs a SkillObj component, which receives the table, its slot and
        // the setting manager.
        skillObjTemp.GetComponent<SkillObj>().skillData = skillData;
        skillObjTemp.GetComponent<SkillObj>().skillIndex = skillIndex;
        skillObjTemp.GetComponent<SkillObj>().setting = setting;
        //生成位置を変更するかどうか
        if (PlayerData.SkillDatas[skillData[skillIndex, 0],0] == 4 || PlayerData.SkillDatas[skillData[skillIndex, 0], 0] == 6 || skillData[skillIndex, 0] == 28)
        {
            skillObjTemp.transform.parent = this._transForm;
        }
        return skillObjTemp;
    }

    /// <summary>
    /// スキル使用状態をＯＦＦにする
    /// </summary>
    void OffSkillFlg()
    {
        // Restores the unit speed that dash skills raised and resets the animator speed that type
        // 1 set to 2.
        speed = PlayerData.UnitDatas[GlobalParam.unitID, 10] / 100f;
        animator.SetFloat("Speed", 1f);
        skillMoveFlg = false;
        skillDoFlg = false;
        this.weapon.SetActive(false);
        NoDamageFlg = false;
    }
    /// <summary>
    /// スリップダメージ
    /// </summary>
    /// <returns>ダメージ量</returns>
    IEnumerator SlipDamage()
    {
        // Every 2 s during GAME it takes 1% of max HP, at least 1: max 250 gives 2, and max 50
        // gives 1. It does not use heal items, and after death it keeps looping but skips damage.
        while (true)
        {
            if (GlobalParam.nowStep == GlobalParam.STEP.GAME && this.deadFlg == false)
            {
                long damageValue = (long)(GlobalParam.playerMaxHP * 0.01f);
                if (damageValue < 1)
                {
                    damageValue = 1;
                }
                GlobalParam.playerHP -= damageValue;

                if (GlobalParam.playerHP <= 0)
                {
                    GlobalParam.playerHP = 0;
                    Dead();
                }
                hpBarSlider.value = GlobalParam.playerHP;
                this.setting.battleViwe.UIhpBarSlider.value = GlobalParam.playerHP;
                this.setting.battleViwe.UIHPText.text = GlobalParam.GEtNum(GlobalParam.playerHP) + " / " + GlobalParam.GEtNum(GlobalParam.playerMaxHP); ;
            }
            yield return new WaitForSeconds(2f);
        }
    }
    /// <summary>
    /// 攻撃ボタンを押した際のキャンセル時に実行する処理
    /// </summary>
    public void CancelAttackAnimation()
    {
        // Drops only pending swing timers. Collider shutoff and AttackEndAnimation timers are left
        // to run.
        CancelInvoke("OffFlip");
        CancelInvoke("OnAttackFlg");
        CancelInvoke("OnAttackColloder0");
        CancelInvoke("OnAttackColloder1");
    }
    #endregion
}
