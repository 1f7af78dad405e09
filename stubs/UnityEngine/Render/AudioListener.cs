// Stand-in for Unity's UnityEngine.AudioListener: only its enabled switch.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
	}
}
