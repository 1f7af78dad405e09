/*
 * Central registry of scene references and shared tables set in the inspector. Other scripts hold
 * one instance and reach the pool, sound, player and UI controllers through it, as PoolObjDell
 * does with Pool.
 */
using UnityEngine;

public class SettingManerger : MonoBehaviour {
    public Rigidbody2D backObj;
    public GameObject floor;
    public Transform playerObj;
    public PlayerScript playerScript;
    public GameObject[] eff;
    public GameObject damageText, damageCanvas;
    public EnemyDataBuilder enemyDataBuilder;
    public PoolManerger Pool;
    public FloorBuilder floorBuilder;
    public SoundController soundController;
    public Atlas skillAtlas,MaterialAtlas;
    public Transform soulTarget;
    public BattleViwe battleViwe;
    public ActionControoler actionControoler;
    /// <summary>
    /// Index 1 greys out claimed reward buttons in StageClearPlate.
    /// </summary>
    public Color[] ButtonColor;
    public string[] reartyText;
    /// <summary>
    /// Indexed by skill parameter column 14 in SkillControoler to tint skill frames.
    /// </summary>
    public Color[] reartyColor;
    public HomeControoler homeControoler;
    public ArarrtControoler ararrtControoler;
    public GameObject blackFeed;
    public YesNoButtonControoler yesNoButtonControoler;
    public GameObject dropMaterial;
    public GameControoler gameControoler;
    public GameObject paryEff;
    public GameObject backSeet;
    public TyutorealControoler tyutorealControoler;
    public ADController aDController;
    public GameObject healEff,soulUpEff,skillRetyageEff;
    public SkillControoler skillControoler;
    public Sprite[] kyoukaItemSprite;
    public Atlas abirtyAtlas;
}
