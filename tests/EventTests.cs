/*
 * Plays the Event scene's opening and ending text through host commands on a fresh save. The tests
 * check the lines shown, the click sound, the skip button and the move to Home. StartEvent sets
 * GlobalParam.endingFlg and langage before the load; the expected strings show that 0 gives the
 * Japanese text and 1 the English.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EventTests
{
	static OpningControoler StartEvent (bool ending, int langage) {
		Play.Fresh();
		// The save that Home's first run makes before it plays the opening.
		GetState.GameDataInstance();
		GlobalParam.endingFlg = ending;
		GlobalParam.langage = langage;
		Play.Load("Event");
		return Play.Find<OpningControoler>();
	}

	[Fact]
	public void OpeningTypesEachLineAfterAClickAndGoesHomeAfterTheLast () {
		OpningControoler opning = StartEvent(false, 0);
		// The click at 2 s is ignored. At 4.5 s the first line and size 80 remain, and no sound
		// has played yet.
		Play.Run("wait 2");
		Play.Run("click");
		Play.Run("wait 2.5");
		// A click in the first 3 s is ignored: the first line is still there.
		Assert.Equal("- 無 双 -", opning.TextLabel.text);
		Assert.Equal(80, opning.TextLabel.fontSize);
		Assert.Empty(opning.GetComponent<AudioSource>().Played);
		Play.Run("click");
		Assert.Equal(new[] { "click" }, opning.GetComponent<AudioSource>().Played);
		Play.Run("wait 4");
		Assert.Equal("生物として\n\n生まれたからには\n\n誰でも一度は夢見る\n\n「無双」", opning.TextLabel.text);
		Assert.Equal(60, opning.TextLabel.fontSize);
		// Ten more click-and-wait rounds run past the last line. The skip button then hides, and
		// Home loads 2 s later.
		for(int i = 0; i < 10; i++){
			Play.Run("click");
			Play.Run("wait 3.1");
		}
		Assert.False(opning.skipButton.activeSelf);
		Assert.True(opning.backFeed.activeSelf);
		Play.Run("wait 2");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void SkipEndsTheOpeningAndLoadsHomeTwoSecondsLater () {
		OpningControoler opning = StartEvent(false, 1);
		Play.Run("wait 1.5");
		Play.Run("tap OpningControoler.SkipButton");
		Assert.False(opning.TextLabel.gameObject.activeSelf);
		Assert.True(opning.backFeed.activeSelf);
		// Skipped at 1.5 s: the level is still Event 1.9 s later and is Home by 2.1 s.
		Play.Run("wait 1.9");
		Assert.Equal("Event", Application.loadedLevelName);
		Play.Run("wait 0.2");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void EndingShowsTheThankYouWindowAndSavesTheClear () {
		// In Japanese the slow shout (row 8) does not type over the line after it.
		OpningControoler ja = StartEvent(true, 0);
		Play.Run("wait 3.1");
		for(int i = 0; i < 9; i++){
			Play.Run("click");
			Play.Run("wait 3.1");
		}
		Play.Run("wait 1");
		Assert.Equal("その姿は\n\n無双者たちの間で\n\n語り継がれることとなるだろう", ja.TextLabel.text);

		OpningControoler opning = StartEvent(true, 1);
		Play.Run("wait 4.5");
		Assert.Equal("You finally\n\nbecame the crowned warrior.", opning.TextLabel.text);
		// In the ending, skip opens the thank-you window instead of loading Home.
		Play.Run("tap OpningControoler.SkipButton");
		Assert.True(opning.endingWindow.activeSelf);
		Assert.Equal("Thank you for playing the game up to this point!", opning.endingWindow.GetComponentInChildren<Text>().text);
		Play.Run("tap OpningControoler.EndingButton");
		Assert.Equal(1, PlayerPrefs.GetInt("EndingFlg"));
		Assert.False(GlobalParam.endingFlg);
		Play.Run("wait 3.1");
		Assert.Equal("Home", Application.loadedLevelName);
	}
}
