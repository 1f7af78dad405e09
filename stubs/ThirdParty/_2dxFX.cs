// Stand-in for the 2dxFX sprite effect components (_2dxFX_*): the fields the game sets; nothing is rendered.
using UnityEngine;

public class _2dxFX_Clipping : MonoBehaviour
{
	public float _ClipDown;
}

public class _2dxFX_ColorRGB : MonoBehaviour
{
	public float _ColorR;
	public float _ColorG;
	public float _ColorB;
}

public class _2dxFX_ColorChange : MonoBehaviour
{
}

public class _2dxFX_Lightning : MonoBehaviour
{
}

public class _2dxFX_Blur : MonoBehaviour
{
}
