//効果音 値はSoundController.audioSoceの番号
public class SOUND
{
	/// <summary>
	/// Only these seven sound numbers are named here.
	/// </summary>
	public enum ID
	{
		SFX_5 = 5,
		SFX_6 = 6,
		SFX_21 = 21,
		SFX_22 = 22,
		SOUND_VOICE_44 = 44,
		SOUND_VOICE_45 = 45,
		SOUND_VOICE_46 = 46,
	}
}
