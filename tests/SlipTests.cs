/*
 * Each test builds a level, triggers one game script through a collision, trigger or button call,
 * and checks a quest result, an object's state or a Variables flag. StartQuest and AssertCompleted
 * take an area index and a quest index. Register completes the current quest by handing the
 * challenge interface a new object named after an id.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The slips of the first commit, each through the script that showed it.</summary>
public class SlipTests : GameTest
{
	/// <summary>
	/// Ids indexed by the current quest number of area 6 (12 entries) and of area 3 (4 entries).
	/// Register uses the entry at the current index to complete that quest.
	/// </summary>
	static readonly int[] outdoorIds = { 9217, 9212, 9214, 9223, 801, 802, 803, 804, 805, 806, 807, 808 };
	static readonly int[] lawnIds = { 9212, 9214, 9217, 15 };

	static void Register(int id) { SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(new GameObject(id.ToString())); }

	[Fact]
	public void RandomPicksUseEachAreasOwnIndexAndItsWholeList()
	{
		Level();
		UserPrefs.randomizeLocationChallenge[3] = UserPrefs.randomizeLocationChallenge[6] = true;
		UserPrefs.currentChallenge5 = 1;
		UserPrefs.currentChallenge6 = 2;
		HashSet<int> outdoor = new HashSet<int>(), lawn = new HashSet<int>();
		// Thirty rounds with randomizing on for areas 3 and 6 let the random pick reach later
		// indexes. Each round completes its quest, so the next StartQuest picks again.
		for (int i = 0; i < 30; i++)
		{
			StartQuest(6, UserPrefs.currentChallenge7);
			Register(outdoorIds[UserPrefs.currentChallenge7]);
			outdoor.Add(UserPrefs.currentChallenge7);
			StartQuest(3, UserPrefs.currentChallenge4);
			Register(lawnIds[UserPrefs.currentChallenge4]);
			lawn.Add(UserPrefs.currentChallenge4);
		}
		// Outdoor picks must reach index 3 or beyond and stay within 0 to 11, and the lawn picks
		// must include its last index, 3. The currentChallenge5 and currentChallenge6 counters
		// were not randomized and must keep 1 and 2, so picks never write into another area's
		// index.
		Assert.Contains(outdoor, i => i >= 3);
		Assert.All(outdoor, i => Assert.InRange(i, 0, 11));
		Assert.Contains(3, lawn);
		Assert.Equal(1, UserPrefs.currentChallenge5);
		Assert.Equal(2, UserPrefs.currentChallenge6);
	}

	[Fact]
	public void GreenRobotCompletesItsQuest()
	{
		Level();
		StartQuest(1, 3);
		// This test and the next complete quest 3 of area 1 with an object named 17: here through
		// a floor hit, there through the pet entering its trigger.
		Hit(Make("17", "Untagged", typeof(Rigidbody), typeof(GreenRobotController)), Make("Floor", "Floor"));
		AssertCompleted(1, 3);
	}

	[Fact]
	public void FoundItemCompletesItsQuest()
	{
		Level();
		GameObject item = Make("17", "Untagged", typeof(BoxCollider), typeof(FindItemController));
		StartQuest(1, 3);
		Enter(item, pet);
		AssertCompleted(1, 3);
	}

	[Fact]
	public void CoffeeJarCompletesItsQuest()
	{
		Level();
		StartQuest(1, 0);
		Enter(Make("CoffeeJar", "Untagged", typeof(CoffeeJarController)), pet);
		// No error may be logged on the way to completion.
		Assert.Empty(Engine.Errors);
		AssertCompleted(1, 0);
	}

	[Fact]
	public void PausePopUpShowsItsBackdrop()
	{
		Level();
		GameObject popUp = Prefab("uGUIMenus/LevelExit", "LevelExit");
		Child(popUp, "btn_Cancel", "Untagged", typeof(LevelExitListener));
		manager.GetComponent<EventHandler>().OnPauseClick();
		Frame();
		Assert.True(Backdrop);
	}

	[Fact]
	public void FailedMeatQuestPutsTheMeatBack()
	{
		GameObject meat = Make("9", "Meat", typeof(BoxCollider), typeof(MeatController));
		Level(resets: reset => reset.meat = new[] { meat.transform });
		// The meat is attached to the Mouth object at the end of this bone path when it is picked
		// up.
		Child(pet, "cu_puppy_spine/cu_puppy_spine1/cu_puppy_spine2/cu_puppy_neck0/cu_puppy_neck1/cu_puppy_head/cu_puppy_jaw/Mouth");
		Run(4.1f);
		StartQuest(4, 0);
		Enter(meat, pet);
		Assert.NotNull(meat.transform.parent);

		// After 121 more seconds without finishing, the meat must be detached again.
		Run(121);
		Assert.Null(meat.transform.parent);
	}

	[Fact]
	public void ScaredChickenRunsThenCalmsDown()
	{
		Level();
		GameObject chicken = Make("Chicken", "Chicken");
		chicken.SetActive(false);
		// The components are added and the waypoints assigned while the chicken is inactive, so
		// the controller starts with its waypoints already set when it is reactivated.
		foreach (System.Type t in new[] { typeof(Animator), typeof(Rigidbody), typeof(AudioSource), typeof(ChickenController) }) chicken.AddComponent(t);
		chicken.GetComponent<ChickenController>().chickenWayPoints = new[] { Make("ChickenPoint1"), Make("ChickenPoint2") };
		chicken.SetActive(true);
		Frame();
		Animator animator = chicken.GetComponent<Animator>();

		Enter(chicken, pet);
		// The animator's Speed is 1 while the chicken flees and must drop back to 0 after just
		// over five seconds.
		Assert.Equal(1, animator.GetFloat("Speed"));
		Run(5.1f);
		Assert.Equal(0, animator.GetFloat("Speed"));
	}

	[Fact]
	public void TeasingTheBoyShowsBothLinesAndCompletesTheQuest()
	{
		Level();
		GameObject boy = Make("Boy", "Untagged", typeof(Animator), typeof(Rigidbody), typeof(BoyController));
		StartQuest(3, 3);
		Enter(boy, pet);
		Assert.Contains("MOM!! THIS DOG IS TEASING ME!!!", Banner);
		// Leaving and entering again must show the second line, and that second encounter
		// completes quest 3 of area 3.
		Exit(boy, pet);
		Enter(boy, pet);
		Assert.Contains("GO AWAY DOG!!!", Banner);
		AssertCompleted(3, 3);
	}

	[Fact]
	public void DalmatianPicksTheMeatUpInItsMouth()
	{
		// Selecting player 5 and unlocking cat 5 before the level is built loads the Dog6 pet,
		// whose Mouth sits on a different bone path.
		UserPrefs.playerID = 5;
		UserPrefs.catData[5].catUnlocked = true;
		UserPrefs.Save();
		Level(petName: "Player/Dog6");
		GameObject mouth = Child(pet, "spine1_loResSpine1/spine1_loResSpine2/spine1_loResSpine3/head1_neck1/head1_head/Mouth");
		GameObject meat = Make("9", "Meat", typeof(BoxCollider), typeof(MeatController));
		Frame();
		StartQuest(4, 0);
		Enter(meat, pet);
		Assert.Empty(Engine.Errors);
		Assert.Same(mouth.transform, meat.transform.parent);
		Assert.Equal("PickedMeat", meat.tag);
	}

	[Fact]
	public void ResetObjectsKeepTheirSavedCopies()
	{
		GameObject tv = Make("TV", "Untagged", typeof(MeshRenderer));
		Level(resets: reset => reset.tv = new[] { tv.transform });
		Run(4.1f);
		ObjectsResetManager reset = manager.GetComponent<ObjectsResetManager>();
		StartQuest(1, 2);
		SingletonForScripts<ChallengeManager>.Instance.showChallenges();
		// Starting the same quest twice, with showChallenges between the two starts, must keep the
		// saved tv entry pointing at the same transform and give the TV the TVOn material.
		StartQuest(1, 2);
		Assert.Empty(Engine.Errors);
		Assert.Same(tv.transform, reset.tv[0]);
		Assert.Equal("TVOn", tv.GetComponent<MeshRenderer>().material.name);
	}

	[Fact]
	public void Cat6JumpsAgainAfterSleeping()
	{
		Level(typeof(Cat6Controller));
		EventHandler buttons = manager.GetComponent<EventHandler>();
		GameObject basket = Make("SleepingBasket", "SleepingArea", typeof(SleepBasketController));
		basket.transform.position = new Vector3(0, 0, 0.5f);
		GameObject floor = Make("Floor", "Floor", typeof(BoxCollider));
		Frame();
		Enter(basket, pet);
		// The pet sleeps in the basket for 5.5 seconds, then jumps and lands on the floor. canJump
		// must be true again 0.4 seconds after landing.
		buttons.OnTriggerPress();
		Run(5.5f);

		buttons.OnJumpPress();
		Run(0.5f);
		Enter(pet, floor);
		Run(0.4f);
		Assert.True(Variables.canJump);
	}
}
