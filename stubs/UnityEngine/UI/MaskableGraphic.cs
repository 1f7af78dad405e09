// Stand-in for Unity's UnityEngine.UI.MaskableGraphic: the base of Text and Image (no masking here).
namespace UnityEngine.UI
{
	public class MaskableGraphic : Graphic
	{
	}
}
