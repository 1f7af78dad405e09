/*
 * Builds the Event scene from empty objects: a canvas and one OpningControoler, whose fields
 * receive the sounds, the scene figures, the text, the skip and ending controls and the fades,
 * most of them starting inactive.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// The Event scene: the opening and ending story, run by OpningControoler.
/// </summary>
public static class EventScene
{
	public static void Build () {
		GameObject canvas = global::Build.Obj("Canvas");
		GameObject controoler = global::Build.Obj("OpningControoler");
		// The controller's own object carries the click AudioSource; the SE source used with
		// audioClip is a separate child object.
		AudioSource clickSound = controoler.AddComponent<AudioSource>();
		clickSound.clip = global::Build.Clip("click");
		OpningControoler opning = controoler.AddComponent<OpningControoler>();

		opning.audioClip = global::Build.Clips("se", 2);
		opning.audio = global::Build.Add<AudioSource>("SE", controoler);
		opning.BGM = global::Build.Clips("bgm", 2);

		// The BGM holder is a tagged prefab set up the same way as in Build.Sound, and it stays
		// out of the scene until it is instantiated.
		GameObject bgm = global::Build.Prefab("BGMObj");
		bgm.tag = "BGMObj";
		bgm.AddComponent<AudioSource>();
		bgm.AddComponent<AudioDontDestroy>();
		opning.instanceBGMObj = bgm;

		opning.seenObj = global::Build.Obj("seenObj", canvas, false);
		opning.enemySprite = global::Build.Add<SpriteRenderer>("enemy", opning.seenObj);
		opning.enemyAnime = opning.enemySprite.gameObject.AddComponent<Animator>();
		opning.playerAnime = global::Build.Add<Animator>("player", opning.seenObj);
		opning.slashEff = global::Build.Obj("slashEff", opning.seenObj, false);

		opning.TextLabel = global::Build.Label("TextLabel", canvas, false);
		opning.TextLabel.gameObject.AddComponent<DOTweenAnimation>();

		opning.skipButton = global::Build.Button("skipButton", canvas, opning.SkipButton).gameObject;
		opning.endingWindow = global::Build.Obj("endingWindow", canvas, false);
		global::Build.Label("Text", opning.endingWindow);
		// The ending button is not stored in any field; it can only be reached through
		// endingWindow, which starts hidden.
		global::Build.Button("EndingButton", opning.endingWindow, opning.EndingButton);
		opning.feed = global::Build.Obj("feed", canvas, false);
		opning.backFeed = global::Build.Obj("backFeed", canvas, false);
	}
}
