// Stand-in for NGUI's TweenPosition: moves transform.localPosition from `from` to `to` (see UITweener).
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f)
	{
		transform.localPosition = from * (1f - f) + to * f;
	}
}
