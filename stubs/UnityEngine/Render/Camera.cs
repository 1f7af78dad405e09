// Stand-in for Unity's UnityEngine.Camera: view settings only. The camera tagged MainCamera gives the
// view rectangle for OnBecameInvisible (centre at its position, half height orthographicSize, screen aspect).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;
		public Color backgroundColor;
	}
}
