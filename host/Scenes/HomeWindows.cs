/*
 * Builds the home scene's status window, the equip and skill lists it opens, the set-skill window
 * and the equip/strengthen dialog, and stores each in fields of home and of each other so the
 * windows can reach one another. BuildWindows has to run first: it creates materialCell, the cell
 * prefab that MaterialList and SkillList give their scrollers, and it calls those two helpers only
 * after setting it. Tabs extends a list made by MaterialList and relies on the two-entry
 * sortButton array that MaterialList creates.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;
using B = Build;
using static Build;

/// <summary>
/// Home's status window and the item and skill lists: the status ("weapon level-up") window, the
/// equip list, the skill lists, the set-skill window and the equip / strengthen dialog.
/// </summary>
public static partial class HomeScene
{
	/// <summary>
	/// The 600 x 250 cell prefab shared by every list built here. It is null until BuildWindows
	/// sets it, so calling MaterialList or SkillList before that leaves their scrollers with a null
	/// cell.
	/// </summary>
	static MaterialPlate materialCell;

	static void BuildWindows () {
		// Created before either list helper runs further down, because both read materialCell.
		materialCell = Plate<MaterialPlate>(B.Prefab("MaterialPlate"), false);
		materialCell.gameObject.AddComponent<RectTransform>().sizeDelta = new Vector2(600f, 250f);

		WeaponLevelUpWindow status = B.Add<WeaponLevelUpWindow>("WeaponLevelUpWindow", canvas, false);
		home.weaponLevelUpWindow = status;
		// One object serves as both the level-up window and the equip window, so both home fields
		// point to the same component.
		home.materialEqipeWindow = status;
		status.setting = setting;
		status.icon = Img("icon", status.gameObject);
		status.unitSprite = B.Sprites("unitIcon", 6);
		status.paramText = Labels("paramText", status.gameObject, 9);
		status.materialAddSprite = B.Sprite("materialAdd");
		status.materialKoukaText = B.Label("materialKoukaText", status.gameObject);

		GameObject uniq = B.Obj("uniqSkill", status.gameObject);
		status.uniqSkillSprite = Img("icon", uniq);
		status.UniqSkillText = Labels("UniqSkillText", uniq, 3);

		// Equipment slots: the 3 base ones and the 2 that abilities unlock.
		int slots = 5;
		status.materilaButton = new GameObject[slots];
		status.materialSprite = new Image[slots];
		status.materialShaineSprite = new Image[slots];
		status.reartyText = new Text[slots];
		status.materialNameText = new Text[slots];
		for(int i = 0; i < slots; i++){
			// The final argument is true only for slot indexes below Global.WEAPON.MAX_VALUE; the
			// remaining slots of the five get false. The index i goes with the handler so
			// MaterialChangeButton knows which slot was pressed.
			GameObject button = status.materilaButton[i] = B.Button("materialButton_" + i, status.gameObject, status.MaterialChangeButton, i, i < (int)Global.WEAPON.MAX_VALUE).gameObject;
			status.materialShaineSprite[i] = Img("shaine", button);
			status.materialSprite[i] = Img("sprite", button);
			status.reartyText[i] = B.Label("rearty", button);
			status.materialNameText[i] = B.Label("name", button);
		}

		// Skill slots: 0 is the unit's own skill (shown above), 1..3 the ones set here.
		int skills = 4;
		status.skillButton = new GameObject[skills];
		status.skillSprite = new Image[skills];
		status.skillShaineSprite = new Image[skills];
		status.skillReartyText = new Text[skills];
		status.skillNameText = new Text[skills];
		for(int i = 0; i < skills; i++){
			// Slot 0 always gets false for the final argument, as do indexes at or above
			// Global.SKILLPOS.MAX_VALUE. Only indexes from 1 up to that limit get true.
			GameObject button = status.skillButton[i] = B.Button("skillButton_" + i, status.gameObject, status.SetSkillButton, i, i > 0 && i < (int)Global.SKILLPOS.MAX_VALUE).gameObject;
			status.skillShaineSprite[i] = Img("shaine", button);
			status.skillSprite[i] = Img("sprite", button);
			status.skillReartyText[i] = B.Label("rearty", button);
			status.skillNameText[i] = B.Label("name", button);
		}
		B.Button("UnitAbirtyButton", status.gameObject, status.ShowUnitAbirty);
		B.Button("CloseButton", status.gameObject, home.CloseMaterialEquipeWindow);

		// The equip list, opened from a slot.
		MaterialWindow equip = status.materialWindow = MaterialList("EquipMaterialWindow", canvas);
		equip.equipMaterialPlate = Plate<MaterialPlate>(B.Obj("equipMaterialPlate", equip.gameObject), false);
		equip.equipMaterialPlate.setting = setting;
		equip.equipMaterialPlate.materialWindow = equip;
		// The label is a Text added to the mode button's own object, not to a child.
		equip.parkChangeButtonLabel = B.Button("WindowModeChangeButton", equip.gameObject, equip.WindowModeChangeButton).gameObject.AddComponent<Text>();
		B.Button("CloseButton", equip.gameObject, equip.CloseMaterialWindow, true);

		// The skill list for the slots; the status window and the set-skill window share it.
		SkillWindow skills_ = SkillList("SkillWindow", canvas);
		// Home, the status window and the set-skill window further down all hold this one
		// SkillWindow, so a change to it is seen from all three.
		home.skillWindow = skills_;
		status.skillWindow = skills_;
		skills_.equipMaterialPlate = Plate<MaterialPlate>(B.Obj("equipMaterialPlate", skills_.gameObject), true);
		skills_.equipMaterialPlate.setting = setting;
		skills_.equipMaterialPlate.skillWindow = skills_;
		B.Button("CloseButton", skills_.gameObject, skills_.CloseSkillWindow, true);

		SetSkillWindow setSkill = B.Add<SetSkillWindow>("SetSkillWindow", canvas, false);
		home.setSkillWindow = setSkill;
		setSkill.setting = setting;
		setSkill.skillWindow = skills_;
		// All three arrays have four entries and line up by index with the status window's skill
		// slots.
		setSkill.skillPlate = new SkillPlate[skills];
		setSkill.nonEquipeSkillButton = new GameObject[skills];
		setSkill.dontUnlockSkillButton = new GameObject[skills];
		for(int i = 0; i < skills; i++){
			SkillPlate plate = setSkill.skillPlate[i] = Plate<SkillPlate>(B.Obj("skillPlate_" + i, setSkill.gameObject, false), true);
			plate.setting = setting;
			// Plate 0 gets no click handler. Plates 1 to 3 call SetSkillButton with their own
			// index.
			if(i > 0){
				plate.gameObject.AddComponent<Button>().onClick.AddListener(setSkill.SetSkillButton, i);
			}
			setSkill.nonEquipeSkillButton[i] = B.Button("nonEquipeSkillButton_" + i, setSkill.gameObject, setSkill.SetSkillButton, i, false).gameObject;
			setSkill.dontUnlockSkillButton[i] = B.Obj("dontUnlockSkillButton_" + i, setSkill.gameObject, false);
		}
		B.Button("CloseButton", setSkill.gameObject, home.CloseSkillSetWindow);

		// Equip / strengthen dialog, over the lists.
		EpuipeYesNoWindow dialog = B.Add<EpuipeYesNoWindow>("EpuipeYesNoWindow", canvas, false);
		home.epuipeYesNoWindow = dialog;
		dialog.setting = setting;
		dialog.text = B.Label("text", dialog.gameObject);
		// Entry 0 takes the five parameter title/value label pairs and entry 1 the two skill
		// lines, so the labels below are parented by these indexes.
		dialog.textObj = Objs("textObj", dialog.gameObject, 2, true);
		dialog.paramTitileText = Labels("paramTitileText", dialog.textObj[0], 5);
		dialog.paramText = Labels("paramText", dialog.textObj[0], 5);
		dialog.skillObjText = Labels("skillObjText", dialog.textObj[1], 2);
		B.Button("YesButton", dialog.gameObject, dialog.YesButton);
		B.Button("NoButton", dialog.gameObject, dialog.NoButton);
	}

	/// <summary>
	/// An item list (MaterialWindow) with its sort button; the caller adds what its kind needs.
	/// </summary>
	static MaterialWindow MaterialList (string name, GameObject parent) {
		MaterialWindow window = B.Add<MaterialWindow>(name, parent, false);
		window.setting = setting;
		ScrollerController list = window.scrollerController = B.Add<ScrollerController>("ScrollerController", window.gameObject);
		list.m_scroller = Scroller("Scroller", window.gameObject);
		list.m_cellPrefab = materialCell;
		window.sortText = B.Label("sortText", window.gameObject);
		// Entry 1 is left null here and filled by Tabs with the skill sort button. A list that
		// never goes through Tabs keeps a null second entry.
		window.sortButton = new GameObject[] { B.Button("SortButton", window.gameObject, window.SortButton).gameObject, null };
		return window;
	}

	/// <summary>
	/// A skill list (SkillWindow) with its sort button.
	/// </summary>
	static SkillWindow SkillList (string name, GameObject parent) {
		SkillWindow window = B.Add<SkillWindow>(name, parent, false);
		window.setting = setting;
		ScrollerController list = window.scrollerController = B.Add<ScrollerController>("ScrollerController", window.gameObject);
		list.m_scroller = Scroller("Scroller", window.gameObject);
		list.m_cellPrefab = materialCell;
		// The scroller and the window receive the same materialCell reference.
		window.m_cellPrefab = materialCell;
		window.sortText = B.Label("sortText", window.gameObject);
		B.Button("SortButton", window.gameObject, window.SortButton);
		return window;
	}

	/// <summary>
	/// The four tabs of the strengthen and sell lists (weapons, armour, accessories, skills). A tab
	/// to the items also hides the skill list, which lies over the item list.
	/// </summary>
	static void Tabs (MaterialWindow window, SkillWindow skills, UnityEngine.Events.UnityAction<int> change) {
		// Expects a window made by MaterialList: the last step writes sortButton[1], which exists
		// only because MaterialList creates a two-entry array.
		window.skillWindow = skills;
		window.tab = new Image[4];
		window.tabText = new Text[4];
		window.tabButton = new Button[4];
		for(int i = 0; i < 4; i++){
			Button button = window.tabButton[i] = B.Button("tab_" + i, window.gameObject, change, i);
			if(i < 3){
				button.onClick.AddListener(skills.gameObject.SetActive, false);
			}
			window.tab[i] = button.gameObject.AddComponent<Image>();
			window.tabText[i] = B.Label("Text", button.gameObject);
		}
		// The skill list's SortButton handler is put on a new object in the item window and stored
		// as the window's second sort entry, with false passed to B.Button.
		window.sortButton[1] = B.Button("SkillSortButton", window.gameObject, skills.SortButton, false).gameObject;
	}
}
