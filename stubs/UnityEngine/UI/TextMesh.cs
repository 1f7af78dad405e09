// Stand-in for Unity's UnityEngine.TextMesh (3D text): src only declares a field of it, so no members.
namespace UnityEngine
{
	public class TextMesh : Component
	{
	}
}
