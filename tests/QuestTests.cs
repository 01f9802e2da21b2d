/*
 * Tests a quest from end to end in a level built by Level(). Entering a challenge area opens the
 * quest panel. Accepting it pauses the game through a countdown before the timer starts. Entering
 * the quest's target then completes it, and its rewards are paid. A second test lets the timer run
 * out and checks the failed panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A quest from the challenge area to the rewards, and the timeout that fails it.</summary>
public class QuestTests : GameTest
{
	[Fact]
	public void QuestRunsFromTheChallengeAreaToItsRewards()
	{
		Level();
		GameObject area = Make("ChallengeArea1", "Untagged", typeof(BoxCollider), typeof(ChallengeAreasController));
		// The area is put under the ChallengeAreas object, so the whole group can be checked as
		// removed while the quest runs and restored after it ends.
		area.transform.SetParent(GameObject.FindWithTag("ChallengeAreas").transform);
		GameObject newspaper = Make("NewsPaper", "Untagged", typeof(BoxCollider), typeof(NewsPaperController));
		Frame();

		Enter(area, pet);
		Frame();
		Assert.True(Printed("sound: challengeArea"));
		Assert.Equal("Find today's newspaper.", Get<Text>("lbl_QuestDescription").text);
		// Accepting is done by calling the Yes button's dialogue callback directly.
		GameObject.Find("QuestPickPanel(Clone)/Container/btn_Yes").GetComponent<QuestPanelCalloutController>().DialogueCallback();
		Frame();
		Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
		Assert.Null(GameObject.FindWithTag("ChallengeAreas"));
		Assert.True(Variables.isPaused);
		// While the countdown runs, the panel, the challenge areas and the joystick are all gone.
		Assert.Null(GameObject.FindWithTag("Joystick"));

		// The countdown runs its four steps while the game is paused, then the timer starts.
		Run(6.1f);
		Assert.False(Variables.isPaused);
		Assert.NotNull(GameObject.FindWithTag("Joystick"));
		Assert.True(Variables.isChallenge1On);
		Assert.Equal(1, Get<CanvasGroup>("bg_Time").alpha);
		Run(1);
		Assert.Equal("0:58", Get<Text>("lbl_TimeHUD").text);

		// Reaching the newspaper completes the quest, and the challenge areas return.
		Enter(newspaper, pet);
		Assert.Contains("Breaking News", Banner);
		AssertCompleted(0, 0);
		Assert.NotNull(GameObject.FindWithTag("ChallengeAreas"));
		// 2.1 seconds later the completion panel shows score 100. The player holds 50 coins, 1 gem
		// and 100 score, and currentChallenge1 is saved as 1.
		Run(2.1f);
		Assert.Equal("100", GameObject.Find("QuestComplete(Clone)/Panel/lbl_Score").GetComponent<Text>().text);
		Assert.Equal(new[] { 50, 1, 100 }, new[] { UserPrefs.totalCoins, UserPrefs.totalGems, UserPrefs.totalScore });
		Assert.Equal("50", Get<Text>("lbl_CoinsHUD").text);
		Assert.Equal(1, PlayerPrefs.GetInt("currentChallenge1"));
	}

	[Fact]
	public void TimeoutFailsTheQuestAndReopensThePanel()
	{
		Level();
		StartQuest(0, 1);
		// After 58 seconds the timer reads 0:02; 3.1 more seconds pass the end.
		Run(58);
		Assert.Equal("0:02", Get<Text>("lbl_TimeHUD").text);
		Run(3.1f);

		// After the timeout, both challenge flags are cleared. The panel reopens with the failure
		// heading and the Yes button hidden at alpha 0.
		Assert.False(Variables.isChallengeOn || Variables.isChallenge1On);
		Assert.Equal(1, UserPrefs.currentChallenge1);
		Assert.Equal("CHALLENGE FAILED!", GameObject.Find("QuestPickPanel(Clone)/Container/lbl_QuestHeading").GetComponent<Text>().text);
		Assert.Equal(0, GameObject.Find("QuestPickPanel(Clone)/Container/btn_Yes").GetComponent<CanvasGroup>().alpha);
		Assert.True(Variables.questSuccessful);
		// The reopened panel closes on its own within 5.1 seconds, and no coins have been granted.
		Run(5.1f);
		Assert.Null(GameObject.FindWithTag("QuestPickPanel"));
		Assert.Equal(0, UserPrefs.totalCoins);
	}
}
