/*
 * Tests the house's interactive things. The context button runs appliances, sleeping, eating and
 * the door. Other tests cover breakables and their banners, coins and gems, hints and buying
 * hints, the pause and quest-complete pop-ups, the tutorial and the lawn mower. Most tests build a
 * level first and press HUD buttons through the manager's EventHandler. Time passes with Run and
 * Frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The house's things: the context button's appliances, what falls and breaks, the
/// collectibles, hints, the pop-ups during play and the tutorial.</summary>
public class HouseTests : GameTest
{
	/// <summary>
	/// This is the Manager's EventHandler, which takes the trigger, hint and pause button presses.
	/// </summary>
	EventHandler Buttons { get { return manager.GetComponent<EventHandler>(); } }

	[Fact]
	public void ContextButtonRunsTheTapTheLampAndTheHeater()
	{
		Level();
		GameObject tap = Make("Tap", "Untagged", typeof(TapOnController));
		// The tap needs its TapWaterPosition child. The lamp light starts inactive and is assigned
		// before the first frame wakes the lamp.
		Child(tap, "TapWaterPosition");
		GameObject lamp = Make("Lamp", "Untagged", typeof(LampLightController));
		GameObject light = Make("LampLight");
		light.SetActive(false);
		lamp.GetComponent<LampLightController>().LightEffect = light;
		GameObject heater = Make("Heater", "Untagged", typeof(HeaterController));
		Frame();

		// Entering shows the context button, and pressing it turns the tap on with its effect and
		// hides the button. Leaving turns the tap off.
		Enter(tap, pet);
		Assert.True(Shown("TriggerSensitive"));
		Buttons.OnTriggerPress();
		Assert.True(Printed("shown: Effects/TapEffect"));
		Assert.Contains("Face Feel Fresh", Banner);
		Assert.False(Shown("TriggerSensitive"));
		Exit(tap, pet);
		Assert.False(Variables.isTapOn);

		// The lamp's light stays on after the pet leaves and is off again 15.1 seconds later.
		Enter(lamp, pet);
		Buttons.OnTriggerPress();
		Exit(lamp, pet);
		Assert.True(light.activeSelf);
		Assert.Contains("light here", Banner);
		Run(15.1f);
		Assert.False(light.activeSelf);

		// Leaving the heater hides the button and turns the heater off.
		Enter(heater, pet);
		Assert.True(Shown("TriggerSensitive"));
		Buttons.OnTriggerPress();
		Assert.Contains("too cold", Banner);
		Exit(heater, pet);
		Assert.False(Shown("TriggerSensitive") || Variables.isHeaterOn);
	}

	[Fact]
	public void ContextButtonPutsThePetToSleepAndToEat()
	{
		Level();
		Animator animator = pet.GetComponent<Animator>();
		GameObject basket = Make("SleepingBasket", "SleepingArea", typeof(SleepBasketController));
		// The basket is tagged SleepingArea at z 0.5, and the bowl is tagged EatingArea1 at z 1.2.
		basket.transform.position = new Vector3(0, 0, 0.5f);
		GameObject bowl = Make("FoodBowl", "EatingArea1", typeof(FoodBowlController));
		bowl.transform.position = new Vector3(0, 0, 1.2f);
		Frame();

		Enter(basket, pet);
		// The button shows the first sprite of the Referrer's list.
		Assert.Equal("sleep-up", Get<Image>("TriggerSensitive").sprite.name);
		// Sleeping moves the camera to CameraPosition1 at (1,2,0) and stops it following. After
		// 1.5 seconds the pet sleeps at z 0.25 to 0.35. Following resumes 3.6 seconds later.
		Buttons.OnTriggerPress();
		Assert.Equal(new Vector3(1, 2, 0), Camera.main.transform.position);
		Assert.False(Camera.main.GetComponent<SmoothFollow>().enabled);
		Run(1.5f);
		Assert.True(animator.GetBool("IsSleep"));
		Assert.InRange(pet.transform.position.z, 0.25f, 0.35f);
		Run(3.6f);
		Assert.True(Camera.main.GetComponent<SmoothFollow>().enabled);
		Exit(basket, pet);

		Enter(bowl, pet);
		// The bowl uses CameraPosition2 at (2,2,0). The pet drinks with its sound after 2 seconds
		// and is idle 4.1 seconds after that.
		Buttons.OnTriggerPress();
		Assert.Equal(new Vector3(2, 2, 0), Camera.main.transform.position);
		Run(2);
		Assert.True(animator.GetBool("IsDrink"));
		Assert.True(Printed("sound: eat"));
		Run(4.1f);
		Assert.True(animator.GetBool("IsIdle"));
	}

	[Fact]
	public void DoorSwitchesTheEpisodeThroughTheLoadingScreen()
	{
		Level();
		// currentMenu is set to 3 so the test can check that the switch keeps it.
		MenuManager.Instance.currentMenu = 3;
		GameObject door = Make("GardenDoor", "Untagged", typeof(SwitchScene));
		Frame();
		Enter(door, pet);
		Assert.True(Variables.envSwitch && Shown("TriggerSensitive"));
		Buttons.OnTriggerPress();
		// Two frames let the loading menu show and the outdoor scene load. The episode becomes 2
		// and the second spawn point is flagged.
		Run(2f / 60);
		Assert.Equal(2, UserPrefs.currentEpisode);
		Assert.True(Variables.isSpawnPos2);
		Assert.True(Printed("shown: uGUIMenus/LoadingMenu"));
		Assert.Equal("Dog Sim_Outdoor", Engine.loadedScene);
		Assert.Equal(3, MenuManager.Instance.currentMenu);
	}

	[Fact]
	public void KnockingThingsOverPlaysTheirSoundsAndShowsTheBanners()
	{
		Level();
		GameObject floor = Make("Floor", "Floor");
		// Makes count objects named after the script plus an index, each with a Rigidbody and that
		// script.
		System.Func<System.Type, int, GameObject[]> things = (script, count) =>
		{
			GameObject[] made = new GameObject[count];
			for (int i = 0; i < count; i++) made[i] = Make(script.Name + i, "Untagged", typeof(Rigidbody), script);
			return made;
		};
		// The sets hold 5 vases, 6 glasses, 4 plates and 7 books; the ball starts moving along +x.
		GameObject[] vases = things(typeof(VaseController), 5), glasses = things(typeof(GlassController), 6);
		GameObject[] plates = things(typeof(PlateController), 4), books = things(typeof(BookController), 7);
		GameObject ball = things(typeof(BallController), 1)[0];
		ball.GetComponent<Rigidbody>().velocity = new Vector3(1, 0, 0);
		// Time passes before any hit; in the box test below, a hit in the first frame makes no
		// sound.
		Run(2.1f);

		string[] banners = { "CLUMSY DOG", "GLASS", "DISHES", "SCHOLAR" };
		GameObject[][] sets = { vases, glasses, plates, books };
		// Within each set the banner stays hidden until the set's last item lands. The 4.1 seconds
		// after it let the banner hide again, which the next set's first check needs.
		for (int s = 0; s < sets.Length; s++)
		{
			foreach (GameObject thing in sets[s])
			{
				Assert.False(Shown("bg_Event"));
				Hit(thing, floor);
			}
			Assert.True(Shown("bg_Event"));
			Assert.Contains(banners[s], Banner);
			Run(4.1f);
		}
		Assert.True(Printed("sound: vase") && Printed("sound: glass") && Printed("sound: plate") && Printed("sound: book"));
		// The ball needs two floor hits for its banner and sound.
		Hit(ball, floor);
		Hit(ball, floor);
		Assert.Contains("DOG BATTER", Banner);
		Assert.True(Printed("sound: ball"));
	}

	[Fact]
	public void BoxSoundsOnTheFloorOnceItHasSettled()
	{
		Host.BuildSoundManager();
		GameObject floor = Make("Floor", "Floor");
		GameObject box = Make("Box", "Untagged", typeof(Rigidbody), typeof(BoxController));
		Frame();
		// A hit in the first frame is silent; after 2.1 seconds the same hit plays the box sound
		// on the effects source.
		Hit(box, floor);
		Assert.False(Printed("sound: box"));
		Run(2.1f);
		Hit(box, floor);
		Assert.True(Printed("sound: box on gamePlayEffectsSource"));
	}

	[Fact]
	public void DroppedTvStopsOnlyItsOwnSoundAndShowsBroken()
	{
		GameObject floor = Make("Floor", "Floor");
		GameObject[] tvs = new GameObject[3];
		for (int i = 0; i < tvs.Length; i++) tvs[i] = Make("TV" + i, "Untagged", typeof(MeshRenderer));
		// Only the first two TVs get a TVAudio child before their controllers are added; the third
		// has none.
		AudioSource first = Child(tvs[0], "TV_Lounge_AS", "TVAudio", typeof(AudioSource)).GetComponent<AudioSource>();
		AudioSource second = Child(tvs[1], "TV_Lounge_AS", "TVAudio", typeof(AudioSource)).GetComponent<AudioSource>();
		foreach (GameObject tv in tvs) tv.AddComponent<TVController>();
		first.Play();
		second.Play();
		// Dropping the second TV stops only its own audio. The third, without audio, still
		// switches to the TVBroken material.
		Hit(tvs[1], floor);
		Assert.True(first.isPlaying);
		Assert.False(second.isPlaying);
		Hit(tvs[2], floor);
		Assert.Equal("TVBroken", tvs[2].GetComponent<MeshRenderer>().material.name);
	}

	/// <summary>
	/// Each coin has a SphereCollider, its collectible script, and two mesh children, pCylinder1
	/// and pPlane1.
	/// </summary>
	static GameObject Coin<T>(string name)
	{
		GameObject coin = Make(name, "Untagged", typeof(SphereCollider), typeof(T));
		Child(coin, "pCylinder1", "Untagged", typeof(MeshRenderer));
		Child(coin, "pPlane1", "Untagged", typeof(MeshRenderer));
		return coin;
	}

	[Fact]
	public void CoinsAndGemsAddToTheSavedTotalsAndTheHud()
	{
		Level();
		GameObject[] bronze = new GameObject[6];
		for (int i = 0; i < bronze.Length; i++) bronze[i] = Coin<CoinLevel1>("Bronze" + i);
		GameObject gold = Coin<CoinLevel2>("Gold");
		GameObject[] platinum = new GameObject[6];
		for (int i = 0; i < platinum.Length; i++) platinum[i] = Coin<CoinLevel3>("Platinum" + i);
		GameObject gem = Make("Gem", "Untagged", typeof(SphereCollider), typeof(MeshRenderer), typeof(Gem));
		CollectibleSpawnManager spawner = manager.AddComponent<CollectibleSpawnManager>();
		spawner.coinsBronze = bronze;
		spawner.coinsGold = new[] { gold };
		spawner.coinsPlatinum = platinum;
		spawner.gems = new[] { gem };
		// Bronze coins are hidden before the first frame and platinum coins after it. Each coin is
		// then shown by hand before it is touched.
		foreach (GameObject coin in bronze) coin.GetComponent<Coin>().hideCoin();
		Frame();
		foreach (GameObject coin in platinum) coin.GetComponent<Coin>().hideCoin();

		// A collected coin is hidden with its collider off, so a second touch pays nothing.
		foreach (GameObject coin in bronze) { coin.GetComponent<Coin>().showCoin(); Enter(coin, pet); Enter(coin, pet); }
		Enter(gold, pet);
		// A spawn shows two platinum coins at most; collecting both brings platinum coins back.
		for (int i = 0; i < 2; i++) { platinum[i].GetComponent<Coin>().showCoin(); Enter(platinum[i], pet); }
		Assert.Contains(platinum, coin => coin.GetComponent<SphereCollider>().enabled);
		Enter(gem, pet);
		// Six bronze at 10, one gold at 15 and two platinum at 30 give 60 + 15 + 60 = 135, and the
		// HUD and the save show the same.
		Assert.Equal(6 * 10 + 15 + 2 * 30, UserPrefs.totalCoins);
		Assert.Equal(1, UserPrefs.totalGems);
		Assert.Equal("135", Get<Text>("lbl_CoinsHUD").text);
		Assert.Equal("1", Get<Text>("lbl_GemsHUD").text);
		Assert.Equal(135, PlayerPrefs.GetInt("totalCoins"));
		Assert.True(Printed("sound: coin1") && Printed("sound: coin2") && Printed("sound: coin3") && Printed("sound: gem"));
		// The collected gold has its collider and plane hidden, and the gem its renderer.
		Assert.False(gold.GetComponent<SphereCollider>().enabled || gold.transform.Find("pPlane1").GetComponent<MeshRenderer>().enabled);
		Assert.False(gem.GetComponent<MeshRenderer>().enabled);
		// The sixth bronze coin brings bronze coins back.
		Assert.Contains(bronze, coin => coin.GetComponent<SphereCollider>().enabled);
	}

	[Fact]
	public void HintShowsTheArrowTowardTheObjectiveAndGemsBuyMoreHints()
	{
		Level();
		GameObject newspaper = Make("NewsPaper");
		// The newspaper at x 3 is the objective of area 0's first quest, so the arrow should point
		// along +x.
		newspaper.transform.position = new Vector3(3, 0, 0);
		GameObject buyHints = Prefab("uGUIMenus/BuyMoreHint", "BuyMoreHint");
		foreach (string name in new[] { "btn_Buy", "btn_Cancel" }) Child(buyHints, name, "Untagged", typeof(HintMenuListener));
		StartQuest(0, 0);

		// One hint leaves 2 in the save and the HUD, lights the arrow at forward.x 1 to three
		// places, and hides the hint button.
		Buttons.OnHintClick();
		Frame();
		Assert.Equal(2, PlayerPrefs.GetInt("hints"));
		Assert.Equal("2", Get<Text>("lbl_HintCount").text);
		Assert.True(GameObject.Find("AlignedArrow/ArrowMesh").GetComponent<MeshRenderer>().enabled);
		Assert.Equal(1, GameObject.Find("AlignedArrow").transform.forward.x, 3);
		Assert.False(Shown("btn_Hint"));

		// With no hints and one gem, the hint button opens the buy pop-up. Buying there falls
		// through to a purchase that stays unpaid, and hints stay at 0.
		UserPrefs.hints = 0;
		UserPrefs.totalGems = 1;
		Buttons.OnHintClick();
		Frame();
		Assert.Equal(GameManager.GameState.BUYMOREHINTS, GameManager.Instance.GetCurrentGameState());
		HintMenuListener buy = GameObject.Find("BuyMoreHint(Clone)/btn_Buy").GetComponent<HintMenuListener>();
		buy.BtnOnClick();
		Assert.True(Printed("purchase com.brilaro.pet.dog.coins3500gems5: unpaid"));
		Assert.Equal(0, UserPrefs.hints);

		// With 5 gems, buying gives 3 hints for 2 gems, leaving 3 and 3. It closes the pop-up and
		// returns to GAMEPLAY.
		UserPrefs.totalGems = 5;
		buy.BtnOnClick();
		Frame();
		Assert.Equal(new[] { 3, 3 }, new[] { UserPrefs.hints, UserPrefs.totalGems });
		Assert.Equal("3", Get<Text>("lbl_HintCount").text);
		Assert.Null(GameObject.FindWithTag("BuyMoreHint"));
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void PausePopUpRestartsTheLevelOrGoesHome()
	{
		Level();
		GameObject popUp = Prefab("uGUIMenus/LevelExit", "LevelExit");
		foreach (string name in new[] { "btn_Restart", "btn_Home" }) Child(popUp, name, "Untagged", typeof(LevelExitListener));
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource>();
		// Pausing mutes the music and shows an interstitial ad.
		Buttons.OnPauseClick();
		Frame();
		Assert.True(music.mute);
		Assert.True(Printed("ad: interstitial shown"));

		// canJump is cleared so the test can see that Restart resets it, along with the pause and
		// the mute.
		Variables.canJump = false;
		GameObject.Find("LevelExit(Clone)/btn_Restart").GetComponent<LevelExitListener>().BtnOnClick();
		Run(2f / 60);
		Assert.Equal("Cat Sim_01", Engine.loadedScene);
		Assert.False(music.mute || Variables.isPaused);
		Assert.True(Variables.canJump);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());

		Level();
		// A new level is built and the menu scene registered so that Home has a scene to load.
		Engine.RegisterScene("MenuScene", Host.BuildMenuScene);
		MenuManager.Instance.currentMenu = 3;
		Buttons.OnPauseClick();
		Frame();
		// Output is cleared so the single menuBGSound line and the single SoundManager show the
		// return to the menu made no duplicates.
		Engine.Output.Clear();
		GameObject.Find("LevelExit(Clone)/btn_Home").GetComponent<LevelExitListener>().BtnOnClick();
		Run(0.1f);
		Assert.Equal("MenuScene", Engine.loadedScene);
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Equal(GameManager.GameState.PAUSEMENU, GameManager.Instance.GetPreviousGameState());
		Assert.True(Printed("shown: uGUIMenus/MainMenu"));
		Assert.Single(Engine.Output.FindAll(line => line.StartsWith("sound: menuBGSound")));
		Assert.Single(Object.FindObjectsOfType(typeof(SoundManager)));
	}

	[Fact]
	public void QuestCompletePopUpSharesForAGemOnceAndResumes()
	{
		Level();
		StartQuest(0, 0);
		// Finding the newspaper completes the quest, and 2.2 seconds brings up the quest-complete
		// pop-up.
		Enter(Make("NewsPaper", "Untagged", typeof(NewsPaperController)), pet);
		Run(2.2f);
		QuestCompleteListener facebook = GameObject.Find("QuestComplete(Clone)/Panel/btn_Facebook").GetComponent<QuestCompleteListener>();
		// The second share click adds nothing: gems end at 2 and the share image is hidden.
		facebook.OnBtnClick();
		facebook.OnBtnClick();
		Assert.True(Printed("url opened: http://www.facebook.com/"));
		Assert.Equal(2, UserPrefs.totalGems);
		Assert.Equal(0, GameObject.Find("QuestComplete(Clone)/Panel/img_Share").GetComponent<CanvasGroup>().alpha);

		// isPaused is set so the test can see Next clear it while the pop-up closes.
		Variables.isPaused = true;
		GameObject.Find("QuestComplete(Clone)/Panel/btn_Next").GetComponent<QuestCompleteListener>().OnBtnClick();
		Frame();
		Assert.Null(GameObject.FindWithTag("QuestComplete"));
		Assert.False(Variables.isPaused);
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
	}

	[Fact]
	public void TutorialStepsAdvanceAreSavedAndHandOverToTheQuest()
	{
		Level();
		// The DayNight object has a Rain child and a Lightning child with ThunderRotation;
		// LightningPos sits at (5,5,5).
		GameObject night = Child(Make("DayNight", "DayNightManager", typeof(DayNightController)), "Rain");
		Child(night.transform.parent.gameObject, "Lightning", "Untagged", typeof(ThunderRotation));
		Make("LightningPos", "LightningPos").transform.position = new Vector3(5, 5, 5);
		GameObject tutorial = Make("Tutorial", "Tutorial", typeof(PauseResume), typeof(TutorialController));
		foreach (string step in new[] { "JoyStick", "Attack", "Jump", "Pause" }) Child(tutorial, step, "Untagged", typeof(CanvasGroup));
		GameObject overlay = Child(tutorial, "Overlay", "Untagged", typeof(CanvasGroup), typeof(TutorialScript));
		CancelTutorial okay = Child(tutorial, "btn_Okay", "Untagged", typeof(CancelTutorial)).GetComponent<CancelTutorial>();
		// During the tutorial the rain is off and the JoyStick step shows. Half a second later the
		// game is paused.
		Frame();
		Assert.False(night.activeSelf);
		Assert.Equal(1, tutorial.transform.Find("JoyStick").GetComponent<CanvasGroup>().alpha);
		Assert.Equal(0, tutorial.transform.Find("Attack").GetComponent<CanvasGroup>().alpha);
		Run(0.5f);
		Assert.True(Variables.isPaused);

		// A tap hides JoyStick, shows Attack and saves tutorialLevel 1; 0.55 seconds later Attack
		// is at half alpha.
		Input.Tap(100, 100);
		Run(0.1f);
		Assert.Equal(0, tutorial.transform.Find("JoyStick").GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1, tutorial.transform.Find("Attack").GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialLevel"));
		Run(0.55f);
		Assert.Equal(0.5f, tutorial.transform.Find("Attack").GetComponent<CanvasGroup>().alpha);
		// Three more taps finish the steps, save tutorialDone, and the overlay stops blocking
		// raycasts.
		for (int i = 0; i < 3; i++) { Input.Tap(100, 100); Run(0.1f); }
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialDone"));
		Assert.False(overlay.GetComponent<CanvasGroup>().blocksRaycasts);

		GameObject panel = (GameObject)Object.Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));
		okay.setQuestPanel(panel);
		Engine.Output.Clear();
		// OnClick is private, so it is invoked by reflection after a quest panel is handed to the
		// Okay button.
		typeof(CancelTutorial).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(okay, null);
		// Three seconds after Okay the rain and its sounds are on, play resumes, and the tutorial
		// is gone. The panel's camera is on and the lightning has moved to LightningPos.
		Run(3.1f);
		Assert.True(night.activeSelf);
		Assert.True(Printed("sound: rainSound on rainthunderSoundSource"));
		Assert.True(Printed("sound: thunderSound"));
		Assert.False(Variables.isPaused);
		Assert.Null(GameObject.FindWithTag("Tutorial"));
		Assert.True(panel.transform.Find("Camera").gameObject.activeSelf);
		Assert.True(Printed("analytics: design Tutorial:Controls:Okay"));
		Assert.Equal(new Vector3(5, 5, 5), night.transform.parent.Find("Lightning").position);
	}

	[Fact]
	public void DoneTutorialLeavesTheGameUncoveredAtTheNextStart()
	{
		// tutorialDone is saved before the tutorial wakes, so every step and the overlay start
		// hidden.
		PlayerPrefs.SetInt("tutorialDone", 1);
		GameObject tutorial = Make("Tutorial", "Tutorial");
		foreach (string step in new[] { "JoyStick", "Attack", "Jump", "Pause" }) Child(tutorial, step, "Untagged", typeof(CanvasGroup));
		GameObject overlay = Child(tutorial, "Overlay", "Untagged", typeof(CanvasGroup), typeof(TutorialScript));
		Frame();
		Assert.All(tutorial.GetComponentsInChildren<CanvasGroup>(), group => Assert.Equal(0, group.alpha));
		Assert.False(overlay.GetComponent<CanvasGroup>().blocksRaycasts);
	}

	[Fact]
	public void StoppedLawnMowerFallsSilent()
	{
		Level();
		// The mower is created inactive so its single waypoint at z 20 is set before it wakes.
		GameObject mower = Inactive("LawnMower", "LawnMower", typeof(AudioSource), typeof(LawnMowerController));
		LawnMowerController controller = mower.GetComponent<LawnMowerController>();
		controller.lawnMowerWayPoints = new[] { Make("MowerPoint") };
		controller.lawnMowerWayPoints[0].transform.position = new Vector3(0, 0, 20);
		mower.SetActive(true);
		Frame();
		Enter(mower, pet);
		// The context button starts the mower, which passes z 1 within 3 seconds. After stopping,
		// its audio is silent 8 seconds later.
		Buttons.OnTriggerPress();
		Run(3);
		Assert.True(mower.transform.position.z > 1);
		controller.stopLawnMower();
		Run(8);
		Assert.False(mower.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void TutorialOkayWithoutAQuestPanelStillClosesTheTutorial()
	{
		// There is no level and no quest panel here, yet Okay still turns on the rain, resumes
		// play and destroys the tutorial.
		Host.BuildSoundManager();
		GameObject night = Child(Make("DayNight", "DayNightManager", typeof(DayNightController)), "Rain");
		night.SetActive(false);
		GameObject okay = Child(Make("Tutorial", "Tutorial", typeof(PauseResume)), "btn_Okay", "Untagged", typeof(CancelTutorial));
		Variables.isPaused = true;
		Frame();
		typeof(CancelTutorial).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(okay.GetComponent<CancelTutorial>(), null);
		Frame();
		Assert.True(night.activeSelf);
		Assert.False(Variables.isPaused);
		Assert.Null(GameObject.FindWithTag("Tutorial"));
	}
}
