// Stand-in for DOTween (DG.Tweening): Tween/Tweener, Play, Text.DOText and the Component shortcuts DOPlayBackwards and DOKill.
// Tweens run on scaled time from Engine.TweenStep; no easing (linear).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
	public class Tween
	{
		internal float duration;
		internal float elapsed;
		internal bool isPlaying = true;
		internal UnityEngine.Object target;
		internal Action<float> apply;
	}

	public class Tweener : Tween
	{
	}

	public static class TweenExtensions
	{
		public static T Play<T>(this T t) where T : Tween
		{
			t.isPlaying = true;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		// Types endValue out over the duration: shown characters = elapsed / duration.
		public static TweenerCore<string, string, StringOptions> DOText(this Text target, string endValue, float duration)
		{
			TweenerCore<string, string, StringOptions> t = new TweenerCore<string, string, StringOptions>();
			t.target = target;
			t.duration = duration;
			t.apply = p => target.text = endValue.Substring(0, (int)(endValue.Length * p));
			TweenRunner.Add(t);
			return t;
		}

		// Kills the tweens whose target is the component (as DOText's), not its DOTweenAnimations.
		public static int DOKill(this Component target)
		{
			return TweenRunner.Kill(target);
		}

		// Plays backwards the tweens of the component's GameObject (its DOTweenAnimations).
		public static int DOPlayBackwards(this Component target)
		{
			DOTweenAnimation[] anims = target.GetComponents<DOTweenAnimation>();
			foreach (DOTweenAnimation a in anims) a.DOPlayBackwards();
			return anims.Length;
		}
	}

	// Runs the tweens and the DOTweenAnimations once a frame (Engine.TweenStep), on scaled time.
	internal static class TweenRunner
	{
		static readonly List<Tween> tweens = new List<Tween>();
		static readonly List<DOTweenAnimation> animations = new List<DOTweenAnimation>();

		internal static void Add(Tween t)
		{
			tweens.Add(t);
			Hook();
		}

		internal static void Add(DOTweenAnimation a)
		{
			animations.Add(a);
			Hook();
		}

		internal static int Kill(UnityEngine.Object target)
		{
			return tweens.RemoveAll(t => t.target == target);
		}

		static void Hook()
		{
			Engine.TweenStep -= Step;
			Engine.TweenStep += Step;
		}

		static void Step()
		{
			float dt = Time.deltaTime;
			foreach (Tween t in tweens.ToArray())
			{
				if (t.target == null) { tweens.Remove(t); continue; }
				if (!t.isPlaying) continue;
				t.elapsed += dt;
				float p = t.elapsed + 1e-4f >= t.duration ? 1 : t.elapsed / t.duration;
				t.apply(p);
				if (p >= 1) tweens.Remove(t);
			}
			foreach (DOTweenAnimation a in animations.ToArray())
			{
				if (a == null) { animations.Remove(a); continue; }
				a.Step(dt);
			}
		}
	}
}

namespace DG.Tweening.Core
{
	public class TweenerCore<T1, T2, TPlugOptions> : Tweener
	{
	}
}

namespace DG.Tweening.Plugins.Options
{
	public struct StringOptions
	{
	}
}
