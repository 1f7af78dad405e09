/*
 * Registers every battle prefab with Engine under a path string, building each from code: the
 * pooled objects, the players, thrown weapons, skill objects, enemies and their shots, and then
 * the floors, backgrounds and chests. The built flag makes every call after the first return at
 * once. The order inside Register matters. enemyShots is filled before any Enemy call because each
 * enemy copies those three references. BuildFloors runs last because a floor with a bonus
 * character builds an enemy in place. The public fields pools, recoverHPText, dropMaterial and
 * torejyarBox are null until Register has run.
 */
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// The battle's prefabs: the players ("Player/Player&lt;n&gt;"), enemies ("Enemy/Enemy_&lt;id&gt;") and their
/// shots, skill objects ("SkillObj/skill_&lt;n&gt;"), thrown weapons ("Player/ThrowWepon/Weapon_&lt;id&gt;"), the
/// floors FloorBuilder loads ("StageObj/..."), the pooled objects, damage texts, souls and effects.
/// Built once; prefabs live outside the scenes. Sizes are in world units: a floor is FloorWidth wide,
/// its ground top at y = -0.3, where the player (0.3 x 0.6) stands with its centre at 0.
/// </summary>
public static class MainPrefabs
{
	/// <summary>
	/// Used as the ground collider's width and, through MainScene, as FloorBuilder's floorMargin,
	/// so the two values stay equal.
	/// </summary>
	public const float FloorWidth = 6f;
	/// <summary>
	/// A floor's ground object is centred at GroundTop - 0.5 = -0.8 and its collider is 1 high,
	/// which puts the top edge at -0.3.
	/// </summary>
	const float GroundTop = -0.3f;
	/// <summary>
	/// MainScene.Layers builds its collision matrix on these two layers: enemy shots use 12 and
	/// thrown weapons use 13.
	/// </summary>
	public const int ShotLayer = 12, ThrowLayer = 13;

	static bool built;
	public static GameObject[] pools;
	public static GameObject recoverHPText, dropMaterial;
	public static GameObject[] torejyarBox;
	/// <summary>
	/// The three shared enemy shot prefabs. Entries 0 and 2 fly straight, and entry 1 arcs under
	/// gravity.
	/// </summary>
	static GameObject[] enemyShots;

	public static void Register () {
		if(built){
			return;
		}
		built = true;
		BuildPools();
		recoverHPText = B.Prefab("recoverHPText");
		recoverHPText.AddComponent<Text>();
		recoverHPText.AddComponent<Rigidbody2D>().gravityScale = 0f;
		dropMaterial = B.Prefab("DropMaterial");
		dropMaterial.AddComponent<DropMaterial>();

		// One player prefab per row of UnitDatas, registered as Player/Player0, Player/Player1 and
		// so on.
		for(int u = 0; u < PlayerData.UnitDatas.GetLength(0); u++){
			Engine.Register("Player/Player" + u, Player(u));
		}
		for(int id = 0; id < ItemData.ItemDatas.GetLength(0); id++){
			// Only rows whose column 8 equals 1 get a thrown-weapon prefab, and the path uses the
			// row index.
			if(ItemData.ItemDatas[id, 8] == 1){
				Engine.Register("Player/ThrowWepon/Weapon_" + id, ThrowWeapon(id));
			}
		}
		for(int n = 0; n < PlayerData.SkillDatas.GetLength(0); n++){
			// The path takes the value in column 1 of the row, while the prefab itself is built
			// and named from the row index n.
			Engine.Register("SkillObj/skill_" + PlayerData.SkillDatas[n, 1], Skill(n));
		}
		// Built before the enemy loop, which hands these three prefabs to every enemy.
		enemyShots = new GameObject[] { EnemyShot("EnemyShot_0", false), EnemyShot("EnemyShot_1", true), EnemyShot("EnemyShot_2", false) };
		for(int id = 0; id < EnemyData.EnemyDatas.GetLength(0); id++){
			// A null parent makes Enemy build a standalone prefab instead of a child object.
			Engine.Register("Enemy/Enemy_" + id, Enemy(id, null));
		}
		BuildFloors();
	}

	public static GameObject Effect (string name) {
		GameObject obj = B.Prefab(name);
		obj.AddComponent<SpriteRenderer>();
		return obj;
	}

