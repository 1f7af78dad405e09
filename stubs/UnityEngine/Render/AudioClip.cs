// Stand-in for Unity's UnityEngine.AudioClip: a named placeholder, no sound.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public AudioClip() { }
		public AudioClip(string name) { this.name = name; }
	}
}
