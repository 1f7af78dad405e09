// Stand-in for Unity's UnityEngine.RuntimeAnimatorController: a named placeholder, no states or clips.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public RuntimeAnimatorController() { }
		public RuntimeAnimatorController(string name) { this.name = name; }
	}
}
