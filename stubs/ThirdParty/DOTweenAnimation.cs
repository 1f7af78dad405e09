// Stand-in for DOTween Pro's DG.Tweening.DOTweenAnimation component: a tween of `duration` seconds (scaled time)
// that plays forward on Awake and then forward/backwards/restart on call. It animates nothing; `progress` is 0..1.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		public float duration = 1;

		float position;
		int direction;

		public float progress { get { return position; } }

		void Awake()
		{
			direction = 1;
			TweenRunner.Add(this);
		}

		public void DOPlayForward()
		{
			direction = 1;
		}

		public void DOPlayBackwards()
		{
			direction = -1;
		}

		public void DORestart()
		{
			position = 0;
			direction = 1;
		}

		internal void Step(float dt)
		{
			if (direction == 0) return;
			float end = direction > 0 ? 1 : 0;
			position = duration <= 0 ? end : position + direction * dt / duration;
			if (Mathf.Abs(end - position) < 1e-4f || (position - end) * direction > 0) { position = end; direction = 0; }
		}
	}
}