	static BoxCollider2D Box (GameObject obj, float w, float h, bool trigger) {
		BoxCollider2D box = obj.AddComponent<BoxCollider2D>();
		box.size = new Vector2(w, h);
		box.isTrigger = trigger;
		return box;
	}

	/// <summary>
	/// Looked up once by reflection. It needs IsGroundCheker to have a non-public instance field
	/// named filter2d of type ContactFilter2D; otherwise GetField yields null and the SetValue call
	/// in GroundCheker throws.
	/// </summary>
	static readonly System.Reflection.FieldInfo groundFilter = typeof(IsGroundCheker).GetField("filter2d", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

	/// <summary>
	/// A ground check on the body: it counts solid colliders on the Default layer (the floors), not
	/// the actors' layers.
	/// </summary>
	static IsGroundCheker GroundCheker (string name, GameObject obj, Rigidbody2D body) {
		IsGroundCheker cheker = B.Add<IsGroundCheker>(name, obj);
		cheker.body2d = body;
		ContactFilter2D filter = new ContactFilter2D();
		// 1 << 0 is mask value 1, which selects layer 0 only. SetLayerMask also switches on the
		// filter's layer masking.
		filter.SetLayerMask(1 << 0);
		// ContactFilter2D is a struct, so it is boxed into the field. Changing filter afterwards
		// would not reach the checker.
		groundFilter.SetValue(cheker, filter);
		return cheker;
	}

	static GameObject At (string name, GameObject parent, float x, float y, bool active = true) {
		GameObject obj = B.Obj(name, parent, active);
		obj.transform.localPosition = new Vector3(x, y, 0f);
		return obj;
	}

	// ---- pools 1-8 (PoolObjDell ids) ----

	static void BuildPools () {
		// Eight prefabs, with pools[i] carrying poolObjID i + 1. MainScene.BuildPool hands
		// pools[0] to instanceObj1 and so on, so the order of the names must follow the ids.
		pools = new GameObject[8];
		string[] names = { "DamageText", "HitEff", "HPBar", "Soul", "Spark", "SkillEff", "AttackMark", "HeavyMark" };
		for(int i = 0; i < 8; i++){
			GameObject obj = pools[i] = B.Prefab(names[i]);
			int id = i + 1;
			// Ids 2, 5 and 6 (HitEff, Spark and SkillEff) get sound: an AudioSource whose clip is
			// "se_" plus the name, for example se_Spark, plus an SEControoler.
			if(id == 2 || id == 5 || id == 6){
				obj.AddComponent<AudioSource>().clip = B.Clip("se_" + names[i]);
				obj.AddComponent<SEControoler>();
			}
			switch(id){
			// Id 1, the damage text, gets a Text and a Rigidbody2D. Id 3 gets a Slider. Id 4, the
			// soul, gets a 0.05-radius trigger circle and a SoulScript. Every other id gets only a
			// SpriteRenderer.
			case 1:
				obj.AddComponent<Text>();
				obj.AddComponent<Rigidbody2D>();
				break;
			case 3:
				obj.AddComponent<Slider>();
				break;
			case 4:
				obj.AddComponent<SpriteRenderer>();
				obj.AddComponent<Rigidbody2D>();
				obj.AddComponent<CircleCollider2D>().isTrigger = true;
				obj.GetComponent<CircleCollider2D>().radius = 0.05f;
				obj.AddComponent<SoulScript>();
				break;
			default:
				obj.AddComponent<SpriteRenderer>();
				break;
			}
			obj.AddComponent<PoolObjDell>().poolObjID = id;
		}
	}

	// ---- the player ----

	static GameObject Player (int unit) {
		GameObject obj = B.Prefab("Player" + unit);
		// MainScene.Layers writes its player rules against tag Player and layer 8.
		obj.tag = "Player";
		obj.layer = 8;
		PlayerScript player = obj.AddComponent<PlayerScript>();
		obj.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController("unit_" + unit);
		Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
		obj.AddComponent<SpriteRenderer>().sprite = B.Sprite("unit_" + unit);
		obj.AddComponent<CapsuleCollider2D>().size = new Vector2(0.3f, 0.6f);
		obj.AddComponent<_2dxFX_Lightning>().enabled = false;
		obj.AddComponent<_2dxFX_Blur>().enabled = false;

		// Normal, heavy, charged and heavy charged swings, in front of the player.
		player.attackCollider = new PolygonCollider2D[4];
		for(int i = 0; i < 4; i++){
			// Swings 0 and 1 are 0.5 square, and swings 2 and 3 are 0.7 square. Each square is
			// centred at 0.1 + size/2, so its near edge always sits 0.1 in front of the player's
			// centre: swing 0 covers x 0.1 to 0.6, and swing 2 covers x 0.1 to 0.8.
			float size = i < 2 ? 0.5f : 0.7f;
			GameObject hit = At("attackCollider_" + i, obj, 0.1f + size / 2, 0f, false);
			hit.tag = "playerAttack";
			PolygonCollider2D poly = player.attackCollider[i] = hit.AddComponent<PolygonCollider2D>();
			poly.points = new Vector2[] { new Vector2(-size / 2, -size / 2), new Vector2(size / 2, -size / 2), new Vector2(size / 2, size / 2), new Vector2(-size / 2, size / 2) };
			poly.isTrigger = true;
		}
		// Active when PlayerScript.Awake looks for its sprite; the first OnAttackFlg hides it.
		player.weapon = B.Obj("weapon", obj);
		B.Add<SpriteRenderer>("sprite", player.weapon);
		// weaponPos and weaponRotate are read as pairs by index. Entry 0 is the origin with no
		// rotation.
		player.weaponPos = new Vector2[] { Vector2.zero, new Vector2(0.1f, 0.1f), new Vector2(0.15f, 0f), new Vector2(0f, 0.2f), new Vector2(0.2f, -0.05f) };
		player.weaponRotate = new Vector3[] { Vector3.zero, new Vector3(0f, 0f, 45f), new Vector3(0f, 0f, -60f), new Vector3(0f, 0f, 90f), new Vector3(0f, 0f, -90f) };
		// 0.45 above the centre, which is 0.15 above the top of the 0.6-high capsule.
		player.HPBarPoint = At("HPBarPoint", obj, 0f, 0.45f).transform;
		player.isGroundCheker = GroundCheker("IsGroundCheker", obj, body);
		player.chageEff = B.Obj("chageEff", obj, false);
		player.skillObj = new GameObject[4];
		player.powerUPEff = Effect("powerUPEff");
		player.atkUpEff = Effect("atkUpEff");
		player.CTRechageEff = Effect("CTRechageEff");
		return obj;
	}

	static GameObject ThrowWeapon (int id) {
		GameObject obj = B.Prefab("Weapon_" + id);
		obj.tag = "playerAttack";
		obj.layer = ThrowLayer;
		obj.AddComponent<SpriteRenderer>();
		ThrowWeapon weapon = obj.AddComponent<ThrowWeapon>();
		weapon.rigitBody = obj.AddComponent<Rigidbody2D>();
		// Kinematic, so gravity and contacts do not move it. The layer matrix keeps its 0.2 by 0.1
		// trigger on layer 13 off the player.
		weapon.rigitBody.bodyType = RigidbodyType2D.Kinematic;
		Box(obj, 0.2f, 0.1f, true);
		weapon.chageAttackEff = B.Obj("chageAttackEff", obj, false);
		return obj;
	}

	static GameObject Skill (int n) {
		GameObject obj = B.Prefab("skill_" + n);
		// Skill 21 (the shield) takes enemy shots and sends them back.
		obj.tag = n == 21 ? "ShotCounter" : "PlayerSkill";
		obj.AddComponent<SpriteRenderer>();
		SkillObj skill = obj.AddComponent<SkillObj>();
		// Column 9 values 3 and 4 select the homing build: a 0.5-radius trigger circle, a separate
		// hormingShot_n prefab that carries the skill's row index, and a hide effect. Any other
		// value gets a 1 by 0.8 trigger box instead. Either way, exactly one of circleCollider or
		// boxCollider is set.
		long homing = PlayerData.SkillDatas[n, 9];
		if(homing == 3 || homing == 4){
			skill.circleCollider = obj.AddComponent<CircleCollider2D>();
			skill.circleCollider.radius = 0.5f;
			skill.circleCollider.isTrigger = true;
			GameObject shot = skill.hormingShot = B.Prefab("hormingShot_" + n);
			shot.AddComponent<SpriteRenderer>();
			shot.AddComponent<HormingShot>().skillID = n;
			shot.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
			shot.AddComponent<CircleCollider2D>().radius = 0.1f;
			shot.GetComponent<CircleCollider2D>().isTrigger = true;
			skill.hideEff = Effect("hideEff_" + n);
		}else{
			skill.boxCollider = Box(obj, 1f, 0.8f, true);
		}
		// A positive column 10 adds a Kinematic body; otherwise the skill object has no
		// Rigidbody2D.
		if(PlayerData.SkillDatas[n, 10] > 0){
			obj.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		}
		return obj;
	}

	// ---- enemies ----

	static GameObject EnemyShot (string name, bool arc) {
		GameObject obj = B.Prefab(name);
		obj.tag = "EnemyShot";
		obj.layer = ShotLayer;
		obj.AddComponent<SpriteRenderer>();
		EnemyShot shot = obj.AddComponent<EnemyShot>();
		// Every shot lasts 5 seconds and has 1 HP. Gravity is 1 only for the arcing kind and 0 for
		// the others.
		shot.destroyTime = 5f;
		shot.HP = 1;
		shot.houbutusenFlg = arc;
		obj.AddComponent<Rigidbody2D>().gravityScale = arc ? 1f : 0f;
		Box(obj, 0.15f, 0.15f, true);
		return obj;
	}

	/// <summary>
	/// An enemy of the table's row id; flying kinds (by their MoveData movement) are Kinematic.
	/// With a parent it is built there (a floor's bonus character), else as a prefab.
	/// </summary>
	static GameObject Enemy (int id, GameObject parent) {
		// Both branches tag, layer and equip the enemy the same way; only where the object lives
		// differs.
		GameObject obj = parent == null ? B.Prefab("Enemy_" + id) : B.Obj("Enemy_" + id, parent);
		obj.tag = "Enemy";
		obj.layer = 9;
		EnemyScript enemy = obj.AddComponent<EnemyScript>();
		enemy.enemyID = id;
		obj.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController("enemy_" + id);
		Rigidbody2D body = obj.AddComponent<Rigidbody2D>();
		// Column 9 of the enemy row picks a MoveData row, and column 0 of that row is the movement
		// kind. Kinds 5, 7, 8, 15, 16 and 18 make the body Kinematic, and all others leave it
		// Dynamic.
		int move = EnemyData.MoveData[EnemyData.EnemyDatas[id, 9], 0];
		if(move == 5 || move == 7 || move == 8 || move == 15 || move == 16 || move == 18){
			body.bodyType = RigidbodyType2D.Kinematic;
		}
		obj.AddComponent<SpriteRenderer>().sprite = B.Sprite("enemy_" + id);
		// A solid 0.4 by 0.5 box, unlike the trigger colliders of shots and swings.
		Box(obj, 0.4f, 0.5f, false);
		TweenScale tween = obj.AddComponent<TweenScale>();
		tween.enabled = false;
		tween.duration = 0.3f;
		enemy.colorChange = obj.AddComponent<_2dxFX_ColorRGB>();

		// Enemies face left: the swing and the shots go to smaller x.
		enemy.attackCollider = At("attackCollider", obj, -0.35f, 0f, false);
		enemy.attackCollider.AddComponent<SpriteRenderer>();
		Box(enemy.attackCollider, 0.4f, 0.4f, true);
		enemy.isGroundCheker = GroundCheker("isGroundCheker", obj, body);
		enemy.HPBarPoint = At("HPBarPoint", obj, 0f, 0.4f).transform;
		enemy.SpornPoint = At("SpornPoint", obj, -0.25f, 0f).transform;
		// Every enemy shares these three prefab references.
		enemy.enemyShotObj = enemyShots[0];
		enemy.enemyShotObj2 = enemyShots[1];
		enemy.enemyShotObj3 = enemyShots[2];
		enemy.weapon = B.Obj("weapon", obj, false);
		enemy.weaponSrite = enemy.weapon.AddComponent<SpriteRenderer>();
		// Read in index pairs like the player's, with x negative for the left-facing enemy.
		enemy.weaponPos = new Vector2[] { Vector2.zero, new Vector2(-0.1f, 0.1f), new Vector2(-0.2f, 0f) };
		enemy.weaponRotate = new Vector3[] { Vector3.zero, new Vector3(0f, 0f, -45f), new Vector3(0f, 0f, 60f) };
		enemy.SPAttackEff = Effect("SPAttackEff");
		return obj;
	}

	// ---- floors ----

	/// <summary>
	/// Every floor shape: ground (Block), enemy markers of the given types, boss markers (first, as
	/// the exhibition reads them by slot), a breakable box, a chest marker, the bonus character, the
	/// goal; and the backgrounds.
	/// </summary>
	static void BuildFloors () {
		// The start floor has no enemies, no goal and no boss. The same object is registered under
		// both paths.
		GameObject start = Floor("DefaltFloor", new int[0], 0, false, -1, false, false);
		Engine.Register("StageObj/DefaltFloor_0", start);
		Engine.Register("StageObj/BattleZone_DefaltFloor", start);
		Engine.Register("StageObj/GoalFloor_0_0", Floor("GoalFloor", new int[0], 0, false, -1, true, false));
		// The boss goals: two kinds at random, the super boss's every tenth area.
		for(int i = 1; i <= 3; i++){
			// Each boss goal floor gets one boss marker at x 0.5 and a goal door.
			Engine.Register("StageObj/GoalFloor_0_" + i, Floor("BossGoalFloor_" + i, new int[0], 1, false, -1, true, false));
		}

		// Level pools: plain enemies, then a box, then a chest marker and the bonus character.
		GameObject[] level = {
			Floor("Ground_Level0", new int[] { 0, 1 }, 0, false, -1, false, false),
			Floor("Ground_Level1", new int[] { 2, 0 }, 0, true, -1, false, false),
			Floor("Ground_Level2", new int[] { 3, 1 }, 0, false, 4, false, true),
		};
		for(int i = 0; i < level.Length; i++){
			// Each value in GameData.FloorID adds another Stage0 path to the same floor of that
			// level. Stage1 always gets variants 0 and 1.
			foreach(int k in GameData.FloorID){
				Engine.Register("StageObj/Level" + i + "/Stage0/Ground0_0_" + k, level[i]);
			}
			Engine.Register("StageObj/Level" + i + "/Stage1/Ground0_0_0", level[i]);
			Engine.Register("StageObj/Level" + i + "/Stage1/Ground0_0_1", level[i]);
		}
		// One type-0 enemy and a chest marker of type 5, shared by six paths.
		GameObject bonus = Floor("Ground_Level3", new int[] { 0 }, 0, false, 5, false, false);
		for(int i = 0; i < 6; i++){
			Engine.Register("StageObj/Level3/Stage0/Ground0_0_" + i, bonus);
		}

		// The arena: the ranker on the first floor, open ground after.
		Engine.Register("StageObj/BattleZone/BattleZone_Ground_0", Floor("BattleZone_Ground_0", new int[0], 1, false, -1, false, false));
		GameObject open = Floor("BattleZone_Ground", new int[0], 0, false, -1, false, false);
		for(int i = 1; i < 13; i++){
			Engine.Register("StageObj/BattleZone/BattleZone_Ground_" + i, open);
		}
		// The exhibition: 1-3 bosses on the first floor, a mob on each later one.
		for(int i = 0; i < 3; i++){
			// Floor i gets i + 1 boss markers; for i = 2 they sit at x 0.5, 1.5 and 2.5.
			Engine.Register("StageObj/Exibision/BattleZone_Ground_" + i, Floor("Exibision_Ground_" + i, new int[0], i + 1, false, -1, false, false));
		}
		GameObject mob = Floor("Exibision_Ground", new int[] { 0 }, 0, false, -1, false, false);
		for(int i = 3; i < 20; i++){
			Engine.Register("StageObj/Exibision/BattleZone_Ground_" + i, mob);
		}

		for(int c = 0; c < 4; c++){
			Engine.Register("StageObj/BackGround/BackBround" + c + "_0", Background("BackBround" + c + "_0", 0.05f));
			Engine.Register("StageObj/BackGround/BackBround" + c + "_1", Background("BackBround" + c + "_1", 0.1f));
		}
		Engine.Register("StageObj/BackGround/BattleBackBround0", Background("BattleBackBround0", 0.05f));

		torejyarBox = new GameObject[] { Chest("torejyarBox_0"), Chest("torejyarBox_1") };
	}

	static GameObject Floor (string name, int[] enemyTypes, int bosses, bool box, int chest, bool goal, bool goldMan) {
		GameObject obj = B.Prefab(name);
		ObjGrupe grupe = obj.AddComponent<ObjGrupe>();
		// Centred at -0.8 and 1 high, so the walking surface lies at -0.3 across the full
		// FloorWidth.
		GameObject ground = At("Ground", obj, 0f, GroundTop - 0.5f);
		ground.tag = "Block";
		Box(ground, FloorWidth, 1f, false);
		ground.AddComponent<SpriteRenderer>();

		// Boss markers come first, at indexes 0 to bosses - 1, followed by one marker per enemy
		// type. Example: Ground_Level1, with bosses 0 and types {2, 0}, gets markers at x 1 and
		// 2.5 with enemyType 2 and 0.
		grupe.enemyPos = new EnemyPosSet[bosses + enemyTypes.Length];
		for(int i = 0; i < bosses; i++){
			EnemyPosSet pos = grupe.enemyPos[i] = At("BossPos_" + i, obj, 0.5f + i, 0f).AddComponent<EnemyPosSet>();
			pos.bossFlg = true;
		}
		for(int i = 0; i < enemyTypes.Length; i++){
			EnemyPosSet pos = grupe.enemyPos[bosses + i] = At("EnemyPos_" + i, obj, 1f + 1.5f * i, 0f).AddComponent<EnemyPosSet>();
			pos.enemyType = enemyTypes[i];
		}
		// JumpBoxObj and destroyObj are always assigned, as empty arrays when the floor has none,
		// so they are never null.
		grupe.JumpBoxObj = new JunpBox[0];
		if(box){
			GameObject block = At("DestroyObj", obj, 0.5f, 0f);
			block.tag = "DestoryObj";
			block.AddComponent<SpriteRenderer>();
			Box(block, 0.4f, 0.6f, true);
			// The crate takes a few swings; each swing that touches it holds the player there.
			grupe.destroyObj = new DestroyObj[] { block.AddComponent<DestroyObj>() };
			grupe.destroyObj[0].HP = 4;
		}else{
			grupe.destroyObj = new DestroyObj[0];
		}
		// -1 means no chest. Any other value becomes the marker's enemyType, for example 4 on
		// Ground_Level2.
		if(chest != -1){
			grupe.torejyar = At("TorejyarPos", obj, 2f, 0f).AddComponent<EnemyPosSet>();
			grupe.torejyar.enemyType = chest;
		}
		if(goldMan){
			// Built in place from row 0 of the enemy table, moved to x 2.5, and then deactivated.
			grupe.goldMan = Enemy(0, obj).GetComponent<EnemyScript>();
			grupe.goldMan.transform.localPosition = new Vector3(2.5f, 0f, 0f);
			grupe.goldMan.gameObject.SetActive(false);
		}
		if(goal){
			// The 0.5-wide, 2-high goal trigger is centred at y 0.5, so it reaches from -0.5 to
			// 1.5.
			GameObject door = At("Goal", obj, 2.5f, 0.5f);
			door.tag = "Goal";
			door.AddComponent<SpriteRenderer>();
			door.AddComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController("goal");
			Box(door, 0.5f, 2f, true);
		}
		return obj;
	}

	static GameObject Chest (string name) {
		GameObject obj = B.Prefab(name);
		obj.tag = "Chest";
		obj.AddComponent<SpriteRenderer>();
		Box(obj, 0.4f, 0.4f, true);
		// torejyarFlg set to true separates this DestroyObj from the breakable box that Floor
		// builds.
		obj.AddComponent<DestroyObj>().torejyarFlg = true;
		return obj;
	}

	static GameObject Background (string name, float speed) {
		GameObject obj = B.Prefab(name);
		// z = 10 puts the background behind the actors on z 0. Each background is built as two
		// layers, with speeds 0.05 and 0.1.
		obj.transform.position = new Vector3(0f, 0.3f, 10f);
		obj.AddComponent<SpriteRenderer>();
		obj.AddComponent<BackgroundController>().speed = speed;
		return obj;
	}
}
