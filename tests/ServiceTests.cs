/*
 * Drives pausing, scoring, ads and the Twitter share through the game's own listener scripts on a
 * built level. Each test then checks HUD labels, game state, saved PlayerPrefs and printed engine
 * output. Run advances simulated seconds and Frame advances one frame. Printed searches the lines
 * written when ads or Twitter are called, which is how those calls are observed.
 */
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Pausing, points, ads and the Twitter share, through the scripts that use them.</summary>
public class ServiceTests : GameTest
{
	[Fact]
	public void PauseStopsTheQuestTimerAndResumeRestartsIt()
	{
		Level();
		// The resume button is attached to the LevelExit prefab so the pause pop-up spawned later
		// has a listener to click.
		Child(Prefab("uGUIMenus/LevelExit", "LevelExit"), "btn_Resume", "Untagged", typeof(LevelExitListener));
		StartQuest(0, 0);
		Run(1);
		// One second in, the HUD reads 0:58. Three paused seconds must leave it there, and two
		// resumed seconds take it to 0:56.
		Assert.Equal("0:58", Get<Text>("lbl_TimeHUD").text);

		manager.GetComponent<EventHandler>().OnPauseClick();
		Run(3);
		Assert.Equal(GameManager.GameState.PAUSEMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Equal("0:58", Get<Text>("lbl_TimeHUD").text);

		GameObject.Find("LevelExit(Clone)/btn_Resume").GetComponent<LevelExitListener>().BtnOnClick();
		Run(2);
		Assert.Equal("0:56", Get<Text>("lbl_TimeHUD").text);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
		// Resuming must also remove the pause pop-up.
		Assert.Null(GameObject.FindWithTag("LevelExit"));
	}

	[Fact]
	public void BreakingAShatterableRaisesTheScore()
	{
		Level();
		GameObject bottle = Make("Bottle", "Untagged", typeof(Rigidbody), typeof(ConstantForce), typeof(ShatterTool), typeof(ShatterScatterScript));
		Frame();
		// The bottle hitting the floor must add 10 points, show them on the HUD and save them,
		// leaving two ShatterScatterScript objects.
		Hit(bottle, Make("Floor", "Floor"));
		Frame();
		Assert.Equal(10, UserPrefs.totalScore);
		Assert.Equal("10", Get<Text>("lbl_PointsHUD").text);
		Assert.Equal(10, PlayerPrefs.GetInt("totalScore"));
		Assert.Equal(2, Object.FindObjectsOfType(typeof(ShatterScatterScript)).Length);
	}

	[Fact]
	public void NoAdIsAskedForOnceAdsAreRemoved()
	{
		Level();
		GameObject area = Make("ChallengeArea2", "Untagged", typeof(ChallengeAreasController));
		Enter(area, pet);
		Frame();
		GameObject.Find("QuestPickPanel(Clone)/Container/btn_Yes").GetComponent<QuestPanelCalloutController>().DialogueCallback();
		// The first quest start asks for an interstitial, which is the baseline the second pass is
		// compared against.
		Assert.True(Printed("ad: interstitial requested"));
		Run(7);
		// The challenge list is shown and isChallengeOn cleared so the same area can start a quest
		// again.
		SingletonForScripts<ChallengeManager>.Instance.showChallenges();
		Variables.isChallengeOn = false;

		Label("lbl_CoinsStoreMenu");
		Label("lbl_GemsStoreMenu");
		Make("btn_RemoveAds", "Untagged", typeof(StoreMenuListener)).GetComponent<StoreMenuListener>().Removeads();
		// Output is cleared so the later Printed check sees only lines from the second quest
		// start.
		Engine.Output.Clear();
		Enter(area, pet);
		Frame();
		GameObject.Find("QuestPickPanel(Clone)/Container/btn_Yes").GetComponent<QuestPanelCalloutController>().DialogueCallback();
		Frame();
		Assert.False(Printed("ad:"));
		// Removing ads is stored as isIgnoreAds set to 1.
		Assert.Equal(1, PlayerPrefs.GetInt("isIgnoreAds"));
	}

	[Fact]
	public void TwitterShareGrantsItsGemOnce()
	{
		Level();
		GameObject social = Make("SocialManager", "SocialManager", typeof(SocialManager), typeof(SocialManagerLocalize));
		GameObject popUp = Prefab("uGUIMenus/TweetPopup", "TweetPopup");
		Child(popUp, "TweetField", "TweetField", typeof(InputField), typeof(SocialManagerLocalize));
		Child(popUp, "btnPostTweet", "Untagged", typeof(SocialManagerListener));
		SocialManagerListener twitter = Make("btn_Twitter", "Untagged", typeof(SocialManagerListener)).GetComponent<SocialManagerListener>();
		Make("img_Share", "Untagged", typeof(CanvasGroup));
		Frame();

		// Sharing twice must still leave totalGems at 1, so only the first post grants the gem.
		for (int share = 0; share < 2; share++)
		{
			twitter.BtnOnClick();
			Frame();
			Assert.Contains("Are you a mischievous dog?", GameObject.Find("TweetPopup(Clone)/TweetField").GetComponent<InputField>().text);
			GameObject.Find("TweetPopup(Clone)/btnPostTweet").GetComponent<SocialManagerListener>().BtnOnClick();
			Frame();
			Assert.Null(GameObject.FindWithTag("TweetPopup"));
		}
		Assert.True(Printed("twitter: signed in"));
		Assert.True(Printed("twitter: posted \"Are you a mischievous dog?"));
		Assert.Equal(1, UserPrefs.totalGems);
		Assert.Equal("1", Get<Text>("lbl_GemsHUD").text);
		Assert.True(UserPrefs.gemAwardedOnTwitterShare);
		// After sharing, the share image is hidden by an alpha of 0.
		Assert.Equal(0, GameObject.Find("img_Share").GetComponent<CanvasGroup>().alpha);
	}
}
