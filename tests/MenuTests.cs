/*
 * Drives the menus, store, settings pop-up and rate prompt by calling the listeners' click
 * handlers directly, then advances the test host with Frame or Run and checks game state, which
 * tagged screens exist, saved PlayerPrefs, UserPrefs fields and printed engine output. MenuScene
 * registers the menu prefabs with their buttons, then creates the camera, sound manager and scene
 * switcher. SettingsPopUp and RatePrompt add further prefabs on top of it or alone. Buttons are
 * then found by clone path through Button<T>. Steps within a test share the static GameManager,
 * MenuManager and SoundManager instances and the stored preferences, so the order of clicks and
 * frames in each test matters.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The menus, the store, the settings pop-up and the rate prompt, through their listeners.</summary>
public class MenuTests : GameTest
{
	/// <summary>The boot scene and the menu screens with the buttons their listeners serve.</summary>
	static void MenuScene()
	{
		// The main menu's buttons are added to the loaded resource itself, so the clone shown at
		// start carries them and is found later as MainMenu(Clone)/btn_PlayMM.
		Prefab("uGUIMenus/MainMenu", "MainMenu");
		Child(Resources.Load("uGUIMenus/MainMenu") as GameObject, "btn_PlayMM", "Untagged", typeof(MainMenuListener));
		Child(Resources.Load("uGUIMenus/MainMenu") as GameObject, "btn_Settings", "Untagged", typeof(MainMenuListener));

		GameObject pets = Prefab("uGUIMenus/PlayerSelectionMenu", "PlayerSelectionMenu");
		foreach (string name in new[] { "btn_Play", "btn_Back", "btn_Store", "btn_Unlock" })
			Child(pets, name, "Untagged", typeof(Canvas), typeof(CanvasGroup), typeof(PlayerSelectionListener));
		Child(pets, "lock", "lock_SelectionMenu", typeof(CanvasGroup));
		Child(pets, "lbl_Coins", "lbl_CoinsSelectionMenu", typeof(Text));
		foreach (string bar in new[] { "Attack", "Health" })
			for (int i = 1; i <= 10; i++) Child(pets, bar + "BarPanel/Wolf" + bar + "bar_" + i, "Untagged", typeof(Image));
		// The selection menu's Referrer holds a single sprite, named disable.
		Child(pets, "Referrer", "Referrer", typeof(ReferenceScript)).GetComponent<ReferenceScript>().sprites = new[] { new Sprite("disable") };
		// The dog's AudioSource gets the clip bark, which the first test expects printed as
		// "sound: bark on MenuDog" 0.6 seconds after the selection menu opens.
		Child(pets, "MenuDog", "Untagged", typeof(AudioSource), typeof(DogMenuSound)).GetComponent<AudioSource>().clip = new AudioClip("bark");

		GameObject areas = Prefab("uGUIMenus/AreaSelection", "AreaSelection");
		foreach (string name in new[] { "Indoor", "Outdoor", "Lawn", "Back", "btn_Store" })
			Child(areas, name, "Untagged", typeof(AreaSelectionListner));
		Child(areas, "lbl_Coins", "lbl_CoinsAreaSelection", typeof(Text));
		Child(areas, "lbl_Gems", "lbl_GemsAreaSelection", typeof(Text));

		GameObject store = Prefab("uGUIMenus/StoreMenu", "StoreMenu");
		foreach (string name in new[] { "btn_Package3", "btn_Back" }) Child(store, name, "Untagged", typeof(StoreMenuListener));
		Child(store, "lbl_Coins", "lbl_CoinsStoreMenu", typeof(Text));
		Child(store, "lbl_Gems", "lbl_GemsStoreMenu", typeof(Text));

		GameObject thanks = Prefab("uGUIMenus/LevelThankyou", "LevelThankyou");
		Child(thanks, "btn_Close", "Untagged", typeof(LevelThankyouListener));
		Child(thanks, "lbl_Coins", "lbl_CoinsPurchaseDescription", typeof(Text));
		Child(thanks, "lbl_Gems", "lbl_GemsPurchaseDescription", typeof(Text));

		// The camera, sound manager and scene switcher are made only after every prefab is
		// registered. One Frame then suffices for the main menu to be shown and menuBGSound
		// printed, as the first test checks.
		Make("Main Camera", "MainCamera", typeof(Camera), typeof(PlayerSelectionCamera));
		Host.BuildSoundManager();
		Make("SwitchScene", "Untagged", typeof(SwitchScene));
		Frame();
	}

	/// <summary>
	/// Finds a button by its hierarchy path, such as StoreMenu(Clone)/btn_Back, and returns its
	/// listener component.
	/// </summary>
	static T Button<T>(string path) { return GameObject.Find(path).GetComponent<T>(); }

	/// <summary>The settings pop-up: its buttons, the icons they switch and the icons' sprites.</summary>
	static void SettingsPopUp()
	{
		GameObject settings = Prefab("uGUIMenus/LevelSettings", "LevelSettings");
		foreach (string name in new[] { "btn_Cancel", "SoundToggle", "MusicToggle", "RecordingToggle" })
			Child(settings, name, "Untagged", typeof(LevelSettingsListener));
		// Each icon is tagged with its own name, so tests read it back with Get<Image>("btnSound")
		// and the like.
		foreach (string tag in new[] { "btnMusic", "btnSound", "btnRecord" }) Child(settings, tag, tag, typeof(Image));
		// Sprites come in on/off pairs for sound, music and recording. The toggle test expects
		// sound-on at first, then sound-off, music-off and GR-on after one press each.
		Child(settings, "Referrer", "Referrer", typeof(ReferenceScript)).GetComponent<ReferenceScript>().sprites =
			Array.ConvertAll(new[] { "sound-on", "sound-off", "music-on", "music-off", "GR-on", "GR-off" }, n => new Sprite(n));
	}

	/// <summary>
	/// Walks main menu to selection (currentMenu 1), back, forward again, on to area selection
	/// (currentMenu 2), back to selection, and forward to areas once more before choosing Outdoor.
	/// </summary>
	[Fact]
	public void MenusGoForwardAndBackInOrderAndLoadTheChosenEpisode()
	{
		MenuScene();
		Assert.True(Printed("shown: uGUIMenus/MainMenu"));
		Assert.True(Printed("sound: menuBGSound"));

		Button<MainMenuListener>("MainMenu(Clone)/btn_PlayMM").BtnOnClick();
		Frame();
		Assert.Equal(1, MenuManager.Instance.currentMenu);
		Assert.Null(GameObject.FindWithTag("MainMenu"));
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		Run(0.6f);
		Assert.True(Printed("sound: bark on MenuDog"));

		Button<PlayerSelectionListener>("PlayerSelectionMenu(Clone)/btn_Back").BtnOnClick();
		Frame();
		Assert.NotNull(GameObject.FindWithTag("MainMenu"));
		Button<MainMenuListener>("MainMenu(Clone)/btn_PlayMM").BtnOnClick();
		Frame();
		Button<PlayerSelectionListener>("PlayerSelectionMenu(Clone)/btn_Play").BtnOnClick();
		Frame();
		Assert.Equal(2, MenuManager.Instance.currentMenu);
		Button<AreaSelectionListner>("AreaSelection(Clone)/Back").BtnOnClick();
		Frame();
		Assert.NotNull(GameObject.FindWithTag("PlayerSelectionMenu"));
		Button<PlayerSelectionListener>("PlayerSelectionMenu(Clone)/btn_Play").BtnOnClick();
		Frame();

		// The loading menu is registered only now, just before the area is chosen, with
		// TipLoader's label wired to its own child Text.
		GameObject loading = Prefab("uGUIMenus/LoadingMenu", "LoadingMenu", typeof(TipLoader));
		loading.GetComponent<TipLoader>().lbl_Tip = Child(loading, "lbl_Tip", "Untagged", typeof(Text)).GetComponent<Text>();
		Button<AreaSelectionListner>("AreaSelection(Clone)/Outdoor").BtnOnClick();
		Frame();
		// On the first frame after the click the tip is one of Constants.TIPS. The scene load and
		// state change are checked only after a second frame.
		Assert.Contains(GameObject.FindWithTag("LoadingMenu").GetComponentInChildren<Text>().text, Constants.TIPS);
		Frame();
		Assert.Equal("Dog Sim_Outdoor", Engine.loadedScene);
		// Choosing Outdoor loads "Dog Sim_Outdoor" and saves currentEpisode as 2.
		Assert.Equal(2, PlayerPrefs.GetInt("currentEpisode"));
		Assert.Equal(GameManager.GameState.GAMEPLAY, GameManager.Instance.GetCurrentGameState());
		Assert.Null(GameObject.FindWithTag("AreaSelection"));
	}

	[Fact]
	public void StateChangeOpensItsScreenAndPlaysItsSound()
	{
		MenuScene();
		SettingsPopUp();
		// Output is cleared after setup, so the Printed checks below see only what the settings
		// click produced.
		Engine.Output.Clear();

		Button<MainMenuListener>("MainMenu(Clone)/btn_Settings").BtnOnClick();
		Frame();
		Assert.Equal(GameManager.GameState.LEVELSETTINGS, GameManager.Instance.GetCurrentGameState());
		Assert.True(Printed("sound: buttonClickSound"));
		Assert.True(Printed("shown: uGUIMenus/LevelSettings"));

		Button<LevelSettingsListener>("LevelSettings(Clone)/btn_Cancel").BtnOnClick();
		Frame();
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Null(GameObject.FindWithTag("LevelSettings"));
	}

	/// <summary>
	/// The first purchase runs with billing answering unpaid and must grant nothing. After
	/// AnswerPaidForTests(true) the same click grants 3500 coins and 5 gems, shows the thank-you
	/// labels and saves isIgnoreAds as 1.
	/// </summary>
	[Fact]
	public void PurchaseGrantsThePackageOnlyWhenPaid()
	{
		MenuScene();
		Button<MainMenuListener>("MainMenu(Clone)/btn_PlayMM").BtnOnClick();
		Frame();
		Button<PlayerSelectionListener>("PlayerSelectionMenu(Clone)/btn_Store").BtnOnClick();
		Frame();
		Assert.Equal(GameManager.GameState.STORE, GameManager.Instance.GetCurrentGameState());

		Button<StoreMenuListener>("StoreMenu(Clone)/btn_Package3").BtnOnClick();
		Frame();
		Assert.True(Printed("purchase com.brilaro.pet.dog.coins3500gems5: unpaid"));
		Assert.Equal(0, UserPrefs.totalCoins);
		Assert.Null(GameObject.FindWithTag("LevelThankyou"));
		Assert.False(UserPrefs.isIgnoreAds);

		InAppBilling.AnswerPaidForTests(true);
		Button<StoreMenuListener>("StoreMenu(Clone)/btn_Package3").BtnOnClick();
		Frame();
		Assert.Equal(new[] { 3500, 5 }, new[] { UserPrefs.totalCoins, UserPrefs.totalGems });
		Assert.Equal("3500", Get<Text>("lbl_CoinsStoreMenu").text);
		Assert.Equal("3500 Coins", Get<Text>("lbl_CoinsPurchaseDescription").text);
		Assert.Equal("5 Gems", Get<Text>("lbl_GemsPurchaseDescription").text);
		Assert.Equal(1, PlayerPrefs.GetInt("isIgnoreAds"));
		Assert.Equal(3500, PlayerPrefs.GetInt("totalCoins"));

		Button<StoreMenuListener>("StoreMenu(Clone)/btn_Back").BtnOnClick();
		Frame();
		Assert.Equal(GameManager.GameState.PLAYERSELECTIONMENU, GameManager.Instance.GetCurrentGameState());
		Assert.NotNull(GameObject.FindWithTag("PlayerSelectionMenu"));
	}

	[Fact]
	public void SettingsTogglesAreSavedAndAppliedToTheSound()
	{
		MenuScene();
		SettingsPopUp();
		SoundManager sound = SoundManager.Instance;

		Button<MainMenuListener>("MainMenu(Clone)/btn_Settings").BtnOnClick();
		Frame();
		// Before any toggle is pressed the sound icon shows sound-on, and the pop-up's backdrop is
		// up.
		Assert.Equal("sound-on", Get<Image>("btnSound").sprite.name);
		Assert.True(Backdrop);

		// The three toggles are pressed with no Frame between them; sprites, mutes and saved ints
		// must all change at once.
		Button<LevelSettingsListener>("LevelSettings(Clone)/SoundToggle").BtnOnClick();
		Button<LevelSettingsListener>("LevelSettings(Clone)/MusicToggle").BtnOnClick();
		Button<LevelSettingsListener>("LevelSettings(Clone)/RecordingToggle").BtnOnClick();
		Assert.Equal("sound-off", Get<Image>("btnSound").sprite.name);
		Assert.Equal("music-off", Get<Image>("btnMusic").sprite.name);
		Assert.Equal("GR-on", Get<Image>("btnRecord").sprite.name);
		Assert.True(sound.gamePlayEffectsSource.mute && sound.BackgroundSoundSource.mute);
		Assert.True(sound.GetComponent<AudioSource>().mute);
		Assert.True(UserPrefs.canRecord);
		// Sound and music are saved as 0, and recording as 1.
		Assert.Equal(new[] { 0, 0, 1 }, new[] { PlayerPrefs.GetInt("isSound"), PlayerPrefs.GetInt("isMusic"), PlayerPrefs.GetInt("recordEnabled") });

		Button<LevelSettingsListener>("LevelSettings(Clone)/btn_Cancel").BtnOnClick();
		Frame();
		// Two frames pass after cancelling before the backdrop is checked as gone.
		Frame();
		Assert.False(Backdrop);
		Engine.Output.Clear();
		// With sound off, playing a meow must print nothing.
		sound.playCatSound((int)CatSoundEffects.MEOW);
		Assert.False(Printed("sound:"));
	}

	/// <summary>Two returns from the pause pop-up to the main menu, which bring the rate prompt.</summary>
	static void ReturnTwiceFromPause()
	{
		// Each visit pauses, returns to the main menu and makes a fresh btn_PlayMM with its
		// listener, then runs one frame. The extra frame after the second visit lets the rate
		// prompt appear, which tests read as state RATEUS.
		for (int visit = 1; visit <= 2; visit++)
		{
			GameManager.Instance.ChangeState(GameManager.GameState.PAUSEMENU);
			GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
			Make("btn_PlayMM", "Untagged", typeof(MainMenuListener));
			Frame();
		}
		Frame();
	}

	/// <summary>
	/// Registers the rate prompt with three listener buttons and five star toggles. It tags
	/// StarsPanel so it can be found by tag. It builds its own sound manager instead of calling
	/// MenuScene, then makes the two returns that bring the prompt up.
	/// </summary>
	static void RatePrompt()
	{
		GameObject rate = Prefab("uGUIMenus/RateUs", "RateUs");
		foreach (string name in new[] { "btn_Never", "btn_Later", "Star4" }) Child(rate, name, "Untagged", typeof(LevelRateUsListener));
		for (int i = 1; i <= 5; i++) Child(rate, "StarsPanel/Image" + i, "Untagged", typeof(Toggle));
		rate.transform.Find("StarsPanel").gameObject.tag = "StarsPanel";
		Host.BuildSoundManager();
		ReturnTwiceFromPause();
	}

	[Fact]
	public void MusicSavedOffStaysMutedAtTheNextStart()
	{
		// Music is saved as off before UserPrefs.Load, so the menu music must already be muted
		// when MenuScene starts it.
		PlayerPrefs.SetInt("isMusic", 0);
		UserPrefs.Load();
		MenuScene();
		Assert.True(SoundManager.Instance.GetComponent<AudioSource>().mute);
	}

	[Fact]
	public void TurningSoundBackOnBringsTheMusicBack()
	{
		// Sound is saved as off, which mutes the music at start. One SoundToggle press must both
		// unmute it and leave it playing.
		PlayerPrefs.SetInt("isSound", 0);
		UserPrefs.Load();
		MenuScene();
		SettingsPopUp();
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource>();
		Assert.True(music.mute);

		Button<MainMenuListener>("MainMenu(Clone)/btn_Settings").BtnOnClick();
		Frame();
		Button<LevelSettingsListener>("LevelSettings(Clone)/SoundToggle").BtnOnClick();
		Assert.False(music.mute);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void ClosingTheRatePromptReturnsToTheMenuState()
	{
		RatePrompt();
		SettingsPopUp();
		// Later closes the prompt straight back to MAINMENU, with no frame in between. A settings
		// pop-up opened and cancelled afterwards must also return to MAINMENU without the prompt
		// coming back.
		Button<LevelRateUsListener>("RateUs(Clone)/btn_Later").BtnOnClick();
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());

		GameManager.Instance.ChangeState(GameManager.GameState.LEVELSETTINGS);
		Frame();
		Button<LevelSettingsListener>("LevelSettings(Clone)/btn_Cancel").BtnOnClick();
		Frame();
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Null(GameObject.FindWithTag("RateUs"));
	}

	[Fact]
	public void NeverRateIsRememberedAfterARestart()
	{
		RatePrompt();
		Button<LevelRateUsListener>("RateUs(Clone)/btn_Never").BtnOnClick();
		Frame();
		// The in-memory flag is reset before UserPrefs.Load, so only the saved choice can keep the
		// prompt away on the next two returns.
		Variables.neverRateUs = false;
		UserPrefs.Load();
		ReturnTwiceFromPause();
		Assert.Equal(GameManager.GameState.MAINMENU, GameManager.Instance.GetCurrentGameState());
		Assert.Null(GameObject.FindWithTag("RateUs"));
	}

	[Fact]
	public void RatePromptComesOnEverySecondReturnFromPauseUntilThePlayerRates()
	{
		RatePrompt();
		Assert.Equal(GameManager.GameState.RATEUS, GameManager.Instance.GetCurrentGameState());
		Assert.True(Backdrop);

		// Pressing Star4 turns Image4 on but leaves Image5 off. After 0.6 seconds the store page
		// opens, isRatesUS is set and the prompt closes.
		Button<LevelRateUsListener>("RateUs(Clone)/Star4").BtnOnClick();
		Assert.True(GameObject.Find("RateUs(Clone)/StarsPanel/Image4").GetComponent<Toggle>().isOn);
		Assert.False(GameObject.Find("RateUs(Clone)/StarsPanel/Image5").GetComponent<Toggle>().isOn);
		Run(0.6f);
		Assert.True(Printed("url opened: market://details?id=com.brilaro.pet.dog"));
		Assert.True(UserPrefs.isRatesUS);
		Assert.Null(GameObject.FindWithTag("RateUs"));

		// Once rated, asking for RATEUS again shows no prompt.
		GameManager.Instance.ChangeState(GameManager.GameState.RATEUS);
		Frame();
		Assert.Null(GameObject.FindWithTag("RateUs"));
	}

	[Fact]
	public void LevelEndRatePromptLightsTheStarsAndReturnsToTheLevelEnd()
	{
		// The level-end prompt is built by hand around RateUsContoller rather than the listener
		// prefab.
		Host.BuildSoundManager();
		GameObject rate = Make("RateUs", "RateUs");
		for (int i = 1; i <= 5; i++)
		{
			// Filled stars start hidden and empty ones shown.
			Child(rate, "FilledStars/Image" + i).SetActive(false);
			Child(rate, "EmptyStars/Image" + i);
		}
		RateUsContoller star = Child(rate, "Star3", "Untagged", typeof(RateUsContoller)).GetComponent<RateUsContoller>();
		Frame();

		// Star3 lights filled Image3 but not Image4 and hides empty Image1. After 0.6 seconds
		// isRatesUS is saved as 1, and the game returns to LEVELCOMPLETE with its screen shown.
		star.BtnOnClick();
		Assert.True(rate.transform.Find("FilledStars/Image3").gameObject.activeSelf);
		Assert.False(rate.transform.Find("FilledStars/Image4").gameObject.activeSelf);
		Assert.False(rate.transform.Find("EmptyStars/Image1").gameObject.activeSelf);
		Run(0.6f);
		Assert.True(Printed("url opened: market://details?id=com.brilaro.pet.dog"));
		Assert.Equal(1, PlayerPrefs.GetInt("isRatesUS"));
		Assert.Null(GameObject.FindWithTag("RateUs"));
		Assert.Equal(GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState());
		Assert.True(Printed("shown: uGUIMenus/LevelComplete"));
	}
}
