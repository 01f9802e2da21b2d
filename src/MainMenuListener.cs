/*
 * Drives the main menu, where each instance reads its own object name to decide what to animate at
 * start and what to do on click. The logo and play button pulse through iTween and reset the menu
 * music state on each pulse. The play button also counts returns from the pause menu to raise a
 * rate-us prompt. Clicks log an analytics event, then move to player selection, open settings,
 * open social pages or show more games.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuListener : MonoBehaviour {
	
	GameObject[] lionsArray;
	
	private static bool isDisable = false;
	
	PlayerSelectionCamera moveCamera; // Reference to Camera Script.
	
	void Start () {
		
		if(gameObject.name.Equals("logo")){
			// PunchLogo and PunchPlay each schedule themselves again 3 s later, so this first call
			// starts a repeating pulse.
			Invoke("PunchLogo",1.5f);
		}
		
		if(gameObject.name.Equals("btn_PlayMM")){
			Invoke("PunchPlay",3f);
			if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameManager.GameState.PAUSEMENU){
				// Only arrivals from the pause menu count, and the prompt fires on every second
				// one: a count of 1 does nothing, the next raises it to 2, shows the rate-us state
				// and resets it to 0.
				Variables.rateCount++;
				
				if(Variables.rateCount >= 2){
					SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.RATEUS);
					Variables.rateCount = 0;
				}
			}
		}
		
	}
	
	void PunchLogo() {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MAINMENUSOUND);
		Invoke("PunchLogo",3f);
		iTween.PunchScale(gameObject,new Vector3(.8f,.8f,.8f),3f);
	}
	
	void PunchPlay(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MAINMENUSOUND);
		Invoke("PunchPlay",3f);
		iTween.PunchScale(gameObject,new Vector3(.8f,.8f,.8f),3f);
		
	}
	
	void Update () {

	}
	
	public void BtnOnClick() {
		if (name.Equals("btn_PlayMM")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Play");
			
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.PLAYERSELECTIONMENU);
			
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
		} 
		
		else if (name.Equals("btn_Settings")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
			ShowSettingMenu();
		}
		else if(name.Equals("btn_Facebook")){
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Mainmenu");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
			ShowFacebook();
		}
		else if(name.Equals("btn_Twitter")){
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
			ShowTwitter();
		}
		
		else if(name.Equals("btn_MoreGames")){
				SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:MoreGames");
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			MoreGames();
		}
	}
	
	void PlayRoar(){
	}
	
	public void ShowFacebook(){
		UserPrefs.isFbFan = true;
		Application.OpenURL("http://www.facebook.com/100000000000001");
	}
	
	public void ShowTwitter(){
		UserPrefs.isTwitterAnnouncer = true;
		Application.OpenURL("http://www.twitter.com/Brilaro");
	}
	
	public void ShowSettingMenu(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
	}
	
	public void MoreGames(){
		// When UserPrefs.isAmazonBuild is set, a store URI is opened; otherwise AdsManager shows
		// its more-games view.
		if(UserPrefs.isAmazonBuild){
			Application.OpenURL("amzn://apps/android?s=com.brilaro");
		} else {
			SingeltonBase<AdsManager>.Instance.PlayHavenOnMoreGames();
		}
	}
	
	public void DisableSignInButton(){
		// Only the object named btn_MoreGames is hidden, and only when UserPrefs reports a Google
		// sign-in.
		if(UserPrefs.isGoogleSignedIn && gameObject.name.Equals("btn_MoreGames")){
			gameObject.SetActive(false);
		}
	}
	
	// Labels initialization
	internal static void InitializeLabels(){
	}
	
		
}
