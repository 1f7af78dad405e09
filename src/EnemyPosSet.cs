using UnityEngine;

//フロアに置く敵の出現位置マーカー
public class EnemyPosSet : MonoBehaviour {

	//0-3 敵のプール 4,5 宝箱
	public int enemyType;

	//ボスの出現位置
	public bool bossFlg;

	//EnemyDatasの15列目の動きを使う
	public bool anotherMoveTypeFlg;
}
