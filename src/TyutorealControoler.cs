/*
 * Shows paged in-game tutorials. CallShowText opens a tutorial by ID and sets its title, and for
 * some IDs it pauses the game and switches GlobalParam.nowStep to TYUTOREAL. InstanceText finds
 * the first text row tagged with that ID. ShowText, NextButton and BackButton then walk adjacent
 * rows while the tag matches, choosing which of the Next, Back and Close buttons to show.
 * CloseTyutorealList records the tutorial as seen in PlayerPrefs, resumes time, opens any
 * follow-up window and restores the step saved on open. GlobalParam.windowOpenFlg[0] stays set
 * while a tutorial is up and is cleared by Off, often one second after closing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TyutorealControoler : MonoBehaviour {

	public Text TextLabel;
	public GameObject textWindow;
	public GameObject[] tyutorealHand;
	/// <summary>
	/// Step that was active when the tutorial opened; CloseTyutorealList writes it back to
	/// GlobalParam.nowStep.
	/// </summary>
	GlobalParam.STEP tmpStep;
	/// <summary>
	/// True from CallShowText until CloseTyutorealList. While it is set, further CallShowText calls
	/// only reactivate the window and reset the title and window flag; they do not restart the
	/// pages or overwrite tmpStep.
	/// </summary>
	bool tyutorealFlg;
	public Text titletText;
	public SoundController soundController;
	public SettingManerger setting;
	/// <summary>
	/// ID of the open tutorial. It indexes the title arrays, selects text rows by their second
	/// column and forms the PlayerPrefs key on close.
	/// </summary>
	int nowID;
	/// <summary>
	/// Titles indexed directly by tutorial ID, 0 to 21; used when GlobalParam.langage is 0.
	/// </summary>
	string[] TyutorealTitleJP = new string[] {
		"はじめに","上の階を目指そう","基本操作",
		"ゲームオーバーについて","装備品について","ゲームオーバーについて2",
		"アビリティについて","鍛冶屋について","ステージクリアについて",
		"ジョブとアビリティについて","装備品の強化について","パリィについて",
		"テクニック講座\n連続攻撃","テクニック講座\nジャンプ攻撃","弾き返しについて",
		"テクニック講座\n敵との距離とダメージ","チャージ攻撃について","フロアスキップ解放",
		"地下闘技場について","天下一無双会について","ヘビーアタックについて",
		"無双覚醒について"
	};
	/// <summary>
	/// Each row is one page. Column 0 is the text, which may use Unity rich-text color tags; column
	/// 1 is the owning tutorial ID as a decimal string parsed with int.Parse. Pages of one ID must
	/// sit in consecutive rows in reading order, because paging stops at the first neighbouring row
	/// with another ID.
	/// </summary>
	string[,] TyutorealTextJP = new string[,]
		{	{"ここは\n天下一無双会が開かれている\n中立都市「ム・ソウ」です","0"},
			{"ここには\n無双者たちが修行に励む\n巨大な塔「無双塔」が\nあります","0"},
			{"天下一無双会で\n勝ち上がるために\nまずは無双塔で修行をしましょう","0"},
			{"無双塔は\n無双者が強くなるための\n修行場所です","1"},
			{"ここで敵と戦いながら\nレベルを上げたり\n強い装備を手に入れたりして\n自分を強くしましょう","1"},
			{"上の階へ行くほど\n敵が強くなりますが\n手に入る装備品も強力になるので\n強くなるために\n上の階を目指しましょう！","1"},
			{"移動と通常攻撃は\n<color=#ffcc00>自動</color>で行います","2"},
			{"右下のボタンで\n<color=#ffcc00>チャージ攻撃</color>","2"},
			{"左下のボタンで\n<color=#ffcc00>ジャンプ</color>ができます","2"},
			{"ジャンプは\n<color=#ffcc00>連続2回</color>までできます","2"},
			{"スキルアイコンをタップすると\nそのスキルを使用します","2"},
			{"スキルは一度使うと\nリキャストされるまでは\nその<color=#ffcc00>スキルは使用できなくなります</color>","2"},
			{"あらら・・・\nやられてしまいましたね","3"},
			{"ゲームオーバーになると\n塔に入ってから獲得した<color=#ffcc00>装備品を\n全て失ってしまいます</color>","3"},
			{"良い装備品を手に入れたら\n無理せず街へ戻る方のが\n良いでしょう","3"},
			{"塔で装備品を見つけたら\n早速装備して見るとよいでしょう","4"},
			{"ゲームオーバーになるとブラッドポイントが獲得できます","5"},
			{"ブラッドポイントは血の祭壇でグウェインを強化する際に使用できます","5"},
			{"ただしゲームオーバーになると装備品のレベルが1に戻り、獲得していたアビリティも全て失ってしまいます","5"},
			{"ソウルや魔石は失いません","5"},
			{"アビリティはソウルを使うことで獲得することができます","6"},
			{"獲得できるアビリティはランダムなので、毎回手に入ったアビリティにあった方法でステージを攻略していきましょう","6"},
			{"鍛冶屋では\n<color=#ffcc00>装備品を強化</color>することができます","7"},
			{"装備品を強化するには\n<color=#ffcc00>強化石</color>が必要になります","7"},
			{"強化石は敵がドロップしますが\nショップで購入することもできます","7"},
			{"ステージをクリアすると\n先へ進むか\n街へ戻るか選択できます","8"},
			{"街へ戻れば\nそれまでに<color=#ffcc00>獲得した装備品を\n持ち帰る</color>ことができます","8"},
			{"先へ進む場合は\n次のステージに挑戦できます","8"},
			{"1フロアは3つのステージで出来ていて\nステージを全てクリアすると\nそのフロアはクリアとなります","8"},
			{"クリアしたフロアは\n<color=#ffcc00>街から直接来れるようになります</color>","8"},
			{"ただ途中でやられてしまうと\n<color=#ffcc00>獲得した装備品を失ってしまう</color>ので\n注意してください","8"},
			{"また、クリア後のフロアは\n凹凸がなくなるので\n<color=#ffcc00>アイテム集めでジャンプが\nめんどくさい時は\nクリア後のフロアを\n探索すると良い</color>でしょう","8"},
			{"ここではジョブを変更したり\nアビリティを習得したりできます","9"},
			{"ジョブを変更すると\n<color=#ffcc00>キャラクターの性能</color>や\n<color=#ffcc00>固有スキル</color>が変わります","9"},
			{"<color=#ffcc00>連続ジャンプの回数</color>や\n<color=#ffcc00>足の速さも変わる</color>ので\n攻略中のステージにあったジョブに\n変更するといいでしょう","9"},
			{"また\nジョブによって\n<color=#ffcc00>得意な武器</color>が違います","9"},
			{"得意な武器を装備すると\n<color=#ffcc00>攻撃力上昇効果が1.2倍になる</color>ので\n主力武器によってジョブを変えても\nいいかもしれません","9"},
			{"アビリティは\nアビリティポイントを使って\n習得できます","9"},
			{"アビリティポイントは\n<color=#ffcc00>レベルアップする度に\n1pt獲得できます</color>","9"},
			{"回復薬は<color=#ffcc00>HPが0になった時に自動で使用されます</color>","10"},
			{"敵が攻撃してくる時\n<color=#ffcc00>頭の上にビックリマーク</color>が出現します","11"},
			{"これに合わせて\nチャージ攻撃を繰り出すと\n<color=#ffcc00>敵の攻撃をパリィできます</color>","11"},
			{"パリィすると\n敵はしばらく無防備になります","11"},
			{"この時\n<color=#ffcc00>与えるダメージが1.5倍になる</color>ので\n大ダメージを与えるチャンスになります","11"},
			{"また\nパリィが成功すると\n<color=#ffcc00>チャージ攻撃が\n即座にリキャスト</color>されます","11"},
			{"<color=#ffcc00>パリィが成功すれば\nすぐにチャージ攻撃ができる</color>\nことを覚えておきましょう","11"},
			{"連続攻撃は攻撃ボタンを連打してもできますが、攻撃ボタンを押しっぱなしにすることで最速で連続攻撃を出すことができます","12"},
			{"また攻撃ボタンを押しっぱなしにしてジャンプを連打することで通常攻撃を出し続けて移動することができます","12"},
			{"ジャンプ中に攻撃ボタンを押すとジャンプ攻撃がでます","13"},
			{"ジャンプ攻撃は通常攻撃と違い、移動しながら攻撃することができます","13"},
			{"敵の遠距離攻撃を弾き返しながら進みたい時などに有効です","13"},
			{"また攻撃ヒット時の敵のノックバック距離も短くなるので間合いを詰めながら攻撃したい時にも有効です","13"},
			{"敵の遠距離攻撃は\n通常攻撃を何回か当てるか\nチャージ攻撃で\n<color=#ffcc00>弾き返す</color>ことができます","14"},
			{"敵に与えるダメージはプレイヤーと敵との距離によって変ります","15"},
			{"敵に近い位置で攻撃を当てるほどダメージは大きくなり、敵のヒットバック距離も短くなります","15"},
			{"なるべく敵を引きつけてから攻撃するようにしましょう", "15"},
			{"チャージ攻撃は\n無双者の代名詞です","16"},
			{"チャージ攻撃中は<color=#ffcc00>無敵になり\n攻撃力も上昇</color>します","16"},
			{"更にチャージ攻撃に\n当たった敵は<color=#ffcc00>吹っ飛びます</color>","16"},
			{"その他にも\n敵の<color=#ffcc00>遠距離攻撃を弾いたり\nパリィが発生する</color>など\nとても便利な攻撃です","16"},
			{"しかし\n一度チャージ攻撃を使うと\n<color=#ffcc00>リキャストされるまでは\n使用できなくなる</color>ので\n注意してください","16"},
			{"<color=#ffcc00>フロアスキップ</color>が解放されました","17"},
			{"これからは\n<color=#ffcc00>最新フロアの10％分</color>\n上のフロアも\n探索できるように\nなります","17"},
			{"<color=#ffcc00>一気にフロアを進めたり\nレベルの高い武器を狙う</color>際は\n最新フロアよりも上のフロアを\n探索してみましょう", "17"},
			{"天下一無双会は\n無双塔の地下にある\n<color=#ffcc00>地下闘技場</color>で行われています","18"},
			{"あなたの最終目標は\nこの地下闘技場で\n絶対王者として君臨する\n<color=#ffcc00>無双ランク1位の\nラディオンを倒す</color>ことです","18"},
			{"ただ\nいきなりラディオンに\n挑めるわけではありません","18"},
			{"下位のランカーを\n一人ずつ倒して\n上位ランカーに\n挑めるようになりましょう","18"},
			{"いよいよ\n天下一無双会の試合です","19"},
			{"試合は\nあなたとランカーの\n一対一で行われます","19"},
			{"どちらかが\n<color=#ffcc00>戦闘不能になると試合終了</color>です","19"},
			{"なお\n天下一無双会では\n<color=#ffcc00>回復薬は使えない</color>ので\n注意してください","19"},
			{"それでは健闘を祈ります！", "19"},
			{"敵の頭上に\n<color=#ffcc00>ドクロマークが表示されると\nヘビーアッタクを使ってきます</color>","20"},
			{"ヘビーアタックは\n<color=#ffcc00>チャージ攻撃で\nパリィをすることができません</color>","20"},
			{"敵がヘビーアタックを\n使ってきたときは\n避けるかスキルを当てて\nキャンセルさせましょう","20"},
			{"無双覚醒では\n<color=#ffcc00>無双パワー</color>を使って\n特別な能力を得ることができます","21"},
			{"無双パワーは、天下一無双会の\n<color=#ffcc00>エキシビジョンバトルで勝利する</color>か\nアビリティポイントを変換することで\n手に入れることができます","21"},
		};
	/// <summary>
	/// English titles, indexed by the same IDs as the Japanese array; used for any langage other
	/// than 0.
	/// </summary>
	string[] TyutorealTitleEN = new string[] {
		"About this game","Start Game","Method of operation",
		"About Game Over","About Equipment",	"ゲームオーバーについて2",
		"アビリティについて","About the Blacksmith","About Stage Clear",
		"About the job and Ability","装備品の強化について","About Parrying",
		"テクニック講座\n連続攻撃","テクニック講座\nジャンプ攻撃","About Long-range attacks",
		"テクニック講座\n敵との距離とダメージ","About Charge Attack","フロアスキップ解放",
		"About The Ultra Fight","About The Ultra Fight","About Heavy Attack",
		"About Battle-Power"
	};
	/// <summary>
	/// Same row layout as the Japanese table, but it has 66 rows against 78. A row index therefore
	/// only means something within the active language's table, while tutorial IDs are shared.
	/// </summary>
	string[,] TyutorealTextEN = new string[,]
		{	{"Welcome to Colo Seum, a city devoted to battle tournaments.","0"},
			{"The Battle Tower here is where prospective warriors go to train.","0"},
			{"Try practicing in the Battle Tower to gear up for the fights.","0"},
			{"The Battle Tower is a training ground for warriors.","1"},
			{"Here you can level up while fighting and get better loot.","1"},
			{"The higher up you go, the stronger the enemies -- and also the loot! Aim for the top floor!","1"},
			{"Movement and regular attacks are performed automatically." ,"2"},
			{"Use the bottom right button for a charge attack." ,"2"},
			{"Use the bottom left button to jump.","2"},
			{"You can jump up to two times in a row." ,"2"},
			{"Tap the skill icons to use your skills." ,"2"},
			{"One you use a skill, you must wait for it to be recast.", "2"},
			{"Well, looks like you were defeated.","3"},
			{"When you lose, entering the tower will cause all of your equipment to be lost.","3"},
			{"If you find good loot, don’t overdo it. Head back to town to store it.","3"},
			{"If you find equipment in the tower, you should equip it right away.","4"},
			{"text","5"},
			{"text","6"},
			{"You can power up your equipment at the blacksmith.","7"},
			{"You’ll need reinforcing stones to use the blacksmith.","7"},
			{"These stones are dropped by enemies and sold in the shop.","7"},
			{"Clearing a stage gives you the choice to proceed or go back to town.","8"},
			{"Going back to town lets you bring back your loot with you.","8"},
			{"If you proceed, you will do battle on the next stage.","8"},
			{"Each floor contains three stages. Clear all of them to beat the floor.","8"},
			{"Once you clear a floor, you can revisit it directly from the town.","8"},
			{"But if you get defeated, note that you’ll lose all of the loot you got.","8"},
			{"Also note that cleared floors will become flat, so if you are getting tired of jumping around to collect loot, try returning to old floors to pick up items.","8"},
			{"Here you can change your class (job) and learn new abilities.","9"},
			{"Changing your job will adjust your character’s performance and innate skills.","9"},
			{"The number of consecutive jumps you can make and your run speed will change. Therefore, you should switch to a class that matches your current strategy.","9"},
			{"Each class has different weapon proficiencies.","9"},
			{"If you equip a weapon they are proficient with, your attack increases by .2x. You could also consider changing classes based on your favorite weapons.","9"},
			{"Abilities can be unlocked using ability points.","9"},
			{"You gain 1 ability point each time you level up.","9"},
			{"text","10"},
			{"When an enemy attacks you, you’ll see an exclamation point above their head.","11"},
			{"If you launch charge attacks at them at this time, you can parry their attacks.","11"},
			{"Parrying renders your enemies defenseless.","11"},
			{"When an enemy is defenseless, your attacks do 1.5x damage.","11"},
			{"A successful parry will also recast your charge attack.","11"},
			{"Remember: land a parry, and you can immediately fire a charge attack.","11"},
			{"text","12"},
			{"text","13"},
			{"You can repel long-range attacks by landing several normal attacks or using a charge attack.","14"},
			{"text","15"},
			{"Charge attacks are very useful!","16"},
			{"During a charge attack, you become invincible and have stronger attack power.","16"},
			{"Enemies you hit with your charge will go flying.","16"},
			{"You can also repel enemies’ long-range attacks and parry them.", "16"},
			{"However, you cannot use a charge attack again until it is recast.", "16"},
			{"text","17"},
			{"The tournament is held in the underground arena of the Battle Tower.","18"},
			{"Your ultimate goal is becoming the highest-ranked fighter by overtaking the incumbent, Radion.","18"},
			{"Yet you aren’t ready to fight him yet.","18"},
			{"You’ll have to defeat each fighter one by one to reach him.","18"},
			{"It’s time for the battle to begin.","19"},
			{"You will face off one-on-one with your opponent.","19"},
			{"Once one of you is knocked down, the game ends.","19"},
			{"Note that you cannot use recovery salves here.","19"},
			{"Let the games begin!","19"},
			{"A skull above an enemy means they’ll perform a heavy attack.", "20"},
			{"Heavy attacks cannot be parried with a charge attack.", "20"},
			{"You can either dodge a heavy attack or use a skill to nullify it.", "20"},
			{"With Battle-Power you can use Battle Points to gain special abilities.", "21"},
			{"Battle Points can be obtained by winning the Ultra Fight exhibition battle or redeeming ability points.", "21"}
		};

	/// <summary>
	/// Opens tutorial num, which must be 0 to 21 because it indexes the title arrays directly. The
	/// window object and windowOpenFlg[0] are set and the title is refreshed on every call, but
	/// pages start only when no tutorial is already open.
	/// </summary>
	public void CallShowText (int num) {
		gameObject.SetActive (true);
		GlobalParam.windowOpenFlg [0] = true;
		if (GlobalParam.langage == 0) {
			titletText.text = TyutorealTitleJP [num];
		} else {
			titletText.text = TyutorealTitleEN [num];
		}
		if (!tyutorealFlg) {
			clickActive = false;
			tyutorealFlg = true;
			nowID = num;
			// Every case captures tmpStep before nowStep is overwritten, so closing returns to the
			// step that was active before the tutorial. IDs 1, 2, 11 to 16, 19 and 20 also pause
			// the game with Time.timeScale 0, and CloseTyutorealList sets the scale back to 1 for
			// exactly these IDs.
			switch (nowID) {
				case 1:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 2:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 11:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 12:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 13:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 14:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 15:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 16:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					 break;
				// ID 18 hides the dungeon controller object, leaves time running and leaves
				// nowStep unchanged; on close it opens the ranker window.
				case 18:
					tmpStep = GlobalParam.nowStep;
					setting.homeControoler.dungeonControoler.gameObject.SetActive (false);
					InstanceText ();
					break;
				case 19:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				case 20:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					GlobalParam.nowStep = GlobalParam.STEP.TYUTOREAL;
					Time.timeScale = 0f;
					break;
				// Any other ID shows its pages without pausing the game or changing the step.
				default:
					tmpStep = GlobalParam.nowStep;
					InstanceText ();
					break;
			}
		}
	}

	/// <summary>
	/// Ends the open tutorial, whether it is called from OKButton or from ShowText running past the
	/// last page. The key is "TrainingTyutorealFlg" plus the ID, so ID 4 writes
	/// "TrainingTyutorealFlg4", which UnityAdsButton checks before showing its second ad button.
	/// </summary>
	public void CloseTyutorealList () {
		soundController.SoundPlay (0);
		tyutorealFlg = false;
		PlayerPrefs.SetInt ("TrainingTyutorealFlg" + nowID, 1);
		// Per-ID follow-up. Where another window opens next, Off runs at once so windowOpenFlg[0]
		// clears immediately; elsewhere Off waits one second. Time.timeScale is restored before
		// any Invoke, because Invoke delays count in scaled time and would never elapse at scale
		// 0.
		switch (nowID) {
			case 0:
				Invoke ("Off", 1f);
				break;
			case 1:
				Time.timeScale = 1f;
                // Tutorial 1 chains into tutorial 2 two seconds later. By then Off has cleared the
                // flag after one second and tyutorealFlg is already false, so CallShowText starts
                // the new pages.
                Invoke("CallTyutoreal2", 2f);
                Invoke ("Off", 1f);
				break;
			case 2:
				Time.timeScale = 1f;
				Invoke ("Off", 1f);
				break;
			case 3:
				Off ();
				// The game-over tutorial hands control to the game-over window.
				setting.gameControoler.ShowGameOverWindow ();
				Invoke ("Off", 1f);
				break;
			case 4:
				Invoke ("Off", 1f);
				break;
			case 5:
				Invoke ("Off", 1f);
				break;
			case 6:
				Off ();
				setting.homeControoler.OpenGetSkillWindow ();
				break;
			case 7:
				Off ();
				setting.homeControoler.OpenKyoukaWindow (0);
				break;
			case 8:
				Time.timeScale = 1f;
				setting.gameControoler.gameClearObj.SetActive (true);
				Invoke ("Off", 1f);
				break;
			case 9:
				Off ();
				setting.homeControoler.OpenUnitChangeWindow ();
				break;
			case 10:
				Off ();
				setting.homeControoler.OpenWeaponLevelWindow (false);
				break;
			case 11:
                Time.timeScale = 1f;
                Invoke("Off", 1f);
                break;
			case 12:
				Time.timeScale = 1f;
				Invoke ("Off", 1f);
				break;
			case 13:
				Time.timeScale = 1f;
				Invoke ("Off", 1f);
				break;
			case 14:
				Time.timeScale = 1f;
				Invoke ("Off", 1f);
				break;
			case 15:
				Time.timeScale = 1f;
				Invoke ("Off", 1f);
				break;
			case 16:
				Time.timeScale = 1f;
				// Fires the charge action 0.05 seconds after time resumes.
				Invoke ("StartChageAttack", 0.05f);
				Invoke ("Off", 1f);
				break;
			case 17:
				Invoke ("Off", 1f);
				break;
			case 18:
				setting.homeControoler.OpenRankerindow ();
				Invoke ("Off", 1f);
				break;
			case 19:
				Time.timeScale = 1f;
				Invoke ("Off", 1f);
				break;
			case 20:
				Time.timeScale = 1f;
				Invoke ("Off", 1f);
				break;
			case 21:
				Off ();
				setting.homeControoler.OpenMusouWindow ();
				break;
		}
		// Runs after every case, including IDs without a case, and restores the step saved by
		// CallShowText. The controller object stays active; only the text window is hidden.
		GlobalParam.nowStep = tmpStep;
		textWindow.SetActive (false);
	}


	void StartChageAttack () {
		setting.actionControoler.ChageButtonStart();
	}

	void CloseTyutoreal3 () {
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Clears the window-open flag that CallShowText set; it is called directly or by name through
	/// Invoke.
	/// </summary>
	void Off () {
		GlobalParam.windowOpenFlg [0] = false;
	}

	bool clickActive;
	void ClickActiveFlgOn () {
		clickActive = true;
	}

	/// <summary>
	/// Shows the first row tagged with nowID in the active language's table, found by linear
	/// search. For example, ID 2 starts at row 6 in both tables, while ID 7 starts at row 22 in
	/// Japanese and row 18 in English. If no row carries the ID, ShowText is not called.
	/// </summary>
	void InstanceText () {
		textWindow.SetActive (true);
		if (GlobalParam.langage == 0) {
			for (var i = 0; i < TyutorealTextJP.GetLength (0); i++) {
				if (int.Parse (TyutorealTextJP [i, 1]) == nowID) {
					clickActive = false;
					// clickActive is cleared here and set again by ClickActiveFlgOn after a 0.2
					// second scaled-time delay.
					Invoke ("ClickActiveFlgOn", 0.2f);
					ShowText (i);
					break;
				}
			}
		} else {
			for (var i = 0; i < TyutorealTextEN.GetLength (0); i++) {
				if (int.Parse (TyutorealTextEN [i, 1]) == nowID) {
					clickActive = false;
					Invoke ("ClickActiveFlgOn", 0.2f);
					ShowText (i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Row index of the page on screen, within the active language's table; Next and Back step it
	/// by one.
	/// </summary>
	int nowTextNum;
	public GameObject nextButton;
	public GameObject closeButton;
	public GameObject BackButtonObj;
	/// <summary>
	/// Displays row num if it belongs to nowID. A row past the table or tagged with another ID
	/// means the tutorial is finished, so it closes instead. The button block that follows runs in
	/// both cases.
	/// </summary>
	void ShowText (int num) {
		nowTextNum = num;
		if (GlobalParam.langage == 0) {
			if (num < TyutorealTextJP.GetLength (0)) {
				if (int.Parse (TyutorealTextJP [num, 1]) != nowID) {
					CloseTyutorealList ();
				} else {
					TextLabel.text = TyutorealTextJP [num, 0];
				}
			} else {
				CloseTyutorealList ();
			}

			// Next replaces Close while the following row has the same ID. Back is shown only when
			// the previous row also has that ID, and the num < 1 check avoids reading row -1, so
			// BackButton never steps before a tutorial's first page. On a last page Back keeps its
			// current state. Example: ID 2 spans rows 6 to 11, so row 6 shows Next without Back,
			// rows 7 to 10 show both, and row 11 shows Close.
			if (num < TyutorealTextJP.GetLength (0) - 1) {
				if (int.Parse (TyutorealTextJP [num + 1, 1]) == nowID) {
					nextButton.SetActive (true);
					closeButton.SetActive (false);
					if (num < 1) {
						BackButtonObj.SetActive (false);
					} else {
						if (int.Parse (TyutorealTextJP [num - 1, 1]) == nowID) {
							BackButtonObj.SetActive (true);
						} else {
							BackButtonObj.SetActive (false);
						}
					}
				} else {
					nextButton.SetActive (false);
					closeButton.SetActive (true);
				}
			} else {
				nextButton.SetActive (false);
				closeButton.SetActive (true);
			}
		} else {
			if (num < TyutorealTextEN.GetLength (0)) {
				if (int.Parse (TyutorealTextEN [num, 1]) != nowID) {
					CloseTyutorealList ();
				} else {
					TextLabel.text = TyutorealTextEN [num, 0];
				}
			} else {
				CloseTyutorealList ();
			}

			// Same button rules, applied to the English table.
			if (num < TyutorealTextEN.GetLength (0) - 1) {
				if (int.Parse (TyutorealTextEN [num + 1, 1]) == nowID) {
					nextButton.SetActive (true);
					closeButton.SetActive (false);
					if (num < 1) {
						BackButtonObj.SetActive (false);
					} else {
						if (int.Parse (TyutorealTextEN [num - 1, 1]) == nowID) {
							BackButtonObj.SetActive (true);
						} else {
							BackButtonObj.SetActive (false);
						}
					}
				} else {
					nextButton.SetActive (false);
					closeButton.SetActive (true);
				}
			} else {
				nextButton.SetActive (false);
				closeButton.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Advances one row. Next appears only while the next row belongs to the tutorial, and ShowText
	/// closes the tutorial if it does not.
	/// </summary>
	public void NextButton () {
		ShowText (nowTextNum + 1);
		soundController.SoundPlay (0);
	}

	/// <summary>
	/// Goes back one row; reachable only when the previous row has the same ID.
	/// </summary>
	public void BackButton () {
		ShowText (nowTextNum - 1);
		soundController.SoundPlay (0);
	}

	/// <summary>
	/// Handler for the Close button; ends the tutorial from any page.
	/// </summary>
	public void OKButton () {
		CloseTyutorealList ();
	}

    public void TyutorealTextFinish()
    {

    }

    /// <summary>
    /// Private and called only by name, through Invoke in CloseTyutorealList after tutorial 1.
    /// </summary>
    private void CallTyutoreal2()
    {
        CallShowText(2);
    }

    private void CallTyutoreal15()
    {
        CallShowText(15);
    }
}
