// Stand-in for Unity's UnityEngine.SpriteRenderer: remembers sprite, colour and flips; bounds are 1x1 at the object, scaled.
namespace UnityEngine
{
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool flipX;
		public bool flipY;
	}
}
