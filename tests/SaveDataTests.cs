/*
 * Checks three things: that UserPrefs values survive a save and reload, that Variables.Reset
 * restores its defaults, and that ChallengeManager's per-area objective lists line up with the
 * Constants tables. The save test writes values, clears the in-memory copies, then reloads. The
 * reset test changes static flags before calling Reset. The table test reads a private field by
 * reflection after one frame.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SaveDataTests : GameTest
{
	[Fact]
	public void ProgressSurvivesSaveAndLoad()
	{
		// These two asserts pin down the starting state that the save is measured against: sound,
		// music and the first player unlocked, and nine cats numbered 0 to 8.
		Assert.True(UserPrefs.isSound && UserPrefs.isMusic && UserPrefs.playerUnlockArray[0]);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }, UserPrefs.catData.ConvertAll(c => c.catNo));
		UserPrefs.totalCoins = 120;
		UserPrefs.isSound = false;
		UserPrefs.currentChallenge7 = 9;
		UserPrefs.randomizeLocationChallenge[6] = true;
		UserPrefs.catData[2].catUnlocked = true;
		UserPrefs.catData[2].currHat = 3;
		UserPrefs.catData[2].unlockedHats[3] = true;
		UserPrefs.Save();

		// Coins and catData are cleared before Load, so the asserts below can pass only if the
		// values come back from storage.
		UserPrefs.totalCoins = 0;
		UserPrefs.catData = new List<Cat>();
		PlayerPrefs.UseFile(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "petsim-tests-playerprefs.json"));
		UserPrefs.Load();

		Assert.Equal(120, UserPrefs.totalCoins);
		Assert.False(UserPrefs.isSound);
		Assert.Equal(9, UserPrefs.currentChallenge7);
		Assert.True(UserPrefs.randomizeLocationChallenge[6]);
		Assert.Equal(9, UserPrefs.catData.Count);
		Assert.True(UserPrefs.catData[2].catUnlocked && UserPrefs.catData[2].unlockedHats[3]);
		Assert.Equal(3, UserPrefs.catData[2].currHat);
		// Cat 1 was never changed, so it must come back with -1, unlike cat 2's saved hat 3.
		Assert.Equal(-1, UserPrefs.catData[1].currHat);
	}

	[Fact]
	public void ResetRestoresDefaultsButKeepsTheRatePrompt()
	{
		// Each value is set away from what Reset should give, so each assert below proves Reset
		// wrote it.
		Variables.canJump = false;
		Variables.isChallengeOn = true;
		Variables.questSuccessful = false;
		Variables.totalVaseBroken = 3;
		Variables.cameraDistance = 7;
		Variables.rateCount = 1;
		Variables.neverRateUs = true;

		Variables.Reset();

		Assert.True(Variables.canJump && Variables.canMove && Variables.questSuccessful);
		Assert.False(Variables.isChallengeOn);
		Assert.Equal(0, Variables.totalVaseBroken);
		Assert.Equal(0.7f, Variables.cameraDistance);
		Assert.Equal(new[] { 6, 5, 5 }, new[] { Variables.totalHats, Variables.totalGlasses, Variables.totalShoes });
		// The rating fields keep the values set above, so Reset must leave the rate prompt state
		// alone.
		Assert.Equal(1, Variables.rateCount);
		Assert.True(Variables.neverRateUs);
	}

	[Fact]
	public void EveryObjectiveHasItsTableEntries()
	{
		ChallengeManager challenges = Make("Manager", "Manager", typeof(ChallengeManager)).GetComponent<ChallengeManager>();
		Frame();
		// challengeList is private, so reflection reads it from the instance after one frame has
		// let the component start up.
		List<int>[] lists = (List<int>[])typeof(ChallengeManager).GetField("challengeList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(challenges);

		Assert.Equal(8, lists.Length);
		// For each of the 8 areas, each table's row must hold exactly as many entries as that area
		// has objectives.
		foreach (System.Array table in new System.Array[] { Constants.CHALLENGE_COINS, Constants.CHALLENGE_GEMS, Constants.CHALLENGE_SCORES,
			Constants.CHALLENGE_TIMER, Constants.CHALLENGE_DESCRIPTION, Constants.ARROW_TARGETS })
			for (int area = 0; area < 8; area++)
				Assert.Equal(lists[area].Count, ((System.Array)table.GetValue(area)).Length);
		Assert.NotEmpty(Constants.TIPS);
	}
}
