//共通の定数
public class Global
{
	//装備枠 ItemDatasの装備部位 0武器 1防具 2アクセサリー、MAX_VALUEは基本の装備数
	public enum WEAPON { SWORD, WING, TAIL, MAX_VALUE = 3 }

	//得意武器 99は全て
	public enum ELEMENT { MUGEN = 99 }

	//基本のスキル装備数
	public enum SKILLPOS { MAX_VALUE = 2 }
}
