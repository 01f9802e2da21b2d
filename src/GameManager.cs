using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;

/// <summary>
/// Holds the game state and the sound state. A game state change opens that state's pop-up from
/// Resources, and a sound state change has SoundManager play it.
/// </summary>
public class GameManager : SingeltonBase<GameManager> {

	public enum GameState { MAINMENU, PLAYERSELECTIONMENU, LEVELSETTINGS, STORE, LOADING, GAMEPLAY, PAUSEMENU, RATEUS,
		BUYMOREHINTS, LEVELCOMPLETE, CAMERAROTATION, CRASHED, TIMEOVER, TUTORIAL }

	public enum SoundState { NONE, BUTTONCLICKSOUND, MUTESOUND, UNMUTESOUND, MUTEMUSIC, UNMUTEMUSIC, MENUSOUND, MAINMENUSOUND,
		GAMEPLAYSOUND, LEVELUPSOUND, QUESTCOMPLETIONSOUND, PLAYERRUNSOUND, PLAYERATTACKSOUND, DIGSOUND, WATERSPLASHSOUND,
		BARKSOUND, HITSOUND, UPGRADESOUND, THUNDERSOUND, RAINSOUND }

	/// <summary>
	/// The pop-ups, named by the tags their listeners destroy. The menu screens are MenuManager's.
	/// </summary>
	private static readonly Dictionary<GameState, string> screens = new Dictionary<GameState, string> {
		{ GameState.LEVELSETTINGS, "uGUIMenus/LevelSettings" },
		{ GameState.STORE, "uGUIMenus/StoreMenu" },
		{ GameState.PAUSEMENU, "uGUIMenus/LevelExit" },
		{ GameState.RATEUS, "uGUIMenus/RateUs" },
		{ GameState.BUYMOREHINTS, "uGUIMenus/BuyMoreHint" },
		{ GameState.LEVELCOMPLETE, "uGUIMenus/LevelComplete" }
	};

	private GameState currentGameState = GameState.MAINMENU;
	private GameState previousGameState = GameState.MAINMENU;
	private SoundState soundState = SoundState.NONE;

	public GameState GetCurrentGameState() {
		return currentGameState;
	}

	public GameState GetPreviousGameState() {
		return previousGameState;
	}

	public SoundState GetSoundState() {
		return soundState;
	}

	public void ChangeState(SoundState state) {
		soundState = state;
		SingeltonBase<SoundManager>.Instance.PlaySound();
	}

	/// <summary>
	/// The rate prompt stays away once the player rated or chose never. Going back to the main
	/// menu starts the menus over from the first screen.
	/// </summary>
	public void ChangeState(GameState state) {
		if (state == GameState.RATEUS && (UserPrefs.isRatesUS || Variables.neverRateUs)) {
			return;
		}
		previousGameState = currentGameState;
		currentGameState = state;

		if (state == GameState.MAINMENU) {
			SingeltonBase<MenuManager>.Instance.currentMenu = 0;
		}
		string screen;
		if (screens.TryGetValue(state, out screen)) {
			Instantiate(Resources.Load(screen));
		}
	}

	public void ChangeState(SoundState sound, GameState state) {
		ChangeState(sound);
		ChangeState(state);
	}

	/// <summary>
	/// Asks the store to bill the package. Only a paid answer grants the coins and gems the SKU
	/// names (for example "coins3500gems5"), removes the ads and thanks the player.
	/// </summary>
	public void PurchasePackage(string sku) {
		if (!InAppBilling.Purchase(sku)) {
			return;
		}
		Match coins = Regex.Match(sku, @"coins(\d+)");
		Match gems = Regex.Match(sku, @"gems(\d+)");
		Variables.currentPackageCoins = coins.Success ? int.Parse(coins.Groups[1].Value) : 0;
		Variables.currentPackageGems = gems.Success ? int.Parse(gems.Groups[1].Value) : 0;
		UserPrefs.totalCoins += Variables.currentPackageCoins;
		UserPrefs.totalGems += Variables.currentPackageGems;
		UserPrefs.isIgnoreAds = true;
		UserPrefs.Save();

		Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
		StoreMenuListener store = FindObjectOfType<StoreMenuListener>();
		if (store != null) {
			store.UpdateCoinsGems();
		}
	}
}
