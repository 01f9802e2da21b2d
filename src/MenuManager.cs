using UnityEngine;

/// <summary>
/// The menu screens in their order. The last one is the loading screen, which loads the level of
/// the chosen episode.
/// </summary>
public class MenuManager : SingeltonBase<MenuManager> {

	private static readonly string[] menus = { "uGUIMenus/MainMenu", "uGUIMenus/PlayerSelectionMenu", "uGUIMenus/AreaSelection", "uGUIMenus/LoadingMenu" };

	public int currentMenu;

	private GameObject openMenu;

	public void StartMenu() {
		openMenu = (GameObject)Instantiate(Resources.Load(menus[currentMenu]));

		if (currentMenu == menus.Length - 1) {
			// Episodes 1 and 3 play indoors, episode 2 outdoors.
			Application.LoadLevelAsync(UserPrefs.currentEpisode == 2 ? "Dog Sim_Outdoor" : "Cat Sim_01");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		}
	}

	public void SwitchNextMenu() {
		Destroy(openMenu);
		currentMenu++;
		StartMenu();
	}

	public void SwitchPreviousMenu() {
		Destroy(openMenu);
		currentMenu--;
		StartMenu();
	}
}
