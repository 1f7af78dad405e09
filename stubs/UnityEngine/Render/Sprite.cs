// Stand-in for Unity's UnityEngine.Sprite: a named placeholder, no image.
namespace UnityEngine
{
	public class Sprite : Object
	{
		public Sprite() { }
		public Sprite(string name) { this.name = name; }
	}
}
