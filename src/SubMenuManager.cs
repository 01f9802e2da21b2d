using UnityEngine;

/// <summary>
/// The backdrop behind a pop-up: shown on request, and hidden again once no pop-up is open.
/// </summary>
public class SubMenuManager : SingeltonBase<SubMenuManager> {

	private static readonly string[] popUps = { "LevelExit", "LevelSettings", "RateUs", "LevelThankyou" };

	private GameObject background;

	public void EnableBackground() {
		if (background == null) {
			background = (GameObject)Instantiate(Resources.Load("uGUIMenus/SubMenuBackground"));
			background.transform.parent = transform;
		}
		background.SetActive(true);
	}

	void Update() {
		if (background != null && background.activeSelf && !System.Array.Exists(popUps, popUp => GameObject.FindWithTag(popUp) != null)) {
			background.SetActive(false);
		}
	}
}
