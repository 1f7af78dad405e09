/*
 * Drives one enemy in a side-scrolling battle. SetEnemyData builds its stats from static tables,
 * keyed by area or by exhibition-battle data, sizes it, and takes an HP bar from a pool. Update
 * wakes the enemy once the player is near, steers it through table-driven move types, and despawns
 * it when it drifts out of range or falls. Trigger and collision callbacks turn player attacks,
 * skills, body contact and level markers into parry, knockback and damage, with HitDamage
 * computing damage and DoDead handing out kill rewards. Timed steps are chained through
 * Invoke/CancelInvoke by method name, and shared flags coordinate every path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Expects an Animator, Rigidbody2D, SpriteRenderer and Collider2D on the same object, all fetched
/// with GetComponent at runtime rather than through fields.
/// </summary>
public class EnemyScript : MonoBehaviour {

	/// <summary>
	/// Row index into EnemyData.EnemyDatas; the -1 default has to be replaced before Start, because
	/// SetEnemyData and GetShawtID index tables with it straight away.
	/// </summary>
	public int enemyID = -1;//エネミーのID

    /// <summary>
    /// Height below which the enemy counts as fallen; Update runs its normal logic only above it.
    /// SetEnemyData overrides it to -1 or 0 for battle-zone enemies and -2 for kinematic ones.
    /// </summary>
    private float fallDownNum = -1.35f;

	/// <summary>
	/// Negative values move left. DoChangeMoveType restores it from defaltSpeed on every move-type
	/// change before rescaling it, and some DoMove cases overwrite it with the player's speed.
	/// </summary>
	private float speed;//移動スピード
	/// <summary>
	/// Base speed fixed at setup, already negated and size-adjusted; every per-move speed is
	/// derived from it as a percentage.
	/// </summary>
	private float defaltSpeed;//基底移動スピード
    private string name;

	/// <summary>
	/// True while an attack wind-up or swing runs; it blocks movement in Update, knockback in
	/// HitDamage and special-attack checks. It is cleared by OffAttackFlg, OffLongAttackFlg,
	/// ColliderOn, a parry, a skill hit or death.
	/// </summary>
	private bool attackFlg;
	/// <summary>
	/// Acceleration factor for DoMove's walking and jumping cases; it grows every frame and is
	/// capped at 0.9 only where it is applied. FoolDown resets it.
	/// </summary>
	private float addSpeeed;
	/// <summary>
	/// Shared hub for the player, object pools, sound, UI and effect prefabs; it must be assigned
	/// before Start runs.
	/// </summary>
	public SettingManerger setting;
	
	private Animator animator;
	private Rigidbody2D body2d;

	/// <summary>
	/// Public, but SetEnemyData replaces it with a pooled instance; set to null on death so Update
	/// stops repositioning it.
	/// </summary>
	public Transform hpBar;
	private Slider hpBarSlider;

	private Transform _transForm;
	private float defaltY;

	/// <summary>
	/// Knockback strength taken from enemy column 2 divided by 10; a value of zero or less turns
	/// off all knockback in HitDamage.
	/// </summary>
	private float HitBackKeisuu;
	/// <summary>
	/// Push applied to the player when this enemy lands a hit, from enemy columns 3 and 4 reduced
	/// by the abirty[1] percentage.
	/// </summary>
	private int AttackBackKeisuuX;
	private int AttackBackKeisuuY;
    //プロトタイプ//

    
	public Transform SpornPoint;
	/// <summary>
	/// Anchor the HP bar follows every frame; attack warning marks also spawn 0.07 units above it.
	/// </summary>
	public Transform HPBarPoint;
	/// <summary>
	/// Ground probe; read by Update, OffHitDamage and CheckSPAttack to decide whether the enemy may
	/// move, recover or charge.
	/// </summary>
	public IsGroundCheker isGroundCheker;
	public GameObject enemyShotObj;
    public GameObject enemyShotObj2;
    public GameObject enemyShotObj3;
	public bool deadFlg;
	private bool kinematicFlg;
	public GameObject weapon;
	public SpriteRenderer weaponSrite;
	/// <summary>
	/// Weapon poses by index: entry 1 is applied when an attack starts and entry 2 when it lands,
	/// so arrays need at least three entries wherever a weapon is used.
	/// </summary>
	public Vector2[] weaponPos;
	public Vector3[] weaponRotate;
	public _2dxFX_ColorRGB colorChange;
    public bool bossFlg;
    public bool spiarFlg;
    /// <summary>
    /// Row chosen once in GetShawtID and passed to every ShowShawtWindow call, so one enemy keeps
    /// the same line set for its whole life.
    /// </summary>
    private int shawtID;
    public bool attackAnimationFlg;
    public bool anotherMoveTypeFlg;
    public bool battleZoneEnemyFlg;
    /// <summary>
    /// 1 for bosses, otherwise a random 0.95 to 1.05; it scales the transform, HP, speed and shot
    /// spawn height.
    /// </summary>
    private float enemyScal;

    /// <summary>
    /// Combat stats from GetState; atk feeds damage to the player and shots, def and magicDef feed
    /// GetState.GetDamage for melee and skill hits respectively.
    /// </summary>
    private long atk;
    private long def;
    private long magicDef;
    private long HP;
    private long maxHP;

    /// <summary>
    /// Index into the ranker tables and name lists; read from exhibition data for battle-zone
    /// exhibition enemies and from GlobalParam.battleRank in ordinary battles.
    /// </summary>
    private int tmpBattleRank;
    /// <summary>
    /// Table read by CheckSPAttack and StartSPAttack; guest rankers are the ones with rank 10 or
    /// higher.
    /// </summary>
    private int[,] tmpRankerDatas;

	/// <summary>
	/// Burn timer; every time it passes 0.5 seconds it resets to 0 and FlameDamage runs once.
	/// </summary>
	private float AddFlameTime;
    /////////////////

    public bool noDeadAnimationFlg;

    /// <summary>
    /// Stays false until the player comes within 2.8 units horizontally; until then the enemy
    /// neither moves nor despawns.
    /// </summary>
    private bool isActive;
    /// <summary>
    /// Makes the death presentation in Update run only once.
    /// </summary>
    private bool deadDoFlg;
	/// <summary>
	/// Set by the first hit that wakes an enemy out of a scripted stand-still row, so that switch
	/// happens only once.
	/// </summary>
	private bool farstMoveFlg;
	/// <summary>
	/// While set, hits cause no knockback and Update lets the enemy keep moving even when airborne
	/// or parried.
	/// </summary>
	private bool superArmerFlg;
	/// <summary>
	/// Stagger flag set by every hit and cleared by OffHitDamage only once grounded; a kinematic
	/// enemy does not move while it is set, and further hits lift it less.
	/// </summary>
	private bool hitDamageFlg;
	/// <summary>
	/// Freeze status: animation stopped and movement and special attacks blocked. StartFreeze
	/// clears it after 2 seconds; StartVictoryAnimation sets it with no timer.
	/// </summary>
	private bool fleezeFlg;
	/// <summary>
	/// Burn status lasting 2 seconds, during which Update ticks FlameDamage.
	/// </summary>
	private bool fleamFlg;
	/// <summary>
	/// Set by DoPary for 1.5 seconds; it boosts damage taken, halts DoMove and blocks this enemy's
	/// contact damage.
	/// </summary>
	private bool paryFlg;
    /// <summary>
    /// Whether the current player hit counts as charged; recalculated on every playerAttack
    /// trigger.
    /// </summary>
    private bool chageAttackFlg;
    /// <summary>
    /// True only while handling a hit from a Buttobasi-tagged object, where it adds the abirty[35]
    /// percentage; reset at the start of each trigger.
    /// </summary>
    private bool buttobasiDamageFlg;
    /// <summary>
    /// Battle-zone parry counter choosing sound 82 for the first parry and 83 afterwards; reset
    /// when this enemy hits the player.
    /// </summary>
    private int paryCount;
    /*移動床が必要になったら使う*/
    private Collider2D movePlatForm;
    /// <summary>
    /// Set 0.1 seconds after death via OnDeadMooveEnableFlg.
    /// </summary>
    private bool deadMooveEnableFlg;
    /// <summary>
    /// Chooses which of the three shot prefabs DoLongAttack fires; 0, 1 and 2 map to enemyShotObj,
    /// enemyShotObj2 and enemyShotObj3.
    /// </summary>
    private int shotBojNum;

	/// <summary>
	/// Set by FoolDown; keeps stopFlg from being cleared when the enemy leaves a Box.
	/// </summary>
	private bool foolDownFlg;
	/// <summary>
	/// Row of EnemyData.MoveData driving behaviour. 0 set in the inspector means take the table
	/// default from enemy column 9, or column 15 with anotherMoveTypeFlg.
	/// </summary>
	public int moveType;
    /// <summary>
    /// Timer for move rows whose condition is 2; CheckSPAttack's condition 2 advances the same
    /// field.
    /// </summary>
    private float moveTypeChangeTime;
    /// <summary>
    /// Phase for the wave movements in DoMove, advancing 2 radians per second; it is never reset,
    /// so a new wave continues from the old phase.
    /// </summary>
    private float dakouMoveAddTime;
	/// <summary>
	/// While set, DoMove does nothing; set by a StopPoint trigger or a Box collision and cleared
	/// when leaving them.
	/// </summary>
	private bool stopFlg;
    /// <summary>
    /// True for 0.5 seconds after this enemy hits the player, so DoMove does not overwrite the
    /// small recoil velocity.
    /// </summary>
    private bool playerHitFlg;
    /// <summary>
    /// Initial flipX, restored on every move-type change.
    /// </summary>
    private bool defaltFlepFlg;
    public bool shotWeaponShowFlg;
    /// <summary>
    /// Set only by move case 21; makes DoLongAttack heal the enemy instead of firing a shot.
    /// </summary>
    private bool healFlg;
    /// <summary>
    /// Attack bonus: damage to the player is atk times (1 + this) and the push scales the same way.
    /// Above zero the attack cannot be parried. Case 19 and StartSPAttack raise it; the other
    /// attack cases reset it to 0.
    /// </summary>
    private float attackBairitu;
    public bool dontShowSkillWeaponFlg;
    /// <summary>
    /// Pooled warning mark from StartColorChange, returned by OffAttackCollider.
    /// </summary>
    private GameObject attackMark;//攻撃の目印

    public GameObject attackCollider;
    /// <summary>
    /// Launch-kill flag from DoButtoBasi0; it changes the death force and suppresses the Hit and
    /// Dead animations.
    /// </summary>
    private bool ButtobasiFlg;
    /// <summary>
    /// Sideways-launch flag from DoButtoBasi1, lasting 1 second; touching a Block or leaving the
    /// screen during it triggers ButtobasuRebarse.
    /// </summary>
    private bool YokoButtobasiFlg;

    /// <summary>
    /// Battle-zone special-attack charge, advanced 0.1 per CheckSPAttack tick and reset when the
    /// attack fires.
    /// </summary>
    private float SPAttackTime;
    public GameObject SPAttackEff;

    static Dictionary<string, int> lb;

    /// <summary>
    /// Setup, then a random speech-line index; both rely on enemyID and setting already being
    /// assigned in the scene.
    /// </summary>
    void Start()
    {
        SetEnemyData();
        GetShawtID();
	}

    /// <summary>
    /// Invoked 3 seconds after setup for battle-zone enemies and shows the type-5 line.
    /// </summary>
    void StartShawt()
    {

        // Battle-zone bosses are looked up by rank with the extra true argument, while other
        // enemies use enemyID; every ShowShawtWindow call in the class follows this split.
        if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 5, true, name, true);
        else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 5, true, name);
    }

    void GetShawtID()
    {
        // Enemy column 18 equal to 1 selects the first text table, and GetName uses the same
        // column to choose a name list; Random.Range's int upper bound is exclusive, so the index
        // stays inside a non-empty table.
        if (EnemyData.EnemyDatas[enemyID, 18] == 1) shawtID = Random.Range(0, TextData.UnitTextJp1.GetLength(0));
        else shawtID = Random.Range(0, TextData.UnitTextJp2.GetLength(0));
    }

    /// <summary>
    /// Order matters: base stats first, then boss or size multipliers, then the HP bar, which needs
    /// the final maxHP, then speed, which uses enemyScal, and the name last, once tmpBattleRank is
    /// known.
    /// </summary>
    public void SetEnemyData()
    {
        //影が固定化されるので静的オブジェクトを外す
        gameObject.isStatic = false;

        if (GlobalParam.exivisonBattleFlg)
        {
            // Each exhibition boss reads its own columns and then increments exivisonBossNum, so
            // the next boss spawned reads the next ones; DoDead decrements the count again.
            if (battleZoneEnemyFlg)
            {
                // The rank comes from column exivisonBossNum + 10 and the stat key from column
                // exivisonBossNum * 2 + 1; with exivisonBossNum 0 that is columns 10 and 1, with 1
                // it is columns 11 and 3.
                tmpBattleRank = GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, GlobalParam.exivisonBossNum + 10];

                // Ranks 10 and above use the guest table; GetName follows the same split.
                if (tmpBattleRank >= 10) tmpRankerDatas = EnemyData.GesutRankerDatas;
                else tmpRankerDatas = EnemyData.RankerDatas;

                Debug.Log(tmpBattleRank + " + " + GlobalParam.exivisonBossNum + " + " + enemyID);

                atk = GetState.GetEnemyATK(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, GlobalParam.exivisonBossNum * 2 + 1]);
                def = GetState.GetEnemyDEF(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, GlobalParam.exivisonBossNum * 2 + 1]);
                magicDef = GetState.GetEnemyMagicDEF(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, GlobalParam.exivisonBossNum * 2 + 1]);
                maxHP = GetState.GetEnemyHP(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, GlobalParam.exivisonBossNum * 2 + 1]);

                GlobalParam.exivisonBossNum++;
            }
            else
            {
                // Non-boss enemies in an exhibition battle share the stat key in column 7.
                atk = GetState.GetEnemyATK(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, 7]);
                def = GetState.GetEnemyDEF(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, 7]);
                magicDef = GetState.GetEnemyMagicDEF(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, 7]);
                maxHP = GetState.GetEnemyHP(enemyID, GameData.ExivisonBattleData[GlobalParam.exivisonBattleID, 7]);
            }
        }
        else
        {
            // Ordinary battles key stats by the current area.
            tmpBattleRank = GlobalParam.battleRank;

            tmpRankerDatas = EnemyData.RankerDatas;

            atk = GetState.GetEnemyATK(enemyID, GlobalParam.AreaID);
            def = GetState.GetEnemyDEF(enemyID, GlobalParam.AreaID);
            magicDef = GetState.GetEnemyMagicDEF(enemyID, GlobalParam.AreaID);
            maxHP = GetState.GetEnemyHP(enemyID, GlobalParam.AreaID);
        }

		_transForm = gameObject.transform;


        enemyScal = 1;
        // In battle-zone bosses only HP grows, ten times. Otherwise a super boss arises when
        // AreaID + 1 divides evenly by superBossCount and the area is not 0: with superBossCount
        // 5, areas 4, 9 and 14 qualify.
        if (bossFlg)
        {
            if (battleZoneEnemyFlg)
            {
                maxHP = (long)(maxHP * 10f);
            }
            else if ((GlobalParam.AreaID + 1) % GlobalParam.superBossCount == 0 && GlobalParam.AreaID != 0)
            {
                // Super boss: 1.6 times the size, 2.6 times the HP and 1.2 times the other stats;
                // the long casts truncate, so maxHP 1001 becomes 2602.
                _transForm.localScale *= 1.6f;

                maxHP = (long)(maxHP * 2.6f);

                atk = (long)(atk * 1.2f);

                def = (long)(def * 1.2f);

                magicDef = (long)(magicDef * 1.2f);
            }
            else
            {
                // Ordinary boss: 1.3 times the size, 1.8 times the HP and 1.1 times the other
                // stats.
                _transForm.localScale *= 1.3f;

                maxHP = (long)(maxHP * 1.8f);

                atk = (long)(atk * 1.1f);

                def = (long)(def * 1.1f);

                magicDef = (long)(magicDef * 1.1f);
            }
        }
        else
        {
            // Only non-bosses get a random size; the same factor later scales HP and speed.
            enemyScal = Random.Range(0.95f, 1.05f);
            transform.localScale = new Vector3(transform.localScale.x * enemyScal, transform.localScale.y * enemyScal, transform.localScale.z * enemyScal);
        }

        HP = maxHP;

		animator = GetComponent<Animator>();
		body2d = GetComponent<Rigidbody2D>();

        // Takes an HP bar from pool 3 and parents it to the damage canvas before placing it at the
        // anchor's world position; death and despawn return it with ObjDestroy3.
        hpBar = setting.Pool.InstangeObj3(HPBarPoint.localPosition, _transForm.rotation).transform;
        hpBar.parent = setting.damageCanvas.transform;

		hpBarSlider = hpBar.gameObject.GetComponent<Slider>();

        hpBar.position = HPBarPoint.position;

        // Scales HP by size after the boss multipliers, so bosses keep theirs; maxHP 1000 with
        // enemyScal 1.04 becomes 1040.
        HP = maxHP = (long)(maxHP * enemyScal);

        hpBarSlider.maxValue = maxHP;
        hpBarSlider.value = HP;

		// Column value 15 gives 1.5.
		HitBackKeisuu = EnemyData.EnemyDatas[enemyID, 2] / 10.0f;

		// Shrinks the player push by abirty[1] percent; column -200 with abirty[1] 25 gives -200 -
		// (-50) = -150. The int cast truncates toward zero.
		AttackBackKeisuuX = (int)((float)EnemyData.EnemyDatas[enemyID, 3] - ((float)EnemyData.EnemyDatas[enemyID, 3] * GlobalParam.abirty[1] / 100.0f));

		AttackBackKeisuuY = (int)((float)EnemyData.EnemyDatas[enemyID, 4] - ((float)EnemyData.EnemyDatas[enemyID, 4] * GlobalParam.abirty[1] / 100.0f));

		defaltY = _transForm.position.y;

        // Column value 12 gives -1.2. The next line slows larger enemies: with enemyScal 1.05 the
        // speed becomes -1.2 + (-1.2 * -0.05) = -1.14.
        speed = EnemyData.EnemyDatas[enemyID, 8] / 10.0f * -1.0f;//マイナスにしているのは向きのため
        speed = speed + (speed * (1.0f - enemyScal));
        defaltSpeed = speed;

        defaltFlepFlg = GetComponent<SpriteRenderer>().flipX;

		// Because 0 means use the table default, MoveData row 0 cannot be chosen as a starting row
		// from the inspector.
		if (moveType == 0) {
			if (anotherMoveTypeFlg) moveType = EnemyData.EnemyDatas[enemyID, 15];
			else moveType = EnemyData.EnemyDatas[enemyID, 9];
		}

        // Remembered because hits and parries switch the body to Dynamic temporarily, and
        // SetKinematick restores it only for enemies flagged here.
        if (body2d.bodyType == RigidbodyType2D.Kinematic) kinematicFlg = true;

        // Battle-zone enemies run the special-attack coroutine, started by name, and speak after 3
        // seconds.
        if(battleZoneEnemyFlg)
        {
            if (enemyID == 98) fallDownNum = -1;
            else fallDownNum = 0;

            StartCoroutine("CheckSPAttack");

            Invoke("StartShawt", 3);
        }
        else if(kinematicFlg)
        {
            fallDownNum = -2;
        }

        // Must run after tmpBattleRank is set, since battle-zone names are indexed by it.
        name = GetName();
	}

    /// <summary>
    /// Runs per frame: activation first, then normal logic above the fall height, then the
    /// out-of-bounds handling, and in every case HP-bar tracking and platform riding.
    /// </summary>
    void Update()
	{

        // The difference is positive when the enemy is to the right, so any enemy to the left of
        // the player, or less than 2.8 units ahead, activates and receives its first move type.
        if (!isActive)
        {
            if (_transForm.position.x - setting.playerScript._transForm.position.x < 2.8f)
            {
                isActive = true;
                DoChangeMoveType();
            }
        }
        else if (_transForm.position.y > fallDownNum)
        {
            // Keeps the rigidbody awake so physics and trigger events continue while the enemy is
            // idle.
            body2d.WakeUp();

            // Dead enemies above the fall height run the one-shot death presentation; living ones
            // move and take burn damage.
            if (deadFlg)
            {
                //もし死亡した時に地面より上にいたならば、その場にとどまり続けるように
                if (!deadDoFlg)
                {
                    // Without a death animation the body becomes a free dynamic object with no
                    // collider, flipped upside down and unanimated, so it tumbles down under
                    // gravity.
                    if (noDeadAnimationFlg)
                    {
                        GetComponent<Collider2D>().enabled = false;
                        GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                        GetComponent<SpriteRenderer>().flipY = !GetComponent<SpriteRenderer>().flipY;

                        animator.enabled = false;
                    }
                    else
                    {
                        // Launched enemies keep their Buttobasi animation; others play Dead and
                        // move to the GroundCheker layer.
                        if (!fleezeFlg) animator.speed = 1;
                        if (!ButtobasiFlg)
                        {
                            animator.Play("Dead");
                            gameObject.layer = LayerMask.NameToLayer("GroundCheker");
                        }
                    }

                    gameObject.isStatic = true;

                    deadDoFlg = true;

                    // Kinematic corpses lose horizontal drift unless they are still in a sideways
                    // launch.
                    if (kinematicFlg && !YokoButtobasiFlg) body2d.velocity = new Vector2(0, body2d.velocity.y);
                }


            }
            else
            {
                //生きてる時のみの処理
                //設定地点より遠くへは行かない
                if ((!kinematicFlg && isGroundCheker.IsGround()) && !paryFlg || (!hitDamageFlg && kinematicFlg) || superArmerFlg)
                {
                    // Reached when one of three conditions holds, since && binds tighter than ||:
                    // a dynamic enemy is grounded and not parried, a kinematic enemy is not
                    // staggered, or super armor is on.
                    if (!attackFlg && !fleezeFlg)
                    {
                        // Positive when the enemy is to the right of the player.
                        float PlayerEnemyDis = _transForm.position.x - setting.playerScript._transForm.position.x;

                        // Battle-zone enemies never despawn; when the player gets more than 0.25
                        // units past them they hop back instead of moving.
                        if (battleZoneEnemyFlg)
                        {
                            //プレイヤーに触れられると、少しの距離後ろに下がる
                            if (-0.25f > PlayerEnemyDis)
                            {
                                BackPositonMove();
                            }
                            else DoMove();
                        }
                        else
                        {
                            // Ordinary enemies despawn more than 4.5 units ahead of or 2 units
                            // behind the player, returning the HP bar to its pool first; return
                            // skips the rest of the frame for an object already scheduled for
                            // destruction.
                            if (PlayerEnemyDis > 4.5f)
                            {
                                //体力を見えなくする
                                setting.Pool.ObjDestroy3(hpBar.gameObject);
                                Destroy(gameObject);
                                return;
                            }
                            else if (-2 > PlayerEnemyDis && !battleZoneEnemyFlg)
                            {
                                //体力を見えなくする
                                setting.Pool.ObjDestroy3(hpBar.gameObject);
                                Destroy(gameObject);
                                return;
                            }
                            else DoMove();
                        }
                    }
                }

                // A 2-second burn yields about four ticks at 0.5 seconds each; the leftover time
                // is dropped when the timer resets to 0.
                if (fleamFlg)
                {
                    AddFlameTime += Time.deltaTime;
                    if (AddFlameTime > 0.5f)
                    {
                        AddFlameTime = 0;
                        FlameDamage();
                    }
                }
            }
        }else if(!deadFlg)
        {
            // A living enemy 0.15 units below the fall height is handled here: battle-zone enemies
            // are tossed back up at (2, 4) on layer 20 until ColliderOn restores layer 9 half a
            // second later, and others despawn.
            if(_transForm.position.y < fallDownNum - 0.15f)
            {
                if(battleZoneEnemyFlg)
                {
                    body2d.velocity = new Vector2(2, 4);
                    gameObject.layer = 20;
                    Invoke("ColliderOn", 0.5f);
                }
                else
                {
                    //体力を見えなくする
                    setting.Pool.ObjDestroy3(hpBar.gameObject);
                    Destroy(gameObject);
                }
                
            }
        }
        
        // The HP bar is null after death, so this tracking stops.
        if (hpBar != null) hpBar.position = HPBarPoint.position;


        // While idle on a moving platform the enemy takes on the platform's horizontal speed;
        // vertical speed is zeroed.
        if (movePlatForm != null && animator.GetInteger("AnimState") == 0)
        {
            body2d.velocity = new Vector2(movePlatForm.GetComponent<Rigidbody2D>().velocity.x, 0);
        }
    }


	//トリガーに何かが触れた時
	void OnTriggerEnter2D(Collider2D col)
	{
        // Corpses ignore every trigger; each branch below is chosen by the tag of the other
        // collider.
        if (!deadFlg)
        {
            // Cleared first so that only the Buttobasi branch applies the launch bonus.
            buttobasiDamageFlg = false;

            if (col.gameObject.tag == "playerAttack")
            {
                // Attacks with a bonus count as uncharged, which rules out a parry against them.
                if (attackBairitu > 0) chageAttackFlg = false;
                else chageAttackFlg = setting.playerScript.chageAttackFlg;

                bool JumpFlg = false;
                // With a thrown weapon (item column 8 equal to 1) the charge and jump state come
                // from the projectile; otherwise the hit counts as a jump attack when the player
                // is airborne.
                if (ItemData.ItemDatas[GlobalParam.WeaponItemID, 8] == 1)
                {
                    chageAttackFlg = col.GetComponent<ThrowWeapon>().chageAttackFlg;
                    JumpFlg = col.GetComponent<ThrowWeapon>().jumpFlg;
                }
                else if (!setting.playerScript.isGroundCheker.IsGround()) JumpFlg = true;

                //攻撃判定のコライダーが存在しているか
                if (attackCollider != null)
                {
                    // Stops a normal hit from also being applied when the blow is turned into a
                    // parry.
                    bool paryDoneFlg = false;

                    //攻撃判定のコライダーが有効になっているか
                    if (attackCollider.active)
                    {
                        //カウンターならパリーする
                        if (setting.actionControoler.chageTime > 0 || chageAttackFlg)
                        {
                            // A parry needs this enemy's attack collider active, the player
                            // charging or charged, and no bonus on the enemy's attack.
                            if (attackBairitu == 0)
                            {
                                DoPary();

                                // Chance is abirty[34] + 1 in 100 against non-bosses; abirty[34] 4
                                // means a 5 percent launch-kill.
                                if (GlobalParam.abirty[34] + 1 > Random.Range(0, 100) && !bossFlg) DoButtoBasi0();

                                paryDoneFlg = true;
                            }
                        }
                    }

                    if (!paryDoneFlg) NormalHitDamage(JumpFlg);
                }
                else
                {
                    NormalHitDamage(JumpFlg);
                }

                // A charged hit breaks super armor after the damage has been applied.
                if (chageAttackFlg) superArmerFlg = false;
            }
            //プレイヤーの必殺技に当たった時
            else if (col.gameObject.tag == "PlayerSkill")
            {
                // Skill hits interrupt the current attack and strip super armor before damage.
                attackFlg = false;
                superArmerFlg = false;

                // The skill row's column 0 is the skill ID, column 2 its attack, column 3 the
                // knockback mode, column 9 the status type and column 13 the vertical knockback.
                long[,] skillData = col.gameObject.GetComponent<SkillObj>().skillData;
                int skillIndex = col.gameObject.GetComponent<SkillObj>().skillIndex;

                // Column 9 value 1 tries freeze and 2 tries burn; the chance is SkillDatas column
                // 14 out of 300 in the battle zone and out of 100 elsewhere, so 30 means 10
                // percent or 30 percent.
                if(battleZoneEnemyFlg)
                {
                    if (skillData[skillIndex, 9] == 1 && Random.Range(0, 300) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14])
                    {
                        StartFreeze();
                    }
                    else if (skillData[skillIndex, 9] == 2 && Random.Range(0, 300) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14])
                    {
                        StartFream();
                    }
                }
                else
                {
                    if (skillData[skillIndex, 9] == 1 && Random.Range(0, 100) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14])
                    {
                        StartFreeze();
                    }
                    else if (skillData[skillIndex, 9] == 2 && Random.Range(0, 100) < PlayerData.SkillDatas[skillData[skillIndex, 0], 14])
                    {
                        StartFream();
                    }
                }

                // Mode -1 uses the distance from the skill object as horizontal knockback, clamped
                // to zero when the enemy is to its left.
                if (skillData[skillIndex, 3] == -1)
                {
                    //当たっているPlayerとの距離を測る
                    float PlayerDis = gameObject.transform.position.x - col.transform.position.x;
                    // Clamping stops the knockback from pulling the enemy toward the skill.
                    if (PlayerDis < 0) PlayerDis = 0;

                    HitDamage(0, PlayerDis, skillData[skillIndex, 13] / 100.0f, false, true, (int)skillData[skillIndex, 0], skillData[skillIndex, 2], false);
                }
                else if (skillData[skillIndex, 3] < -1)
                {
                    //当たっているPlayerとの距離を測る
                    float PlayerDis = (gameObject.transform.position.x - col.transform.position.x) * skillData[skillIndex, 3] / 100.0f;
                    // Modes below -1 multiply the distance by a negative percentage, so only an
                    // enemy to the left of the skill object is pushed: 0.4 units left with -150
                    // gives 0.6 on both axes.
                    if (PlayerDis < 0) PlayerDis = 0;

                    HitDamage(0, PlayerDis, PlayerDis, false, true, (int)skillData[skillIndex, 0], skillData[skillIndex, 2], false);
                }
                else
                {
                    // Non-negative modes give fixed knockback: column 3 value 70 means 0.7
                    // horizontally.
                    HitDamage(0, skillData[skillIndex, 3] / 100.0f, skillData[skillIndex, 13] / 100.0f, false, true, (int)skillData[skillIndex, 0], skillData[skillIndex, 2], false);
                }
            }
            else if (col.gameObject.tag == "Player")
            {
                // Body contact while the player charges parries an unbuffed enemy.
                if (attackBairitu == 0 && (setting.playerScript.chageAttackFlg || setting.actionControoler.chageTime > 0))
                {
                    DoPary();
                }
                else
                {
                    if (!setting.playerScript.NoDamageFlg)
                    {
                        // Otherwise damage to the player is decided 0.01 seconds later in
                        // CheckPlayerHit, which rechecks for a parry.
                        Invoke("CheckPlayerHit", 0.01f);
                    }
                    else
                    {
                        // When the player is invulnerable the contact instead hurts the enemy with
                        // a normal hit.
                        attackFlg = false;
                        superArmerFlg = false;
                        NormalHitDamage(false);
                    }
                }
            }
            else if (col.gameObject.tag == "StopPoint")
            {
                // Only dynamic enemies stop here; OnTriggerExit2D resumes them.
                if (!kinematicFlg)
                {
                    stopFlg = true;
                    animator.SetInteger("AnimState", 0);
                }
            }
            else if (col.gameObject.tag == "LayerSwicher")
            {
                // A switcher at least 0.02 units above the spawn point puts the enemy on layer 9,
                // otherwise on layer 23.
                if (SpornPoint.position.y + 0.020f <= col.transform.position.y)
                {
                    gameObject.layer = 9;
                }
                else
                {
                    gameObject.layer = 23;
                }
            }
            else if (col.gameObject.tag == "Buttobasi")
            {
                // Struck by another launched enemy: fixed knockback of 2 and 1, handled as a shot
                // hit with the launch bonus.
                attackFlg = false;
                superArmerFlg = false;
                buttobasiDamageFlg = true;

                HitDamage(0, 2f, 1f, true, false, -1, -1, false);
            }
            else if (col.gameObject.tag == "Block")
            {
                // A wall ends a sideways launch with a bounce and one more hit.
                if (YokoButtobasiFlg)
                {
                    ButtobasuRebarse();
                }
            }
        }
    }

    //パリー処理
    void DoPary()
    {
        // Re-entry guard; a parry lasts 1.5 seconds and a second one during it has no effect.
        if (!paryFlg)
        {
            GlobalParam.paryCount++;

            // Slows the whole game to 0.07 speed; nothing in this class sets it back.
            Time.timeScale = 0.07f;
            animator.Play("Hit");

            paryFlg = true;
            superArmerFlg = false;

            // Tells the action controller a parry happened and resets its retyageTime.
            setting.actionControoler.doParyFlg = true;
            setting.actionControoler.retyageTime = 0;

            // Cancelling before rescheduling keeps only one pending end time.
            CancelInvoke("OffParyFlg");
            Invoke("OffParyFlg", 1.5f);

            // Turns off the enemy hitbox so the parried swing cannot still connect.
            if (attackCollider != null) attackCollider.SetActive(false);

            animator.SetBool("Pary", true);

            ShowParyEff();

            setting.gameControoler.cameraControoler.CameraShake();

            if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 3, true, name, true);
            else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 3, true, name);

            // Every pending attack step is cancelled so a parried attack cannot fire later.
            attackFlg = false;
            CancelInvoke("DoLongAttack");
            CancelInvoke("DoJyuoutyuuAttack");
            CancelInvoke("OffAttackFlg");
            CancelInvoke("OffLongAttackFlg");
            CancelInvoke("DoNearAttack");
            CancelInvoke("StartColorChange");

            //止まった状態でパリーされると動かなくなるため、一回空中に浮かせる
            if (kinematicFlg && body2d.bodyType == RigidbodyType2D.Kinematic)
            {
                // A grounded kinematic enemy is made dynamic and popped up for 1.5 seconds; with
                // HitBackKeisuu 1.5 the pop is (0.6, 2.25).
                CancelInvoke("SetKinematick");
                Invoke("SetKinematick", 1.5f);
                body2d.bodyType = RigidbodyType2D.Dynamic;

                body2d.velocity = new Vector2(HitBackKeisuu * 0.4f, HitBackKeisuu * 1.5f);
            }

            // Only battle-zone enemies count parries and play the two parry sounds.
            if (battleZoneEnemyFlg)
            {
                if (paryCount == 0) setting.soundController.SoundPlay(82);
                else setting.soundController.SoundPlay(83);

                paryCount++;
            }
        }
    }

    /// <summary>
    /// Both paths apply the same 0.7 knockback; an unparried charged hit also launches the enemy
    /// sideways unless it is a boss outside the battle zone.
    /// </summary>
    void NormalHitDamage(bool jumpFlg)
    {
        if (chageAttackFlg && !paryFlg)
        {
            HitDamage(0, 0.7f, 0.7f, false, false, -1, -1, jumpFlg);
            if (!bossFlg || battleZoneEnemyFlg)
            {
                DoButtoBasi1();

                
            }
        }
        else HitDamage(0, 0.7f, 0.7f, false, false, -1, -1, jumpFlg);
    }

	/// <summary>
	/// Leaving a StopPoint reapplies the current move type so movement and animation restart.
	/// </summary>
	void OnTriggerExit2D(Collider2D col)
	{
        if (!deadFlg)
        {
            //StopPointから離れたら、動く状の位置へ
            if (col.gameObject.tag == "StopPoint")
            {
                if (stopFlg)
                {
                    stopFlg = false;
                    DoChangeMoveType();
                }
            }

        }
        // Cleared even for corpses so a dead enemy stops following the platform.
        if(col.gameObject.tag == "MovePlatForm")
        {
            movePlatForm = null;
        }
	}
    

    /// <summary>
    /// Only dynamic, non-battle-zone enemies ride platforms; Update applies the platform velocity.
    /// </summary>
    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.tag == "MovePlatForm" && !kinematicFlg && !battleZoneEnemyFlg)
        {
            movePlatForm = col;
        }
    }

    /// <summary>
    /// The parry effect spawns at the enemy's position and is destroyed after one second.
    /// </summary>
    void ShowParyEff()
    {
        Vector2 pos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
        GameObject eff = Instantiate(setting.paryEff, pos, setting.paryEff.transform.rotation);
        Destroy(eff, 1.0f);
    }

    /// <summary>
    /// Called by delayed Invoke from contact events; the CancelInvoke drops duplicates still
    /// queued, and a parry arriving in the delay cancels the damage.
    /// </summary>
    void CheckPlayerHit()
    {
        CancelInvoke("CheckPlayerHit");
        if (!paryFlg) HitAttack();
    }

    /// <summary>
    /// Ends the parry; the animator is restarted only if a freeze is not still holding it.
    /// </summary>
    void OffParyFlg()
    {
        paryFlg = false;

        animator.SetBool("Pary", false);

        if (!fleezeFlg) animator.speed = 1;
    }

    /// <summary>
    /// Stops movement and animation for 2 seconds; another freeze restarts the timer. The sprite is
    /// tinted cyan and an optional colour effect is turned off so the tint shows.
    /// </summary>
    void StartFreeze()
    {
        fleezeFlg = true;

        body2d.velocity = Vector2.zero;

        animator.speed = 0;

        CancelInvoke("OffFleezeFlg");
        Invoke("OffFleezeFlg", 2.0f);

        if (GetComponent<_2dxFX_ColorChange>() != null) GetComponent<_2dxFX_ColorChange>().enabled = false;

        float r = 0;
        float g = 1;
        float b = 1;
        float a = 1;
        
        GetComponent<SpriteRenderer>().color = new Color(r, g, b, a);

        setting.soundController.SoundPlay(72);
    }

    /// <summary>
    /// Burn for 2 seconds with a red tint; Update applies the ticks.
    /// </summary>
    void StartFream()
    {
        fleamFlg = true;

        CancelInvoke("OfffleamFlgFlg");
        Invoke("OfffleamFlgFlg", 2.0f);

        if (GetComponent<_2dxFX_ColorChange>() != null) GetComponent<_2dxFX_ColorChange>().enabled = false;

        float r = 1;
        float g = 0;
        float b = 0;
        float a = 1;

        GetComponent<SpriteRenderer>().color = new Color(r, g, b, a);

        setting.soundController.SoundPlay(73);
    }

    /// <summary>
    /// Restores animation, the colour effect and a white tint.
    /// </summary>
    void OffFleezeFlg()
    {
        if (GetComponent<_2dxFX_ColorChange>() != null) GetComponent<_2dxFX_ColorChange>().enabled = true;

        animator.speed = 1;

        fleezeFlg = false;

        float r = 1;
        float g = 1;
        float b = 1;
        float a = 1;

        GetComponent<SpriteRenderer>().color = new Color(r, g, b, a);
    }

    /// <summary>
    /// Ends the burn and clears the tint; the burn timer is left as it is.
    /// </summary>
    void OfffleamFlgFlg()
    {
        if (GetComponent<_2dxFX_ColorChange>() != null) GetComponent<_2dxFX_ColorChange>().enabled = true;

        fleamFlg = false;

        float r = 1;
        float g = 1;
        float b = 1;
        float a = 1;

        GetComponent<SpriteRenderer>().color = new Color(r, g, b, a);
    }

	//ダメージを喰らう時の処理
    public void HitDamage(float damageKeisuu, float hitBackKeisuuX, float hitBackKeisuuY, bool shotFlg, bool SkillAttackFlg, int skillID,  long skillATK, bool jumpFlg)
    {

        //まだ一度も動いておらず、固定の動きをしていたら
        if (!farstMoveFlg && anotherMoveTypeFlg && EnemyData.MoveData[moveType, 0] == 0 && EnemyData.MoveData[moveType, 1] == 1)
        {
            // A first hit on an enemy whose alternate row is a stand-still waiting on distance
            // (motion 0, condition 1) sends it back to its normal row from enemy column 9.
            farstMoveFlg = true;
            moveType = EnemyData.EnemyDatas[enemyID, 9];
            DoChangeMoveType();
        }

        // Shared damage path for melee, shots, skills and contact. damageKeisuu, skillID and
        // skillATK go to GetState.GetDamage, the two knockback values scale HitBackKeisuu, and the
        // flags choose defence and bonuses.
        GlobalParam.conboCount++;

        // Hits restart the animator unless frozen, so a slowed animation resumes normal speed.
        if (!fleezeFlg) animator.speed = 1;

        //敵がプレイヤーの横方向よりノックバックする
        hitBackKeisuuX = hitBackKeisuuX * 0.60f;
        // Horizontal knockback is cut to 60 percent and then raised by abirty[2] percent; vertical
        // rises by half that. X 0.7 with abirty[2] 20 gives 0.42 and then 0.504; Y 0.7 gives 0.77.
        hitBackKeisuuX = hitBackKeisuuX + (hitBackKeisuuX * GlobalParam.abirty[2] / 100.0f);

        hitBackKeisuuY = hitBackKeisuuY + (hitBackKeisuuY * GlobalParam.abirty[2] / 200.0f);

        // A hit while still staggered lifts only 40 percent as high.
        if (hitDamageFlg) hitBackKeisuuY = hitBackKeisuuY * 0.4f;

		// Knockback needs positive HitBackKeisuu and neither super armor nor an attack in
		// progress.
		if (HitBackKeisuu > 0 && !superArmerFlg && !attackFlg) {
			//もし地面に設置しているタイプならば一時的に解除
			if (kinematicFlg) {
				// Kinematic enemies turn dynamic so they can be knocked; OffHitDamage later
				// restores them.
				body2d.bodyType = RigidbodyType2D.Dynamic;

                // Skills with negative SkillDatas column 3 keep the horizontal push but lift only
                // 0.5 times HitBackKeisuu.
                if (SkillAttackFlg && PlayerData.SkillDatas[skillID, 3] < 0)
                {
                    body2d.velocity = new Vector2(HitBackKeisuu * hitBackKeisuuX, HitBackKeisuu * 0.5f);
                }
                else if (ButtobasiFlg)
                {
                    body2d.velocity = new Vector2(HitBackKeisuu * hitBackKeisuuX, HitBackKeisuu * hitBackKeisuuY);
                }
                else
                {
                    // Ordinary hits on kinematic enemies ignore the knockback arguments and give a
                    // fixed small hop.
                    body2d.velocity = new Vector2(HitBackKeisuu * 0.4f, HitBackKeisuu * 1.0f);
                }
			} else if (paryFlg) {
				// Parried enemies fly 30 percent farther horizontally.
				body2d.velocity = new Vector2 (HitBackKeisuu * hitBackKeisuuX * 1.3f, HitBackKeisuu * hitBackKeisuuY);
			} else {
				body2d.velocity = new Vector2 (HitBackKeisuu * hitBackKeisuuX, HitBackKeisuu * hitBackKeisuuY);
			}
		}

        // Stagger restarts with every hit and ends at least 0.6 seconds after the last one.
        hitDamageFlg = true;

        CancelInvoke("OffHitDamage");
        Invoke("OffHitDamage", 0.6f);

        // The hit reaction is skipped while launched or attacking, keeping those animations.
        if(!ButtobasiFlg && !YokoButtobasiFlg && !attackFlg) {
            animator.Play("Hit");

            if (weapon != null) weapon.SetActive(false);
        }

        long tmpDamage = 0;

        // Skills are checked against magicDef, every other hit against def.
        if (SkillAttackFlg)
        {
            tmpDamage = GetState.GetDamage(damageKeisuu, SkillAttackFlg, skillID, skillATK, magicDef);
        }
        else
        {
            tmpDamage = GetState.GetDamage(damageKeisuu, SkillAttackFlg, skillID, skillATK, def);
        }
		

        // Launch hits add abirty[35] percent.
        if (buttobasiDamageFlg) tmpDamage = tmpDamage + (long)((float)tmpDamage * GlobalParam.abirty[35] / 100.0f);

        //クリティカル演出
        bool critFlg = false;
        // Skills add abirty[10] percent and a further half when parried: 1000 with abirty[10] 10
        // becomes 1100 and then 1650.
        if (SkillAttackFlg) {
            tmpDamage = tmpDamage + (long)((float)tmpDamage * GlobalParam.abirty[10] / 100.0f);

            if (paryFlg) {
                setting.soundController.SoundPlay(71);
                tmpDamage = tmpDamage + (long)(tmpDamage * 0.5f);
            }
		} else if (shotFlg){
            tmpDamage = tmpDamage + (long)((float)tmpDamage * GlobalParam.abirty[5] / 100.0f);
        } else {

            // A charged melee hit adds half the damage times 1 + abirty[31]/100: 1000 with
            // abirty[31] 20 becomes 1600. The charge comes from the projectile for thrown weapons
            // and from the player otherwise.
            if (GlobalParam.WeaponItemID!= -1)
            {
                if (ItemData.ItemDatas[GlobalParam.WeaponItemID, 8] == 1)
                {
                    if (chageAttackFlg)
                    {
                        tmpDamage = tmpDamage + (long)(tmpDamage * 0.5f * (1+GlobalParam.abirty[31] / 100.0f));
                    }
                }
                else if (setting.playerScript.chageAttackFlg)
                {
                    tmpDamage = tmpDamage + (long)(tmpDamage * 0.5f * (1 + GlobalParam.abirty[31] / 100.0f));
                }
            }
			// ATKUP is a fraction added to the damage, so 0.1 adds ten percent.
			tmpDamage = tmpDamage + (long)(tmpDamage * GlobalParam.ATKUP);

            // Enemies whose column 0 is -1 take abirty[14] percent more.
            if (EnemyData.EnemyDatas[enemyID, 0] == -1)
            {
                tmpDamage = tmpDamage + (long)(tmpDamage * GlobalParam.abirty[14] / 100.0f);
            }

            //アイテムIDが -1は武器を装備してない状態		クリティカル
            if(Random.Range(0, 10000) < GlobalParam.abirty[6]+100) {
				critFlg = true;
				setting.soundController.SoundPlay (71);
                tmpDamage = tmpDamage + (long)(tmpDamage * GlobalParam.abirty[32] / 100.0f);
                tmpDamage = tmpDamage + (tmpDamage * 2);
            }

            // Parried melee hits add 50 percent and then abirty[15] percent.
            if (paryFlg) {
                setting.soundController.SoundPlay(71);
                tmpDamage = tmpDamage + (long)(tmpDamage * 0.5f);
                tmpDamage = tmpDamage + (long)(tmpDamage * GlobalParam.abirty[15] / 100.0f);
            }

            // Jump attacks add abirty[3] percent last.
            if (jumpFlg) tmpDamage = tmpDamage + (long)(tmpDamage * GlobalParam.abirty[3] / 100.0f);

            // Abilities can freeze (abirty[12]) or burn (abirty[13]), out of 300 in the battle
            // zone and 100 elsewhere; burn is rolled only when the freeze roll fails.
            if (battleZoneEnemyFlg)
            {
                if (Random.Range(0, 300) < GlobalParam.abirty[12]) StartFreeze();
                else if (Random.Range(0, 300) < GlobalParam.abirty[13]) StartFream();
            }
            else
            {
                if (Random.Range(0, 100) < GlobalParam.abirty[12]) StartFreeze();
                else if (Random.Range(0, 100) < GlobalParam.abirty[13]) StartFream();
            }
        }

        // At least 1 damage per hit.
        if (tmpDamage < 1) tmpDamage = 1;

        HP -= tmpDamage;

        // A killing hit shows no hurt line, and parried hits show none either, since the parry
        // already showed its own.
        if (HP <= 0) DoDead();
        //体力が0以下になったら普通にやられてるだけなので演出は出ない
        else
        {
            //パリーは演出だけ，ダメージ判定は上ですでにしてる
            if (!paryFlg)
            {
                if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 2, false, name, true);
                else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 2, false, name);
            }
        }

        // After a kill DoDead has set HP to 0, so the bar ends at zero.
        hpBarSlider.value = HP;

        // Effects spawn at a height offset from enemy column 11, in hundredths.
        Vector2 pos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + (EnemyData.EnemyDatas[enemyID, 11] / 100.0f));

        // Shots and skills use hit effect pool 6, melee uses pool 2.
        if (shotFlg || SkillAttackFlg) {
			GameObject instan1 = setting.Pool.InstangeObj6(pos, gameObject.transform.rotation);
        } else {
			GameObject instan2 = setting.Pool.InstangeObj2(pos, gameObject.transform.rotation);
		}

        // The damage number comes from pool 1 and floats up at 1.5.
        GameObject damageText = setting.Pool.InstangeObj1(pos, gameObject.transform.rotation);
        damageText.GetComponent<Text>().text = GlobalParam.GEtNum(tmpDamage);
        damageText.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1.5f);
        float scale = 1;
        // Crits win over parries; both use the larger 0.0055 scale with colours 1 and 2, while
        // ordinary hits use 0.0035 and colour 0.
        if (critFlg) {
            damageText.transform.localScale = new Vector3(0.0055f * scale, 0.0055f * scale, 0.0055f * scale);
            damageText.GetComponent<Text>().color = setting.battleViwe.damageTextColor[1];
        } else if (paryFlg) {
            damageText.transform.localScale = new Vector3(0.0055f * scale, 0.0055f * scale, 0.0055f * scale);
            damageText.GetComponent<Text>().color = setting.battleViwe.damageTextColor[2];
        } else {
            damageText.transform.localScale = new Vector3(0.0035f * scale, 0.0035f * scale, 0.0035f * scale);
            damageText.GetComponent<Text>().color = setting.battleViwe.damageTextColor[0];
        }

        damageText.transform.parent = setting.damageCanvas.transform;

        // Move rows with condition 6 change only when hit, and this call drives that change.
        if (EnemyData.MoveData[moveType, 1] == 6) GetNewMoveType();
    }

    /// <summary>
    /// Burn tick ignoring defence: 5 percent of maxHP, or 2 percent for battle-zone bosses. maxHP
    /// 2000 gives 100 a tick, about 400 over a full burn.
    /// </summary>
    void FlameDamage()
    {
        setting.soundController.SoundPlay(73);

        long tmpDamage = (long)(maxHP * 0.05f);

        if (GlobalParam.battleZoneFlg && bossFlg)
        {
            tmpDamage = (long)(maxHP * 0.02f);
        }

        HP -= tmpDamage;

        if (HP <= 0) DoDead();

        hpBarSlider.value = HP;

        Vector2 pos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
        GameObject instan2 = setting.Pool.InstangeObj2(pos, gameObject.transform.rotation);
        GameObject damageText = setting.Pool.InstangeObj1(pos, gameObject.transform.rotation);
        damageText.GetComponent<Text>().text = GlobalParam.GEtNum(tmpDamage);
        damageText.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.5f);
        // Parented to the enemy first, then moved to the canvas; the text is drawn at 0.65 of
        // normal size and pushed up and right by the extra force.
        damageText.transform.parent = _transForm;
        float scale = 0.65f;
        {
            damageText.transform.localScale = new Vector3(0.0035f * scale, 0.0035f * scale, 0.0035f * scale);
            damageText.GetComponent<Text>().color = setting.battleViwe.damageTextColor[0];
        }

        damageText.GetComponent<Rigidbody2D>().AddForce(new Vector2(50, 100));

        damageText.transform.parent = setting.damageCanvas.transform;

    }


    /// <summary>
    /// Public, so other objects can kill the enemy; the deadFlg guard makes repeated calls
    /// harmless.
    /// </summary>
    public void DoDead()
    {
        if (!deadFlg)
        {
            // Cancels pending attack steps and hides the weapon and hitbox so nothing fires from
            // the corpse.
            superArmerFlg = false;
            attackFlg = false;
            CancelInvoke("DoLongAttack");
            CancelInvoke("DoJyuoutyuuAttack");
            CancelInvoke("OffAttackFlg");
            CancelInvoke("OffLongAttackFlg");
            CancelInvoke("DoNearAttack");
            CancelInvoke("StartColorChange");

            if (weapon != null) weapon.SetActive(false);

            if (attackCollider != null) attackCollider.SetActive(false);

            //ダブり防御
            HP = 0;

            // Set before the rewards so damage arriving during them cannot start a second death.
            deadFlg = true;

            // The bar is hidden, returned to pool 3 and dropped.
            if (hpBar != null) hpBar.gameObject.SetActive(false);

            setting.Pool.ObjDestroy3(hpBar.gameObject);
            hpBar = null;

            animator.speed = 1;

            // Counts kills globally.
            GlobalParam.koCount++;

            if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 1, false, name, true);
            else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 1, false, name);

            // Soul count is enemy column 1 / 100 * 4, truncated: 150 gives 6 souls and anything
            // below 25 gives none. Each soul's value comes from GetState.GetSoul.
            int soulNub = (int)((EnemyData.EnemyDatas[enemyID, 1] / 100.0f) * 4);

            for (int i = 0; i < soulNub; i++)
            {
                GameObject soul = setting.Pool.InstangeObj4(GetComponent<SpriteRenderer>().bounds.center, transform.rotation);
                soul.GetComponent<SoulScript>().soulNum = GetState.GetSoul(soulNub, enemyID);
                soul.GetComponent<SoulScript>().DoStart();
                soul.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-1.5f, 1.5f), Random.Range(1.0f, 2.5f));
            }

            // Materials drop only outside the battle zone, from bosses every time and from other
            // enemies when GetState.CheckMaterialDrop allows.
            if (!GlobalParam.battleZoneFlg)
            {
                if (GetState.CheckMaterialDrop() || bossFlg)
                {
                    GameObject instan1 = Instantiate(setting.dropMaterial, GetComponent<SpriteRenderer>().bounds.center, setting.dropMaterial.transform.rotation);
                    instan1.GetComponent<DropMaterial>().setting = setting;
                    instan1.GetComponent<DropMaterial>().InstanceDropITem(0);
                }
            }

            //敵じゃないオブジェクトに当たるタグにしてからプレイヤーはEnemyにだけ当たり判定を持たせることで
            //エネミーとの当たり判定を回避するように
            gameObject.tag = "Untagged";

            // Sets deadMooveEnableFlg 0.1 seconds after death.
            Invoke("OnDeadMooveEnableFlg", 0.1f);

            //エクソシストバトルの時のエネミーの死亡処理
            if (bossFlg && GlobalParam.battleZoneFlg)
            {
                // The last exhibition boss to fall, bringing the count back to zero, ends the
                // battle; other battle-zone bosses end it at once. Battle-zone bosses stay in the
                // scene, while every other enemy is destroyed 5 seconds after death.
                if (GlobalParam.exivisonBattleFlg)
                {
                    GlobalParam.exivisonBossNum--;
                    if (GlobalParam.exivisonBossNum == 0)
                    {
                        GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
                        setting.playerScript.animator.SetInteger("AnimState", 0);
                        setting.playerScript.animator.Play("Vampire_Idle");
                    }
                }
                else
                {
                    GlobalParam.nextStep = GlobalParam.STEP.GAMECLEAR;
                    setting.playerScript.animator.SetInteger("AnimState", 0);
                    setting.playerScript.animator.Play("Vampire_Idle");
                }
            }
            else Destroy(gameObject, 5f);


            // Death pop: launched enemies get (100, 175), others (50, 125), with normal gravity.
            if (ButtobasiFlg)
            {
                body2d.AddForce(new Vector2(100f, 175f));
                body2d.gravityScale = 1f;
            }
            else
            {
                body2d.AddForce(new Vector2(50, 125f));
                body2d.gravityScale = 1f;
            }

            // Kills heal the player abirty[33] percent of max HP, capped at the maximum; max 500
            // with 4 heals 20.
            if (GlobalParam.abirty[33] > 0)
            {
                long tmpHeal = (long)((float)GlobalParam.playerMaxHP * GlobalParam.abirty[33] / 100.0f);
                GlobalParam.playerHP = GlobalParam.playerHP + tmpHeal;

                if (GlobalParam.playerHP > GlobalParam.playerMaxHP) GlobalParam.playerHP = GlobalParam.playerMaxHP;

                setting.playerScript.ShowHealEff(tmpHeal, false);
            }
        }
    }

    /// <summary>
    /// Invoked 0.1 seconds after death.
    /// </summary>
    void OnDeadMooveEnableFlg() {
		deadMooveEnableFlg = true;
	}

	/// <summary>
	/// Solid contact with the player.
	/// </summary>
	void OnCollisionEnter2D(Collision2D col)
	{
        if(col.gameObject.tag == "Player")
        {
            if (!deadFlg && !paryFlg)
            {
                // Damage is scheduled only when the player is neither invulnerable nor charging,
                // so charge attacks pass through enemy bodies.
                if (!setting.playerScript.NoDamageFlg && !setting.playerScript.chageAttackFlg && setting.actionControoler.chageTime <= 0f)
                {
                    Invoke("CheckPlayerHit", 0.01f);
                }
            }
        }
        else if (col.gameObject.tag == "Box")
        {
            // Boxes halt the enemy's movement.
            stopFlg = true;
        }
	}

    /// <summary>
    /// Kinematic enemies keep damaging a player who stays in contact; each frame queues a check and
    /// CheckPlayerHit cancels the extra ones.
    /// </summary>
    void OnCollisionStay2D(Collision2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (kinematicFlg && !deadFlg && !paryFlg && !setting.playerScript.NoDamageFlg && !setting.playerScript.chageAttackFlg && setting.actionControoler.chageTime <= 0f)
            {
                Invoke("CheckPlayerHit", 0.03f);
            }    
        }
    }

    /// <summary>
    /// Leaving a box resumes movement unless FoolDown dropped the enemy.
    /// </summary>
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.tag == "Box")
        {
            if (!foolDownFlg) stopFlg = false;
        }
    }

    /// <summary>
    /// Ends the stagger once grounded; while airborne it polls every 0.1 seconds. SetKinematick
    /// runs on every poll.
    /// </summary>
    void OffHitDamage()
    {
        if (isGroundCheker != null)
        {
            if (isGroundCheker.IsGround())
            {
                hitDamageFlg = false;
            }
            else
            {
                Invoke("OffHitDamage", 0.1f);
            }
        }
        else
        {
            hitDamageFlg = false;
        }
        
        SetKinematick();
    }

    /// <summary>
    /// Only kinematic, living enemies return to kinematic, with vertical speed cleared so they do
    /// not drift.
    /// </summary>
    void SetKinematick()
    {
        if (kinematicFlg && !deadFlg)
        {
            body2d.bodyType = RigidbodyType2D.Kinematic;
            body2d.velocity = new Vector2(body2d.velocity.x, 0);
        }
            
    }

    /// <summary>
    /// Fired when a ranged wind-up ends.
    /// </summary>
    void DoLongAttack()
    {
        if (!deadFlg)
        {
            // The hitbox object is activated with its renderer and collider off, so it only
            // signals an attack to the parry and contact checks, and is shut off 0.15 seconds
            // later.
            if (attackCollider.GetComponent<SpriteRenderer>() != null)
            {
                attackCollider.GetComponent<SpriteRenderer>().enabled = false;
                attackCollider.GetComponent<Collider2D>().enabled = false;
            }

            attackCollider.SetActive(true);

            Invoke("OffAttackCollider", 0.15f);

            float hosei = 0;

            GameObject tmpAttackObj = null;
            // Any shotBojNum outside 0 to 2 leaves no prefab.
            switch (shotBojNum)
            {
                case 0:
                    tmpAttackObj = enemyShotObj;
                    break;
                case 1:
                    tmpAttackObj = enemyShotObj2;
                    break;
                case 2:
                    tmpAttackObj = enemyShotObj3;
                    break;
            }

            if (healFlg)
            {
                // Spawns at the sprite centre, raised by enemy column 10 in hundredths times
                // enemyScal, just in front on z.
                Vector3 pos = new Vector3(GetComponent<SpriteRenderer>().bounds.center.x + hosei, GetComponent<SpriteRenderer>().bounds.center.y + ((EnemyData.EnemyDatas[enemyID, 10] / 100.0f) * enemyScal), transform.position.z - 0.01f);
                GameObject instan = Instantiate(setting.healEff, pos, tmpAttackObj.transform.rotation);

                // Heals MoveData column 10 percent of maxHP, capped; maxHP 3000 with 20 restores
                // 600.
                long healHP = (long)((float)maxHP * EnemyData.MoveData[moveType, 10] / 100.0f);

                HP = HP + healHP;
                if (HP > maxHP)
                {
                    HP = maxHP;
                }
                hpBarSlider.value = HP;

                //回復エフェクトを出す
                GameObject recoverHPText = Instantiate(setting.battleViwe.recoverHPText, _transForm.position, _transForm.rotation);
                // The heal number floats up for 2 seconds.
                recoverHPText.GetComponent<Text>().text = healHP.ToString();
                recoverHPText.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 0.5f);
                recoverHPText.transform.parent = setting.damageCanvas.transform;
                Destroy(recoverHPText, 2.0f);
            }
            else
            {
                Vector3 pos = new Vector3(GetComponent<SpriteRenderer>().bounds.center.x + hosei, GetComponent<SpriteRenderer>().bounds.center.y + ((EnemyData.EnemyDatas[enemyID, 10] / 100.0f) * enemyScal), transform.position.z - 0.01f);
                // The shot gets the enemy's atk, its ID and a speed of MoveData column 10 / 100;
                // motion type 10 makes it homing.
                GameObject instan = Instantiate(tmpAttackObj, pos, tmpAttackObj.transform.rotation);
                instan.GetComponent<EnemyShot>().setting = setting;
                instan.GetComponent<EnemyShot>().EnemyID = enemyID;
                instan.GetComponent<EnemyShot>().atk = atk;
                instan.GetComponent<EnemyShot>().moveSpeed = EnemyData.MoveData[moveType, 10] / 100.0f;
                if (EnemyData.MoveData[moveType, 0] == 10) instan.GetComponent<EnemyShot>().hormingFlg = true;

                // Tutorial text 14 appears until its PlayerPrefs flag is set.
                if (PlayerPrefs.GetInt("TrainingTyutorealFlg14") == 0) setting.tyutorealControoler.CallShowText(14);
            }

            // Moves the weapon to its strike pose in front of other sprites and plays the end of
            // the attack.
            if (shotWeaponShowFlg)
            {
                weapon.transform.localPosition = weaponPos[2];
                weapon.transform.localRotation = Quaternion.Euler(weaponRotate[2]);
                weaponSrite.sortingOrder = 10;
                animator.Play("AttackEnd");
            }
        }
    }

    /// <summary>
    /// Ends a melee or sustained attack; AttackEnd is skipped when parried or launched so those
    /// animations stay.
    /// </summary>
    void OffAttackFlg()
    {
        attackFlg = false;

        if (!paryFlg && !ButtobasiFlg)
        {
            animator.Play("AttackEnd");
        }
    }

    /// <summary>
    /// Ends a ranged attack without touching the animation.
    /// </summary>
    void OffLongAttackFlg()
    {
        attackFlg = false;
    }

	/// <summary>
	/// Decides what body contact means. A player in a skill move or using a skill damages an
	/// unbuffed enemy instead; otherwise, without a charge or with a buffed attack, the enemy
	/// damages the player.
	/// </summary>
	void HitAttack()
    {
        // Skill movement applies only to enemies that can be knocked back.
        if (setting.playerScript.skillMoveFlg && HitBackKeisuu > 0 && attackBairitu == 0)
        {
            HitDamage(0, 1, 1, false, false, -1, -1, false);
        }
        else if (setting.playerScript.skillDoFlg && attackBairitu == 0)
        {
            // Player skills hit with damageKeisuu 0.5.
            HitDamage(0.5f, 1, 1, false, false, -1, -1, false);
        }
        else if ((setting.actionControoler.chageTime <= 0 && !setting.playerScript.chageAttackFlg) || attackBairitu > 0)
        {
            // This local shadows the field; the field is set through this.attackFlg further down.
            bool attackFlg = false;
            if (kinematicFlg) attackFlg = true;
            else if (attackCollider.activeSelf) attackFlg = true;

            if (attackFlg)
            {
                bool hitYokoFlg = false;
                // Large pushes of -150 or less, and buffed attacks, count as side hits for the
                // player.
                if (AttackBackKeisuuX <= -150 || attackBairitu > 0) hitYokoFlg = true;

                setting.soundController.SoundPlay(15);
                // Push is X/125 and Y/100, scaled by 1 + attackBairitu: X -150, Y 200 with no
                // bonus gives (-1.2, 2).
                setting.playerScript.body2d.velocity = new Vector2(AttackBackKeisuuX*(1+attackBairitu) / 125f, AttackBackKeisuuY*(1+attackBairitu) / 100f);

                this.attackFlg = false;

                // Damage atk times 1 + attackBairitu, truncated; a bonus of 1 doubles it.
                long tmpDamage = (long)(atk * (1 + attackBairitu));
                setting.playerScript.HitDamage(tmpDamage, hitYokoFlg);

                paryCount = 0;

                // The enemy recoils slightly to the right and DoMove holds off for 0.5 seconds.
                body2d.velocity = new Vector2(0.25f, 0);
                playerHitFlg = true;

                Invoke("OffStopFlg", 0.5f);
            }
        }
    }
    /// <summary>
    /// Ends the recoil pause.
    /// </summary>
    void OffStopFlg()
    {
        playerHitFlg = false;
    }

    /// <summary>
    /// Public, and affects dynamic bodies only; horizontal motion stops and the collider becomes a
    /// trigger so the enemy falls through the ground.
    /// </summary>
    public void FoolDown()
    {
        if (body2d.bodyType == RigidbodyType2D.Dynamic)
        {
            foolDownFlg = true;
            addSpeeed = 0;
            body2d.velocity = new Vector2(0, body2d.velocity.y);
            gameObject.GetComponent<Collider2D>().isTrigger = true;
        }
    }

    /// <summary>
    /// Applies the current row's motion each frame after letting CheckoMove switch rows; a parry or
    /// recoil skips the velocity update.
    /// </summary>
    void DoMove()
    {
        if (!stopFlg)
        {
            CheckoMove();
            if (paryFlg) return;
            if (playerHitFlg) return;

            // MoveData column 0 selects the motion; values without a case leave velocity
            // unchanged.
            switch (EnemyData.MoveData[moveType, 0])
            {

                case 0:
                    body2d.velocity = new Vector2(0, body2d.velocity.y);
                    break;

                // Cases 1 to 4 accelerate: the factor goes 0.05, 0.1125, about 0.19, 0.29, 0.41,
                // 0.56, 0.75 and 0.99, so the 0.9 cap is reached on the eighth frame.
                case 1:
                    addSpeeed = addSpeeed + (addSpeeed * 0.25f + 0.05f);
                    body2d.velocity = new Vector2(Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
                    break;

                case 2:
                    addSpeeed = addSpeeed + (addSpeeed * 0.25f + 0.05f);
                    body2d.velocity = new Vector2(Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
                    break;

                case 3:
                    addSpeeed = addSpeeed + (addSpeeed * 0.25f + 0.05f);
                    body2d.velocity = new Vector2(Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
                    break;

                case 4:
                    addSpeeed = addSpeeed + (addSpeeed * 0.25f + 0.05f);
                    body2d.velocity = new Vector2(Mathf.Min(addSpeeed, 0.9f) * speed, body2d.velocity.y);
                    break;

                // Follows a point MoveData column 9 hundredths ahead of the player at the same
                // height, at the fixed speed 2 until past that point, then at the player's current
                // speed.
                case 5:
                    if (setting.playerObj.position.x + EnemyData.MoveData[moveType, 9] / 100.0f < _transForm.position.x)
                    {
                        speed = setting.playerScript.nowSpeed;
                    }

                    Vector3 target1 = new Vector3(setting.playerObj.position.x + EnemyData.MoveData[moveType, 9] / 100.0f, _transForm.position.y, _transForm.position.z);
                    Vector2 velocity1 = (target1 - transform.position).normalized;
                    body2d.velocity = new Vector2(velocity1.x * speed, velocity1.y * speed);
                    break;

                // Runs at the player's speed.
                case 6:
                    speed = setting.playerScript.nowSpeed;
                    body2d.velocity = new Vector2(speed, body2d.velocity.y);
                    break;

                // Forward at speed while bobbing with amplitude column 10 / 100; 50 swings
                // vertical speed between -0.5 and 0.5.
                case 7:
                    dakouMoveAddTime += Time.deltaTime * 2;
                    float tmp7 = Mathf.Cos(dakouMoveAddTime) * (EnemyData.MoveData[moveType, 10] / 100.0f);
                    body2d.velocity = new Vector2(speed, tmp7);
                    break;

                // Chases the player in both axes until the player is more than 0.6 units to the
                // right, then switches to MoveData row 0.
                case 8:
                    if(setting.playerObj.position.x > _transForm.position.x + 0.6f)
                    {
                        moveType = 0;
                        DoChangeMoveType();
                    }
                    else
                    {
                        Vector3 target = new Vector3(setting.playerObj.position.x + 0.1f, setting.playerObj.position.y, setting.playerObj.position.z);
                        Vector2 velocity = (target - transform.position).normalized;
                        body2d.velocity = new Vector2(velocity.x * speed, velocity.y * speed);
                    }
                    
                    break;

                // Circles, with horizontal speed times sin and vertical cos, both scaled by column
                // 10.
                case 15:
                    dakouMoveAddTime += Time.deltaTime * 2;
                    float tmp8 = Mathf.Cos(dakouMoveAddTime) * (EnemyData.MoveData[moveType, 10] / 100.0f);
					float tmp9 = Mathf.Sin(dakouMoveAddTime) * (EnemyData.MoveData[moveType, 10] / 100.0f);

					body2d.velocity = new Vector2(speed * tmp9, tmp8);
                    break;

                // Sways horizontally only.
                case 16:
                    dakouMoveAddTime += Time.deltaTime * 2;
                    float tmp16 = Mathf.Sin(dakouMoveAddTime) * (EnemyData.MoveData[moveType, 10] / 100.0f);

                    body2d.velocity = new Vector2(tmp16, 0);
                    break;

                // Drifts left at column 9 / 100 while steering vertically toward the player,
                // scaled by column 10 / 100.
                case 18:
                    Vector3 target18 = new Vector3(setting.playerObj.position.x + 0.1f, setting.playerObj.position.y, setting.playerObj.position.z);
                    Vector2 velocity18 = (target18 - transform.position).normalized;
                    body2d.velocity = new Vector2(-1*EnemyData.MoveData[moveType, 9] / 100.0f, velocity18.y * EnemyData.MoveData[moveType, 10] / 100.0f);
                    break;
            }
        }
    }

    /// <summary>
    /// Checks MoveData column 1, the condition that ends the current row, and picks a new row
    /// through GetNewMoveType when it holds.
    /// </summary>
    void CheckoMove()
    {
        switch (EnemyData.MoveData[moveType, 1])
        {
            case 0:
                break;

            // The player is less than column 2 hundredths of a unit ahead of the enemy, or
            // anywhere behind it.
            case 1:

                if (_transForm.position.x - setting.playerObj.position.x < EnemyData.MoveData[moveType, 2] / 100.0f)
                {
                    GetNewMoveType();
                }

                break;

            // Column 2 gives the duration in hundredths of a second; the timer restarts after the
            // change.
            case 2:
                moveTypeChangeTime += Time.deltaTime;

                if (moveTypeChangeTime > EnemyData.MoveData[moveType, 2] / 100.0f)
                {
                    GetNewMoveType();

                    moveTypeChangeTime = 0;
                }
                break;
            // Either player attack collider is active.
            case 3:

                if (setting.playerScript.attackCollider[0].isActiveAndEnabled || setting.playerScript.attackCollider[1].isActiveAndEnabled)
                {
                    GetNewMoveType();
                }
                break;

            // The player is using a skill.
            case 4:

                if (setting.playerScript.skillDoFlg)
                {
                    GetNewMoveType();
                }
                break;

            // The player is airborne.
            case 5:
                if (!setting.playerScript.isGroundCheker.IsGround())
                {
                    GetNewMoveType();
                }
                break;

            // Changes happen only when hit, in HitDamage.
            case 6:
                break;

            // Unlisted conditions change the row every frame.
            default:
                GetNewMoveType();
                break;
        }
    }

    /// <summary>
    /// Weighted pick from up to three candidates stored as row and weight in columns 3/4, 5/6 and
    /// 7/8; a row of -1 is skipped.
    /// </summary>
    void GetNewMoveType()
    {
        int AddBairitu = 0;

        // A roll of 0 to 99 is compared with the running weight total: weights 30, 50 and 20 with
        // a roll of 45 pick the second row. If the weights total under 100 and the roll lands
        // above them, the row does not change.
        int randomNub = Random.Range(0, 100);
        for (int i = 0; i < 3; i++)
        {
            if (EnemyData.MoveData[moveType, i * 2 + 3] != -1)
            {
                AddBairitu = AddBairitu + EnemyData.MoveData[moveType, i * 2 + 4];

                if (randomNub < AddBairitu)
                {
                    moveType = EnemyData.MoveData[moveType, i * 2 + 3];
                    DoChangeMoveType();
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Resets speed, facing, animation speed, super armor and healing first so nothing carries over
    /// from the previous row, then sets up the new motion.
    /// </summary>
    void DoChangeMoveType()
    {
        speed = defaltSpeed;

        GetComponent<SpriteRenderer>().flipX = defaltFlepFlg;

        animator.speed = 1;

        superArmerFlg = false;
        healFlg = false;

        // MoveData column 11 equal to 1 gives the row super armor.
        if (EnemyData.MoveData[moveType, 11] == 1) superArmerFlg = true;

        switch (EnemyData.MoveData[moveType, 0])
        {
            case 0:
                animator.SetInteger("AnimState", 0);
                animator.Play("Idol");

                body2d.velocity = new Vector2(0, 0);
                break;

            // Walk: speed and animation speed scale by column 9 percent, so 150 is 1.5 times.
            case 1:
                animator.SetInteger("AnimState", 1);
                animator.Play("Walk");

                speed = defaltSpeed * (EnemyData.MoveData[moveType, 9] / 100.0f);

                animator.speed = EnemyData.MoveData[moveType, 9] / 100.0f;
                break;

            // Reverse walk; a nonzero column 10 also flips the sprite to face the new way.
            case 2:
                animator.SetInteger("AnimState", 1);
                animator.Play("Walk");

                if (EnemyData.MoveData[moveType, 10] != 0)
                {
                    GetComponent<SpriteRenderer>().flipX = !defaltFlepFlg;
                }

                speed = defaltSpeed * (EnemyData.MoveData[moveType, 9] / 100.0f);

                speed = speed * -1;

                animator.speed = EnemyData.MoveData[moveType, 9] / 100.0f;
                break;

            // Jump forward: horizontal speed at column 10 percent of base, vertical speed column 9
            // / 100. Case 4 jumps backward.
            case 3:
                animator.Play("Jump");

                speed = defaltSpeed * (EnemyData.MoveData[moveType, 10] / 100.0f);
                body2d.velocity = new Vector2(speed, EnemyData.MoveData[moveType, 9] / 100.0f);
                break;

            case 4:
                animator.Play("Jump");

                speed = defaltSpeed * (EnemyData.MoveData[moveType, 10] / 100.0f);

                speed = speed * -1;
                body2d.velocity = new Vector2(speed, EnemyData.MoveData[moveType, 9] / 100.0f);
                break;

            // Fixed chase speed used by DoMove case 5.
            case 5:
                speed = 2.0f;
                break;

            // Player-speed run with a vertical kick of column 9 / 100.
            case 6:
                speed = setting.playerScript.nowSpeed;
                body2d.velocity = new Vector2(body2d.velocity.x, EnemyData.MoveData[moveType, 9] / 100.0f);
                break;

            // Cases 7 and 8 scale speed by column 9 percent; case 8 reverses direction.
            case 7:
                speed = defaltSpeed * (EnemyData.MoveData[moveType, 9] / 100.0f);
                break;

            case 8:
                speed = defaltSpeed * (EnemyData.MoveData[moveType, 9] / 100.0f)*-1;
                break;

            // Ranged attack, begun only when the player is level with or left of the enemy;
            // otherwise nothing is set up.
            case 9:

                if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x)
                {
                    shotBojNum = 0;

                    attackBairitu = 0;
                    animator.SetInteger("AnimState", 0);
                    animator.Play("LongAttack");

                    if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                    else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                    attackFlg = true;

                    CancelInvoke("OffLongAttackFlg");
                    // The wind-up lasts column 9 hundredths of a second, and the shot and flag
                    // reset both happen then, with the flash 0.1 seconds earlier: 80 means a flash
                    // at 0.7 seconds and a shot at 0.8.
                    Invoke("OffLongAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);

                    Invoke("DoLongAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                    CancelInvoke("StartColorChange");
                    Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.1f);
                }
                break;

            // Same setup as case 9; DoLongAttack makes shots from motion 10 homing.
            case 10:

                if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x)
                {
                    shotBojNum = 0;

                    attackBairitu = 0;
                    animator.SetInteger("AnimState", 0);
                    animator.Play("LongAttack");

                    if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                    else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                    attackFlg = true;

                    CancelInvoke("OffLongAttackFlg");
                    Invoke("OffLongAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);

                    Invoke("DoLongAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                    CancelInvoke("StartColorChange");
                    Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.1f);
                }
                break;

            // Melee lunge: the weapon shows in pose 1, the hit lands at column 9 / 100 seconds
            // with a flash 0.15 seconds before, and the enemy lunges at column 10 percent of base
            // speed.
            case 11:
                animator.SetInteger("AnimState", 0);

                attackBairitu = 0;
                if (attackAnimationFlg)
                {
                    animator.Play("Attack");
                }
                else
                {
                    animator.Play("AttackStart");
                }
                

                if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                if (weapon != null)
                {
                    weapon.SetActive(true);
                    weapon.transform.localPosition = weaponPos[1];
                    weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
                    if (!spiarFlg)weaponSrite.sortingOrder = 8;
                }

                attackFlg = true;

                CancelInvoke("OffAttackFlg");
                Invoke("OffAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);

                Invoke("DoNearAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                speed = defaltSpeed * (EnemyData.MoveData[moveType, 10] / 100.0f);

                body2d.velocity = new Vector2(speed, body2d.velocity.y);

                CancelInvoke("StartColorChange");
                Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.15f);

                // Tutorial 11 appears only once tutorial 8 is done and 11 is not.
                if (PlayerPrefs.GetInt("TrainingTyutorealFlg11") == 0 && PlayerPrefs.GetInt("TrainingTyutorealFlg8") != 0) setting.tyutorealControoler.CallShowText(11);
                break;

            // Backward jump with the sprite flipped.
            case 12:
                animator.Play("Jump");

                speed = defaltSpeed * (EnemyData.MoveData[moveType, 10] / 100.0f);

                speed = speed * -1;
                
                body2d.velocity = new Vector2(speed, EnemyData.MoveData[moveType, 9] / 100.0f);

                GetComponent<SpriteRenderer>().flipX = !defaltFlepFlg;

                break;

            // Sustained attack: the hitbox switches on at column 9 / 100 seconds and off, along
            // with the attack flag, at column 10 / 100, so 50 and 120 keep it active from 0.5 to
            // 1.2 seconds.
            case 13:
                animator.SetInteger("AnimState", 0);

                attackBairitu = 0;
                if (attackAnimationFlg)
                {
                    animator.Play("Attack");
                }
                else
                {
                    animator.Play("AttackStart");
                }
                

                if (weapon != null)
                {
                    weapon.SetActive(true);
                    weapon.transform.localPosition = weaponPos[1];
                    weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
                    weaponSrite.sortingOrder = 8;
                }

                attackFlg = true;

                CancelInvoke("StartColorChange");
                Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.1f);

                CancelInvoke("OffAttackFlg");
                Invoke("OffAttackFlg", EnemyData.MoveData[moveType, 10] / 100.0f);

                CancelInvoke("EndJyoutyuuCollider");
                Invoke("EndJyoutyuuCollider", EnemyData.MoveData[moveType, 10] / 100.0f);

                Invoke("DoJyuoutyuuAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                break;

            // Ranged like case 9, but ended by OffAttackFlg, which also plays AttackEnd, and it
            // can show the weapon; enemy 91 never shows it.
            case 14:

                if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x)
                {
                    shotBojNum = 0;

                    attackBairitu = 0;
                    animator.SetInteger("AnimState", 0);
                    animator.Play("AttackStart");

                    if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                    else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                    attackFlg = true;

                    CancelInvoke("OffAttackFlg");
                    Invoke("OffAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);

                    Invoke("DoLongAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                    CancelInvoke("StartColorChange");
                    Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.1f);

                    if (shotWeaponShowFlg)
                    {
                        if (!dontShowSkillWeaponFlg && enemyID != 91) weapon.SetActive(true);
                        weapon.transform.localPosition = weaponPos[1];
                        weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
                        if (!spiarFlg) weaponSrite.sortingOrder = 8;
                    }
                }
                break;

            // Speeds for the circling and swaying motions.
            case 15:
                speed = defaltSpeed * (EnemyData.MoveData[moveType, 9] / 100.0f);
                break;

            case 16:
                speed = defaltSpeed * (EnemyData.MoveData[moveType, 9] / 100.0f);
                break;

            // Ranged attack with the second shot prefab, using a weapon pose or the LongAttack
            // animation depending on shotWeaponShowFlg.
            case 17:

                if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x)
                {
                    shotBojNum = 1;

                    attackBairitu = 0;

                    if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                    else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                    attackFlg = true;

                    CancelInvoke("OffLongAttackFlg");
                    Invoke("OffLongAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);

                    Invoke("DoLongAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                    CancelInvoke("StartColorChange");
                    Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.1f);

                    if (shotWeaponShowFlg)
                    {
                        if (!dontShowSkillWeaponFlg) weapon.SetActive(true);
                        weapon.transform.localPosition = weaponPos[1];
                        weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
                        if (!spiarFlg) weaponSrite.sortingOrder = 8;
                        animator.SetInteger("AnimState", 0);
                        animator.Play("AttackStart");
                    }
                    else
                    {
                        animator.SetInteger("AnimState", 0);
                        animator.Play("LongAttack");
                    }
                }
                break;
            //コウモリかの直線|移動
            case 18:

                // No setup needed; DoMove case 18 computes the velocity every frame.
                break;

            // Super-armored lunge like case 11; its bonus is written after the reset below.
            case 19:
                animator.SetInteger("AnimState", 0);

                if (attackAnimationFlg)
                {
                    animator.Play("Attack");
                }
                else
                {
                    animator.Play("AttackStart");
                }


                attackBairitu = 0;

                if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                if (weapon != null)
                {
                    weapon.SetActive(true);
                    weapon.transform.localPosition = weaponPos[1];
                    weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
                    if (!spiarFlg) weaponSrite.sortingOrder = 8;
                }

                attackFlg = true;

                CancelInvoke("OffAttackFlg");
                Invoke("OffAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);


                Invoke("DoNearAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                speed = defaltSpeed * (EnemyData.MoveData[moveType, 10] / 100.0f);

                body2d.velocity = new Vector2(speed, body2d.velocity.y);

                CancelInvoke("StartColorChange");
                Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.15f);

                if (PlayerPrefs.GetInt("TrainingTyutorealFlg20") == 0) setting.tyutorealControoler.CallShowText(20);

                superArmerFlg = true;
                // Bonus from column 11 in hundredths: 50 makes damage and push 1.5 times and rules
                // out a parry.
                attackBairitu = EnemyData.MoveData[moveType, 11] / 100.0f;

                break;

            // Ranged attack with the third shot prefab.
            case 20:

                if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x)
                {
                    shotBojNum = 2;

                    attackBairitu = 0;

                    if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                    else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                    attackFlg = true;

                    CancelInvoke("OffLongAttackFlg");
                    Invoke("OffLongAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);

                    Invoke("DoLongAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                    // Clears the hitbox, weapon and mark at once and drops any pending clear, so
                    // an earlier timer cannot hide the new weapon pose.
                    OffAttackCollider();
                    CancelInvoke("OffAttackCollider");

                    CancelInvoke("StartColorChange");
                    Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.1f);

                    if (shotWeaponShowFlg)
                    {
                        if (!dontShowSkillWeaponFlg) weapon.SetActive(true);
                        weapon.transform.localPosition = weaponPos[1];
                        weapon.transform.localRotation = Quaternion.Euler(weaponRotate[1]);
                        if(!spiarFlg) weaponSrite.sortingOrder = 8;
                        animator.SetInteger("AnimState", 0);
                        animator.Play("AttackStart");
                    }
                    else
                    {
                        animator.SetInteger("AnimState", 0);
                        animator.Play("LongAttack");
                    }
                }
                break;

            // Healing cast: the same wind-up as a ranged attack, but DoLongAttack heals because
            // healFlg is set.
            case 21:

                if (setting.playerScript.body2d.transform.position.x <= _transForm.position.x)
                {
                    attackBairitu = 0;

                    animator.SetInteger("AnimState", 0);
                    animator.Play("LongAttack");

                    if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 0, false, name, true);
                    else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 0, false, name);

                    attackFlg = true;

                    CancelInvoke("OffLongAttackFlg");
                    Invoke("OffLongAttackFlg", EnemyData.MoveData[moveType, 9] / 100.0f);

                    Invoke("DoLongAttack", EnemyData.MoveData[moveType, 9] / 100.0f);

                    CancelInvoke("StartColorChange");
                    Invoke("StartColorChange", EnemyData.MoveData[moveType, 9] / 100.0f - 0.1f);

                    healFlg = true;
                }
                break;
        }
    }

    /// <summary>
    /// Telegraphs an attack: a 0.1-second colour flash and a warning mark above the HP anchor, from
    /// pool 8 for buffed attacks and pool 7 otherwise. Only the pool-7 mark is kept for
    /// OffAttackCollider.
    /// </summary>
    void StartColorChange()
    {

        colorChange._ColorB = 1;
        colorChange._ColorR = 1;
        colorChange._ColorG = 1;

        Invoke("OffChangeColor", 0.1f);

        if (attackBairitu > 0)
        {
            Vector3 pos = new Vector3(HPBarPoint.position.x, HPBarPoint.position.y + 0.07f, HPBarPoint.position.z);
            GameObject instan = setting.Pool.InstangeObj8(pos, gameObject.transform.rotation);
            instan.transform.parent = _transForm;
        }
        else
        {
            Vector3 pos = new Vector3(HPBarPoint.position.x, HPBarPoint.position.y + 0.07f, HPBarPoint.position.z);
            attackMark = setting.Pool.InstangeObj7(pos, gameObject.transform.rotation);
            attackMark.transform.parent = _transForm;
        }

    }

    /// <summary>
    /// Shows and enables the melee hitbox for 0.15 seconds and swings the weapon to its strike pose
    /// in front.
    /// </summary>
    void DoNearAttack()
    {
        if (!deadFlg)
        {
            attackCollider.GetComponent<SpriteRenderer>().enabled = true;
            attackCollider.GetComponent<Collider2D>().enabled = true;

            attackCollider.SetActive(true);

            Invoke("OffAttackCollider", 0.15f);

            if (weapon != null)
            {
                weapon.transform.localPosition = weaponPos[2];
                weapon.transform.localRotation = Quaternion.Euler(weaponRotate[2]);
                weaponSrite.sortingOrder = 10;
            }
        }
    }

	/// <summary>
	/// Ends the flash started by StartColorChange.
	/// </summary>
	void OffChangeColor()
	{
		colorChange._ColorB = 0;
		colorChange._ColorR = 0;
		colorChange._ColorG = 0;
	}

    /// <summary>
    /// Starts the sustained hitbox unless the enemy has died during the wind-up.
    /// </summary>
    void DoJyuoutyuuAttack()
    {
        if (!deadFlg)
        {
            attackCollider.SetActive(true);
        }
    }

    /// <summary>
    /// Scheduled from case 13 to end the sustained hitbox.
    /// </summary>
    void EndJyoutyuuCollider()
    {
        attackCollider.SetActive(false);
    }

    /// <summary>
    /// Clears the hitbox, weapon and warning mark together.
    /// </summary>
    void OffAttackCollider()
    {
        attackCollider.SetActive(false);

        if (weapon != null) weapon.SetActive(false);

        if (attackMark != null) setting.Pool.ObjDestroy7(attackMark);
    }

    /// <summary>
    /// Launch-kill, run once: drawn 10 layers higher, scaled to 15 times over 0.3 seconds by the
    /// TweenScale, collider off, then killed with the launch death force.
    /// </summary>
    void DoButtoBasi0()
    {
        if(!ButtobasiFlg)
        {
            setting.soundController.SoundPlay(87);
            ButtobasiFlg = true;

            animator.Play("Buttobasi");

            SpriteRenderer tmpRenderer = GetComponent<SpriteRenderer>();
            tmpRenderer.sortingOrder = tmpRenderer.sortingOrder + 10;
            GetComponent<TweenScale>().duration = 0.3f;
            GetComponent<TweenScale>().to = GetComponent<TweenScale>().to * 15;
            GetComponent<TweenScale>().PlayForward();
            GetComponent<Collider2D>().enabled = false;
            DoDead();
        }
    }

    /// <summary>
    /// Even chance of a launch-kill or a sideways launch.
    /// </summary>
    void DoButtoBasi()
    {
        if (Random.Range(0, 2) == 0) DoButtoBasi0();
        else DoButtoBasi1();
    }

    /// <summary>
    /// Sideways launch at (6, 2) for 1 second, with the stagger set. Kinematic bodies turn dynamic
    /// and their OffHitDamage is pushed out to 3 seconds.
    /// </summary>
    void DoButtoBasi1()
    {
        hitDamageFlg = true;
        CancelInvoke("EndYokoButtobasi");
        Invoke("EndYokoButtobasi", 1.0f);
        body2d.velocity = new Vector2(0, 0);

        if (kinematicFlg)
        {
            CancelInvoke("OffHitDamage");
            CancelInvoke("SetKinematick");
            Invoke("OffHitDamage", 3.0f);

            body2d.bodyType = RigidbodyType2D.Dynamic;
            body2d.velocity = new Vector2(6, 2);
        }
        else
        {
            body2d.velocity = new Vector2(6, 2);
        }

        YokoButtobasiFlg = true;
        animator.Play("Buttobasi");

        // Layer 24 and the Buttobasi tag make enemies it hits take the Buttobasi branch; the
        // trigger collider lets it pass through them.
        gameObject.layer = 24;
        gameObject.tag = "Buttobasi";
        gameObject.GetComponent<Collider2D>().isTrigger = true;
    }

    //プレイヤーが飛ばすやつ
    public void ButtoBasiDead()
    {
        // Heavy gravity plus a strong upward force for a short, high arc.
        body2d.gravityScale = 5;
        body2d.AddForce(new Vector2(5,475f));
    }

    /// <summary>
    /// Random.Range(0, 100) below 10 gives a 10 percent chance.
    /// </summary>
    bool CheckButtobasi()
    {
        //10%で吹っ飛ぶ
        int randomNub = Random.Range(0, 100);
        if (randomNub < 10) return true;
        else return false;
    }

    /// <summary>
    /// A renderer seen by no camera during a sideways launch bounces back.
    /// </summary>
    void OnBecameInvisible()
    {
        if(YokoButtobasiFlg)
        {
            ButtobasuRebarse();
        }
    }

    /// <summary>
    /// End of a sideways launch against a wall or off screen: one base-damage hit against def, at
    /// least 1, then a bounce back left and a return to the Enemy tag with a solid collider.
    /// </summary>
    void ButtobasuRebarse()
    {
        paryFlg = false;

        long tmpDamage = GetState.GetDamage(0f, false, 0, 0, def);

        if (tmpDamage < 1) tmpDamage = 1;

        HP -= tmpDamage;

        if (HP <= 0) DoDead();
        else
        {
            // Survivors go back to the normal enemy layer.
            gameObject.layer = 9;
        }

        hpBarSlider.value = HP;

        Vector2 pos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y + (EnemyData.EnemyDatas[enemyID, 11] / 100.0f));
        GameObject instan2 = setting.Pool.InstangeObj2(pos, gameObject.transform.rotation);
        GameObject damageText = setting.Pool.InstangeObj1(pos, gameObject.transform.rotation);
        damageText.GetComponent<Text>().text = GlobalParam.GEtNum(tmpDamage);
        damageText.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 1.5f);
        float scale = 1;
        damageText.transform.localScale = new Vector3(0.0035f * scale, 0.0035f * scale, 0.0035f * scale);
        {
            damageText.GetComponent<Text>().color = setting.battleViwe.damageTextColor[0];
        }

        damageText.transform.parent = setting.damageCanvas.transform;

        body2d.velocity = new Vector2(-1.2f, 2f);

        gameObject.tag = "Enemy";
        gameObject.GetComponent<Collider2D>().isTrigger = false;
    }

    /// <summary>
    /// Scheduled 1 second after a sideways launch to end it along with the stagger and parry.
    /// </summary>
    void EndYokoButtobasi()
    {
        hitDamageFlg = false;
        YokoButtobasiFlg = false;
        paryFlg = false;
    }

    /// <summary>
    /// Battle-zone enemies take their ranker name by rank and language, with rank 10 and above
    /// using the guest lists and language 0 the non-EN lists; others take a random name from the
    /// men's or women's list chosen by enemy column 18.
    /// </summary>
    private string GetName()
    {
        string tmpName = string.Empty;

        //もしバトルゾーンならば
        if(battleZoneEnemyFlg)
        {
            if(GlobalParam.langage == 0)
            {
                if (tmpBattleRank >= 10)
                {
                    tmpName = EnemyData.GuestRankerName[tmpBattleRank];
                }
                else
                {
                    tmpName = EnemyData.RankerName[tmpBattleRank];
                }
            }
            else
            {
                if (tmpBattleRank >= 10)
                {
                    tmpName = EnemyData.GuestRankerNameEN[tmpBattleRank];
                }
                else
                {
                    tmpName = EnemyData.RankerNameEN[tmpBattleRank];
                }
            }
        }
        else if (EnemyData.EnemyDatas[enemyID, 18] == 1)
        {
            tmpName = UnitNameData.MensNameJp[Random.Range(0, UnitNameData.MensNameJp.GetLength(0))];
        }
        else
        {
            tmpName = UnitNameData.WomansNameJp[Random.Range(0, UnitNameData.WomansNameJp.GetLength(0))];
        }

        return tmpName;
    }

    void BackPositonMove()
    {
        //行こうか当たり判定にならないように無敵にする
        gameObject.layer = 20;
        // Layer 20 for half a second keeps the retreat from counting as contact; ColliderOn
        // restores layer 9.
        Invoke("ColliderOn", 0.5f);
        animator.Play("Jump");
        body2d.velocity = new Vector2(3.5f, 3f);

        // The attack flag holds Update off DoMove during the hop, and the pending attack-end
        // callbacks are cancelled so they cannot clear it early.
        attackFlg = true;
        CancelInvoke("OffAttackFlg");
        CancelInvoke("OffLongAttackFlg");
    }

    /// <summary>
    /// Ends the retreat or fall recovery: back on the enemy layer and free to move.
    /// </summary>
    void ColliderOn()
    {
        gameObject.layer = 9;
        attackFlg = false;
    }

    /// <summary>
    /// Battle-zone special-attack loop ticking every 0.1 seconds of scaled time for as long as the
    /// object lives.
    /// </summary>
    IEnumerator CheckSPAttack()
    {
        while (true)
        {
            // Charge builds only while grounded and not parried, or when kinematic, and while
            // alive.
            if ((isGroundCheker.IsGround() && !paryFlg) || kinematicFlg)
            {
                if (HP > 0)
                {
                    SPAttackTime += 0.1f;

                    // Needs tmpRankerDatas column 2 tenths of a second of charge, so 80 means 8
                    // seconds, and no freeze, attack or player invulnerability.
                    if (!fleezeFlg && !attackFlg && SPAttackTime >= (tmpRankerDatas[tmpBattleRank, 2] / 10.0f) && !setting.playerScript.NoDamageFlg)
                    {
                        //チェック開始
                        bool checkFlg = false;

                        // Column 3 holds the same conditions as CheckoMove, with column 4 as the
                        // distance or time in hundredths.
                        switch (tmpRankerDatas[tmpBattleRank, 3])
                        {
                            case 0:
                                break;

                            case 1:

                                if (_transForm.position.x - setting.playerObj.position.x < tmpRankerDatas[tmpBattleRank, 4] / 100.0f)
                                {
                                    checkFlg = true;
                                }

                                break;

                            case 2:
                                moveTypeChangeTime += 0.1f;

                                if (moveTypeChangeTime > tmpRankerDatas[tmpBattleRank, 4] / 100.0f)
                                {
                                    checkFlg = true;

                                    moveTypeChangeTime = 0;
                                }
                                break;
                            case 3:

                                if (setting.playerScript.attackCollider[0].isActiveAndEnabled || setting.playerScript.attackCollider[1].isActiveAndEnabled)
                                {
                                    checkFlg = true;
                                }
                                break;

                            case 4:

                                if (setting.playerScript.skillDoFlg)
                                {
                                    checkFlg = true;
                                }
                                break;

                            case 5:
                                if (!setting.playerScript.isGroundCheker.IsGround())
                                {
                                    checkFlg = true;
                                }
                                break;

                            case 6:
                                break;

                            default:
                                checkFlg = true;
                                break;
                        }
                        //チェック確定
                        if(checkFlg)
                        {
                            // On success the charge resets, the game slows to 0.07 and an effect
                            // plus a type-4 line mark the special attack.
                            superArmerFlg = true;
                            SPAttackTime = 0;
                            Time.timeScale = 0.07f;

                            if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 4, true, name, true);
                            else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 4, true, name);

                            Vector2 pos = new Vector2(gameObject.transform.position.x, gameObject.transform.position.y);
                            GameObject eff = Instantiate(SPAttackEff, pos, SPAttackEff.transform.rotation);
                            Destroy(eff, 1.0f);

                            StartSPAttack();
                        }
                        
                    }
                }
            }

            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// Places a mark, switches to the ranker's move row from column 5, then adds 1 to the bonus.
    /// </summary>
    void StartSPAttack()
    {
        Vector3 pos = new Vector3(HPBarPoint.position.x, HPBarPoint.position.y + 0.07f, HPBarPoint.position.z);
        GameObject instan = setting.Pool.InstangeObj8(pos, gameObject.transform.rotation);
        instan.transform.parent = _transForm;

        moveType = tmpRankerDatas[tmpBattleRank, 5];

        // Must come before the increment, since the attack cases reset attackBairitu to 0; case 11
        // then ends at 1, doubling damage.
        DoChangeMoveType();

        //バフ付与
        attackBairitu++;

        setting.soundController.SoundPlay(85);
    }

    /// <summary>
    /// Public; the freeze flag stops movement and special attacks, and pending attack steps are
    /// cancelled so the victory pose is not interrupted.
    /// </summary>
    public void StartVictoryAnimation()
    {
        fleezeFlg = true;

        animator.Play("Victory");

        if (GlobalParam.battleZoneFlg && bossFlg) setting.battleViwe.ShowShawtWindow(tmpBattleRank, shawtID, 6, true, name, true);
        else setting.battleViwe.ShowShawtWindow(enemyID, shawtID, 6, true, name);

        CancelInvoke("DoLongAttack");
        CancelInvoke("DoJyuoutyuuAttack");
        CancelInvoke("OffAttackFlg");
        CancelInvoke("OffLongAttackFlg");
        CancelInvoke("DoNearAttack");
        CancelInvoke("StartColorChange");
    }
}
