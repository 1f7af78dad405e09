// Stand-in for NGUI's UITweener, the base of TweenScale / TweenPosition: a factor 0..1 moved over `duration`
// from Update on scaled time; when it reaches the end the component disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;

	float factor;
	bool forward = true;

	protected abstract void Sample(float f);

	void Update()
	{
		factor += (duration > 0 ? Time.deltaTime / duration : 1) * (forward ? 1 : -1);
		bool done = forward ? factor >= 1 - 1e-4f : factor <= 1e-4f;
		factor = done ? (forward ? 1 : 0) : Mathf.Clamp01(factor);
		Sample(factor);
		if (done) enabled = false;
	}

	public void Play(bool forward = true)
	{
		this.forward = forward;
		enabled = true;
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	// Back to the start of the last direction played (NGUI: 1 after PlayReverse).
	public void ResetToBeginning()
	{
		factor = forward ? 0 : 1;
		Sample(factor);
	}
}
