/*
 * Sets skill mode and its own slot before the base plate draws.
 */
using UnityEngine;

// 装備中スキル1枠の表示（MaterialPlateのスキル表示を使う）
public class SkillPlate : MaterialPlate {

	public int parkEquipPos;

	public new void InstanceEquipPlate()
	{
		skillFlg = true;
		equipPos = parkEquipPos;
		base.InstanceEquipPlate();
	}
}
