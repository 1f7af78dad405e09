//効果音 値はSoundController.audioSoceの番号
public enum SOUND_NAME
{
	//エリア移動(ホームのエリア移動と同じ音)
	SOUND_BOSSDOWN = 23,
	//ホームへ戻る(同じくエリアを離れる音)
	SOUND_INSTANTDEATH = 23,
}
