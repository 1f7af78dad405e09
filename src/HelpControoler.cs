/*
 * Help browser that holds topic titles and page texts in Japanese and English. It selects the
 * Japanese tables when GlobalParam.langage is 0 and the English ones otherwise. ShowHelpList fills
 * the topic list, and ShowTextList opens a topic at its first page. NextButton and BackButton step
 * through the table one row at a time. A topic's pages are the contiguous table rows that carry
 * its ID, and paging stops at the first row with another ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpControoler : MonoBehaviour
{
	public Text TitleLabel;
	public Text TextLabel;

	public SoundController soundController;

	public GameObject textWindow;
	public GameObject helpListWindow;
	public GameObject nextButton;
	public GameObject backButton;

	public Text[] titleLabel;

	/// <summary>
	/// Row index of the current topic's first page. InstanceText sets it.
	/// </summary>
	private int startNum;

	/// <summary>
	/// The title index is the topic ID stored in column 1 of the text tables, so both title arrays
	/// need the same 15-entry order.
	/// </summary>
	private string[] HelpTitleJP={"基本操作","チャージ攻撃について","パリィについて","スキルについて","遠距離攻撃弾きについて","ドロップ率の上昇について","ステージクリアについて","ゲームオーバーについて","鍛冶屋について","ジョブについて","得意武器について","アビリティポイントについて","回復薬について","地下闘技場について","ヘビーアタックについて"};
	private string[] HelpTitleEn={"Method of operation","About Charge Attack","About Parrying","About Skills","About Long-range attacks","About Drop rate of items","About Stage Clear","About Game Over","About the Blacksmith","About the job","About Good Weapons","About Ability points","About Recovery salves","About The Ultra Fight","About Heavy Attack"};

	/// <summary>
	/// Each row holds a page text and its topic ID as a string. Rows of one topic must be adjacent,
	/// because ShowText enables Next and Back only while the neighbouring row has the same ID.
	/// </summary>
	private string[,] HelpTextJP={
		{
			"移動と通常攻撃は\n<color=#ffcc00>自動</color>で行います","0"
		},
		{
			"右下のボタンで\n<color=#ffcc00>チャージ攻撃</color>","0"
		},
		{
			"左下のボタンで\n<color=#ffcc00>ジャンプ</color>ができます","0"
		},
		{
			"スキルアイコンをタップすると\nそのスキルを使用します","0"
		},
		{
			"チャージ攻撃中は<color=#ffcc00>無敵になり\n攻撃力も上昇</color>します","1"
		},
		{
			"更にチャージ攻撃に\n当たった敵は<color=#ffcc00>吹っ飛びます</color>","1"
		},
		{
			"その他にも\n敵の<color=#ffcc00>遠距離攻撃を弾いたり\nパリィが発生する</color>など\nとても便利な攻撃です","1"
		},
		{
			"しかし\n一度チャージ攻撃を使うと\n<color=#ffcc00>リキャストされるまでは\n使用できなくなる</color>ので\n注意してください","1"
		},
		{
			"敵が攻撃してくる時\n<color=#ffcc00>頭の上にビックリマーク</color>が出現します","2"
		},
		{
			"これに合わせて\nチャージ攻撃を繰り出すと\n<color=#ffcc00>敵の攻撃をパリィできます</color>","2"
		},
		{
			"パリィすると\n敵はしばらく無防備になります","2"
		},
		{
			"この時\n<color=#ffcc00>与えるダメージが1.5倍になる</color>ので\n大ダメージを与えるチャンスになります","2"
		},
		{
			"また\nパリィが成功すると\n<color=#ffcc00>チャージ攻撃が\n即座にリキャスト</color>されます","2"
		},
		{
			"<color=#ffcc00>パリィが成功すれば\nすぐにチャージ攻撃ができる</color>\nことを覚えておきましょう","2"
		},
		{
			"スキルアイコンをタップすると\nそのスキルを使用します","3"
		},
		{
			"スキルは一度使うと\nリキャストされるまでは\nその<color=#ffcc00>スキルは使用できなくなります</color>","3"
		},
		{
			"なお、スキルのリキャストは立ち止まっている間はされません","3"
		},
		{
			"敵の遠距離攻撃は\n通常攻撃を何回か当てるか\nチャージ攻撃で\n<color=#ffcc00>弾き返す</color>ことができます","4"
		},
		{
			"通常攻撃の場合\n遠距離攻撃の種類によって\n弾くまでに必要な攻撃回数が違います","4"
		},
		{
			"また\n弾くことのできない\n遠距離攻撃も存在します","4"
		},
		{
			"なお\nスキルは触れた\n全ての遠距離攻撃を\nかき消してくれます","4"
		},
		{
			"・攻撃を連続で当てる\n・敵を連続で倒す\n・パリィを決める\nこれらでボーナスが発生し\n敵が<color=#ffcc00>アイテムをドロップする\n確率が上昇</color>します","5"
		},
		{
			"連続数が多くなるほど\n上昇するドロップ率は大きくなります","5"
		},
		{
			"ドロップ率は\n１秒ごとに減少するほか\nダメージを受けてしまうと\n初期状態に戻ります","5"
		},
		{
			"ステージをクリアすると\n先へ進むか\n街へ戻るか選択できます","6"
		},
		{
			"街へ戻れば\nそれまでに<color=#ffcc00>獲得した装備品を\n持ち帰る</color>ことができます","6"
		},
		{
			"先へ進む場合は\n次のステージに挑戦できます","6"
		},
		{
			"1フロアは3つのステージで出来ていて\nステージを全てクリアすると\nそのフロアはクリアとなります","6"
		},
		{
			"クリアしたフロアは\n<color=#ffcc00>街から直接来れるようになります</color>","6"
		},
		{
			"また、クリア後のフロアは\n凹凸がなくなるので\n<color=#ffcc00>アイテム集めでジャンプが\nめんどくさい時は\nクリア後のフロアを\n探索すると良い</color>でしょう","6"
		},
		{	"ゲームオーバーになると塔に入ってから獲得したアイテムを全て失ってしまいます","7"
		},
		{
			"良いアイテムを手に入れたら無理せず街へ戻る方のが良いでしょう","7"
		},
		{
			"鍛冶屋では\n<color=#ffcc00>装備品を強化</color>することができます","8"
		},
		{
			"装備品を強化するには\n<color=#ffcc00>強化石</color>が必要になります","8"
		},
		{
			"強化石は敵がドロップしますが\nショップで購入することもできます","8"
		},
		{
			"ジョブは街でいつでも変更することができます","9"
		},
		{
			"ジョブを変更すると\n<color=#ffcc00>キャラクターの性能</color>や\n<color=#ffcc00>固有スキル</color>が変わります","9"
		},
		{
			"<color=#ffcc00>連続ジャンプの回数</color>や\n<color=#ffcc00>足の速さも変わる</color>ので\n攻略中のステージにあったジョブに\n変更するといいでしょう","9"
		},
		{
			"アビリティを習得していくことで\n新しいジョブが解放されます","9"
		},
		{
			"ジョブによって\n<color=#ffcc00>得意な武器</color>が違います","10"
		},
		{
			"得意な武器を装備すると\n<color=#ffcc00>攻撃力上昇効果が1.2倍になる</color>ので\n主力武器によってジョブを変えても\nいいかもしれません","10"
		},

		{"アビリティは\nアビリティポイントを使って\n習得できます","11"},
		{"アビリティポイントは\n<color=#ffcc00>レベルアップする度に\n1pt獲得できます</color>","11"},
		{"回復薬は\n<color=#ffcc00>HPが0になった時に\n自動で使用されます</color>","12"},
		{"回復薬は\n宝箱やショップで手に入ります","12"},
		{"天下一無双会は\n無双塔の地下にある\n<color=#ffcc00>地下闘技場</color>で行われています","13"},
		{"あなたの最終目標は\nこの地下闘技場で\n絶対王者として君臨する\n<color=#ffcc00>無双ランク1位の\nラディオンを倒す</color>ことです","13"},
		{"ただ\nいきなりラディオンに\n挑めるわけではありません","13"},
		{"下位のランカーを\n一人ずつ倒して\n上位ランカーに\n挑めるようになりましょう","13"},
		{"試合は\nあなたとランカーの\n一対一で行われます","13"},
		{"どちらかが\n<color=#ffcc00>戦闘不能になると試合終了</color>です","13"},
		{"なお\n地下闘技場では\n<color=#ffcc00>回復薬は使えない</color>ので\n注意してください","13"},

		{"敵の頭上に\n<color=#ffcc00>ドクロマークが表示されると\nヘビーアッタクを使ってきます</color>","14"},
		{"ヘビーアタックは\n<color=#ffcc00>チャージ攻撃で\nパリィをすることができません</color>","14"},
		{"敵がヘビーアタックを\n使ってきたときは\n避けるかスキルを当てて\nキャンセルさせましょう","14"}
	};

	/// <summary>
	/// Rows follow the same layout as HelpTextJP, but each topic has its own page count, so the row
	/// indices differ between the two tables.
	/// </summary>
	private string[,] HelpTextEn={
		{
			"Movement and regular attacks are performed automatically.","0"
		},
		{
			"Use the bottom right button for a charge attack.","0"
		},
		{
			"Use the bottom left button to jump.","0"
		},
		{
			"You can jump up to two times in a row.","0"
		},
		{
			"Charge attacks are very useful!","1"
		},
		{
			"During a charge attack, you become invincible and have stronger attack power.","1"
		},
		{
			"Enemies you hit with your charge will go flying.","1"
		},
		{
			"You can also repel enemies’ long-range attacks and parry them.","1"
		},
		{
			"However, you cannot use a charge attack again until it is recast.","1"
		},
		{
			"When an enemy attacks you, you’ll see an exclamation point above their head.","2"
		},
		{
			"If you launch charge attacks at them at this time, you can parry their attacks.","2"
		},
		{
			"Parrying renders your enemies defenseless.","2"
		},
		{
			"When an enemy is defenseless, your attacks do 1.5x damage.","2"
		},
		{
			"A successful parry will also recast your charge attack.","2"
		},
		{
			"Remember: land a parry, and you can immediately fire a charge attack.","2"
		},
		{
			"Tap the skill icons to use your skills.","3"
		},
		{
			"One you use a skill, you must wait for it to be recast.","3"
		},
		{
			"You can repel long-range attacks by landing several normal attacks or using a charge attack.","4"
		},
		{
			"- Hit repeated attacks or fell multiple enemies in a row, or land parries, to get a bonus. This increases the chance of an enemy dropping items.","5"
		},
		{
			"The higher your chain, the more the drop rate increases.","5"
		},
		{
			"The drop rate decreases each second and resets if you take damage.","5"
		},
		{
			"Clearing a stage gives you the choice to proceed or go back to town.","6"
		},
		{
			"Going back to town lets you bring back your loot with you.","6"
		},
		{
			"If you proceed, you will do battle on the next stage.","6"
		},
		{
			"Each floor contains three stages. Clear all of them to beat the floor.","6"
		},
		{
			"Once you clear a floor, you can revisit it directly from the town.","6"
		},
		{
			"But if you get defeated, note that you’ll lose all of the loot you got.","6"
		},
		{
			"Also note that cleared floors will become flat, so if you are getting tired of jumping around to collect loot, try returning to old floors to pick up items.","6"
		},
		{
			"Well, looks like you were defeated.","7"
		},
		{
			"When you lose, entering the tower will cause all of your equipment to be lost.","7"
		},
		{
			"If you find good loot, don’t overdo it. Head back to town to store it.","7"
		},
		{
			"You can power up your equipment at the blacksmith.","8"
		},
		{
			"You’ll need reinforcing stones to use the blacksmith.","8"
		},
		{
			"These stones are dropped by enemies and sold in the shop.","8"
		},
		{
			"Here you can change your class (job) and learn new abilities.","9"
		},
		{
			"Changing your job will adjust your character’s performance and innate skills.","9"
		},
		{
			"The number of consecutive jumps you can make and your run speed will change. Therefore, you should switch to a class that matches your current strategy.","9"
		},
		{
			"Each class has different weapon proficiencies.","10"
		},
		{
			"If you equip a weapon they are proficient with, your attack increases by .2x. You could also consider changing classes based on your favorite weapons.","10"
		},
		{
			"Abilities can be unlocked using ability points.","11"
		},
		{
			"You gain 1 ability point each time you level up.","11"
		},
		{
			"Recovery salves are used automatically when your HP reaches 0.","12"
		},
		{
			"You can get recovery salves in treasure chests and at the shop.","12"
		},
		{
			"The tournament is held in the underground arena of the Battle Tower.","13"
		},
		{
			"Your ultimate goal is becoming the highest-ranked fighter by overtaking the incumbent, Radion.","13"
		},
		{
			"Yet you aren’t ready to fight him yet.","13"
		},
		{
			"You’ll have to defeat each fighter one by one to reach him.","13"
		},
		{
			"You will face off one-on-one with your opponent.","13"
		},
		{
			"Once one of you is knocked down, the game ends.","13"
		},
		{
			"Note that you cannot use recovery salves here.","13"
		},
		{
			"A skull above an enemy means they’ll perform a heavy attack.","14"
		},
		{
			"Heavy attacks cannot be parried with a charge attack.","14"
		},
		{
			"You can either dodge a heavy attack or use a skill to nullify it.","14"
		}
	};

	/// <summary>
	/// Labels are filled by index, so titleLabel must not have more than 15 entries.
	/// </summary>
	public void ShowHelpList () {

		helpListWindow.SetActive(true);

		for(int i=0; i<titleLabel.Length;i++){
			if(GlobalParam.langage==0){
				titleLabel[i].text=HelpTitleJP[i];
			}
			else{
				titleLabel[i].text=HelpTitleEn[i];
			}
		}
	}

	public void CloseHelpWindow(){
		soundController.SoundPlay(3);
		// Returns from a text page to the topic list.
		helpListWindow.SetActive(true);
		textWindow.SetActive(false);
	}

	/// <summary>
	/// Topic ID of the page being shown. ShowText compares neighbouring rows against it.
	/// </summary>
	private int nowID;
	/// <summary>
	/// Switches from the list to the text window and shows the first row whose ID matches. If no
	/// row matches, the text and buttons keep their previous state.
	/// </summary>
	private void InstanceText(int ID){	
		startNum=0;
		nowID=ID;
		helpListWindow.SetActive(false);
		textWindow.SetActive(true);

		if(GlobalParam.langage==0){
			TitleLabel.text=HelpTitleJP[ID];

			// Linear scan that stops at the first match; any later rows of the topic are reached
			// only through NextButton.
			for(int i=0;i<HelpTextJP.GetLength(0);i++){
				if(int.Parse(HelpTextJP[i,1])==ID){
					startNum=i;
					ShowText(i);
					break;
				}
			}
		}
		else{
			TitleLabel.text=HelpTitleEn[ID];
			
			for(int i=0;i<HelpTextEn.GetLength(0);i++){
				if(int.Parse(HelpTextEn[i,1])==ID){
					startNum=i;
					ShowText(i);
					break;
				}
			}
		}
	}

	/// <summary>
	/// Row index currently displayed. Next and Back move it by one.
	/// </summary>
	private int nowTextNum;
	private void ShowText(int num){
		soundController.SoundPlay(0);
		nowTextNum=num;

		string[,] allHelpData;
		if(GlobalParam.langage==0){
			allHelpData=HelpTextJP;
		}
		else{
			allHelpData=HelpTextEn;
		}
		TextLabel.text=allHelpData[num,0];
		
		// Back is shown only when a previous row exists and belongs to the same topic. For
		// Japanese topic 2, rows 8–13, row 8 hides Back because row 7 is topic 1.
		if(num!=0){
			if(int.Parse(allHelpData[num-1,1])!=nowID){
				backButton.SetActive(false);
			}
			else{
				backButton.SetActive(true);
			}
		}
		else{
			backButton.SetActive(false);
		}
		
		// Next mirrors that rule: row 13 hides Next because row 14 belongs to topic 3, and the
		// last table row always hides it.
		if(num<allHelpData.GetLength(0)-1){
			if(int.Parse(allHelpData[num+1,1])==nowID){
				nextButton.SetActive(true);
			}
			else{
				nextButton.SetActive(false);
			}
		}
		else{
			nextButton.SetActive(false);
		}
	}

	/// <summary>
	/// Relies on ShowText having hidden this button at a topic's last row, so the step stays in
	/// range.
	/// </summary>
	public void NextButton(){
		ShowText(nowTextNum+1);
	}

	public void BackButton(){
		ShowText(nowTextNum-1);
	}

	/// <summary>
	/// Public entry used by HelpButton; it opens the topic through InstanceText.
	/// </summary>
	public void ShowTextList(int id){
		InstanceText(id);
	}

	/// <summary>
	/// Opens the privacy policy page in the platform's browser or handler.
	/// </summary>
	public void PrivacyPolicyJump(){
		string url="https://apps.example/home/privacy-policy";
		Application.OpenURL(url);
	}
}
