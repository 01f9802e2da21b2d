/*
 * Handles the area-selection buttons through one shared click handler that picks its action from
 * the name of the GameObject it sits on. Each action stores the chosen episode and lawn flag in
 * UserPrefs and Variables, logs a design event, plays the click sound and moves the menu forward
 * or back. Start only fills the coin and gem labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class AreaSelectionListner : MonoBehaviour {

	private GameObject manager;

	// Use this for initialization
	void Start () {
		GameObject.FindGameObjectWithTag ("lbl_CoinsAreaSelection").GetComponent<Text> ().text = UserPrefs.totalCoins.ToString ();
		GameObject.FindGameObjectWithTag ("lbl_GemsAreaSelection").GetComponent<Text> ().text = UserPrefs.totalGems.ToString ();
		manager = GameObject.FindWithTag ("Manager");
	}
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// A name that matches no branch takes no action except the final Destroy.
	/// </summary>
	public void BtnOnClick(){
		if (this.gameObject.name.Equals ("Indoor"))
		{
            Variables.inLawn = false;
            UserPrefs.currentEpisode = 1;
			UserPrefs.Save ();
			GAManager.Instance.LogDesignEvent ("PlayerSelection:Play");
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			MenuManager.Instance.SwitchNextMenu();
		}
		else if (this.gameObject.name.Equals ("Outdoor"))
		{
			UserPrefs.currentEpisode = 2;
			UserPrefs.Save ();
			GAManager.Instance.LogDesignEvent ("PlayerSelection:Play");
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			MenuManager.Instance.SwitchNextMenu();
		}
		else if (this.gameObject.name.Equals ("btn_Store"))
		{
			Destroy(GameObject.FindWithTag("AreaSelection"));
			// Unloading right after the Destroy lets the panel's now-unreferenced assets be freed
			// before the store opens.
			Resources.UnloadUnusedAssets ();
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
		}
		else if (this.gameObject.name.Equals ("Lawn"))
		{
            // Lawn uses the same episode number as Indoor; only Variables.inLawn tells them apart.
            Variables.inLawn = true;
            UserPrefs.currentEpisode = 1;
			UserPrefs.Save ();
			GAManager.Instance.LogDesignEvent ("PlayerSelection:Play");
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			MenuManager.Instance.SwitchNextMenu();
		}
		else if (this.gameObject.name.Equals ("Back"))
		{
			UserPrefs.Save ();
			GAManager.Instance.LogDesignEvent ("PlayerSelection:Back");
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            MenuManager.Instance.SwitchPreviousMenu();
		}
		Destroy(GameObject.FindWithTag("AreaSelection"));
	}
}
