// Stand-in for Unity's UnityEngine.RigidbodyConstraints2D (flags, Unity's values).
namespace UnityEngine
{
	[System.Flags]
	public enum RigidbodyConstraints2D
	{
		None = 0,
		FreezePositionX = 1,
		FreezePositionY = 2,
		FreezePosition = 3,
		FreezeRotation = 4,
		FreezeAll = 7
	}
}
