/*
 * Controls the quest-complete popup. Start shows or hides the share and replay buttons by
 * UserPrefs.canRecord: Facebook and Twitter are hidden when recording is possible, and Everyplay
 * when it is not. A click may first show an ad. It then resumes play, restarts the episode scene,
 * returns to the menu scene, opens the Facebook page with a one-time gem reward, or plays back the
 * last recording with metadata.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestCompleteListener : MonoBehaviour {
	
	GameObject manager;
	
	// Use this for initialization
	void Start () {
		manager = GameObject.Find("Manager");
		
		if(name.Equals("btn_Facebook")){
			if(UserPrefs.canRecord){
				// All three CanvasGroup settings are cleared, so the button is invisible and
				// ignores clicks and raycasts.
				CanvasGroup cg = gameObject.GetComponent<CanvasGroup>();
				cg.alpha = 0f;	
				cg.interactable = false;
				cg.blocksRaycasts = false;
			}
		}
		
		
		if(name.Equals("btn_Twitter")){
			
			// normal twitter button
			if(UserPrefs.canRecord){
				CanvasGroup cg = gameObject.GetComponent<CanvasGroup>();
				cg.alpha = 0f;	
				cg.interactable = false;
				cg.blocksRaycasts = false;
			}
			
			// share reward hint
			if(!UserPrefs.gemAwardedOnTwitterShare){
				// make it appear
				GameObject.Find("img_Share").GetComponent<CanvasGroup>().alpha = 1;
				// Starts the pulse on img_Share only while the share reward has not yet been
				// granted.
				PunchLogo();
			}
		}
		
		if(name.Equals("btn_Everyplay")){
			if(!UserPrefs.canRecord){
				
				CanvasGroup cg = gameObject.GetComponent<CanvasGroup>();
				cg.alpha = 0f;
				cg.interactable = false;
				cg.blocksRaycasts = false;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void OnBtnClick() {
		
		// This runs before any button branch, for every button. The ad shows only when the six
		// challenge values add up to more than 1, so a total of exactly 1 shows none.
		if(UserPrefs.currentChallenge1 + UserPrefs.currentChallenge2 + UserPrefs.currentChallenge3 
			+ UserPrefs.currentChallenge4 + UserPrefs.currentChallenge5 +  UserPrefs.currentChallenge6 > 1){
				print("AtLeastOneChallengeFinished");
				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
		}
		
		
		
		// for "resume"
		if (manager == null) {
			// Looked up again in case Manager did not exist when Start ran.
			manager = GameObject.Find("Manager");
		}
		// These if blocks are independent of each other, and the else-if chain only begins at the
		// Home check.
		if (name.Equals("btn_Resume") || name.Equals("btn_Cancel") || name.Equals("btn_Next")) {
			manager.GetComponent<PauseResume>().resumeGame();
			Destroy(GameObject.FindWithTag("QuestComplete"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
		}
		
		if(name.Equals("btn_Restart")){
			manager.GetComponent<PauseResume>().resumeGame();
			Destroy(GameObject.FindWithTag("QuestComplete"));
			Resources.UnloadUnusedAssets();
			// Episodes 1 and 3 load the same scene. Any other value loads nothing, yet the
			// gameplay state is still set below.
			switch(UserPrefs.currentEpisode){

			case 1:
				Application.LoadLevelAsync("Cat Sim_01");
				break;

			case 2:
				Application.LoadLevelAsync("Dog Sim_Outdoor");
				break;

			case 3:
				Application.LoadLevelAsync("Cat Sim_01");
				break;
			}
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			
		}
		
		if(name.Equals("btn_Home")){
			manager.GetComponent<PauseResume>().resumeGame();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			Destroy(GameObject.FindWithTag("QuestComplete"));
			
			Resources.UnloadUnusedAssets();
			Application.LoadLevel("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		}
		else if (name.Equals("btn_Facebook")) {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
			ShowFacebook();
			
			// award gem
			if(!UserPrefs.gemAwardedOnTwitterShare){
				// The gem is granted once: the flag and new total are saved together, the HUD
				// label is updated and the share hint image is hidden.
				UserPrefs.totalGems++;
				UserPrefs.gemAwardedOnTwitterShare = true;
				UserPrefs.Save();
				GameObject.FindWithTag("lbl_GemsHUD").GetComponent<Text>().text = UserPrefs.totalGems.ToString();
				GameObject.Find("img_Share").GetComponent<CanvasGroup>().alpha = 0;
			}
		}
		
		else if (name.Equals("btn_Everyplay")){
			
			Everyplay.SetMetadata("area", Variables.areaID);
			Everyplay.SetMetadata("challenge", Variables.currSelectionIndex);
			Everyplay.SetMetadata("score", UserPrefs.totalScore);
			Everyplay.PlayLastRecording();
		}
		
	}
	
	public void PunchLogo() {
		// Reschedules itself every 3.5 s, so the pulse repeats for as long as this object exists.
		Invoke("PunchLogo",3.5f);
		iTween.PunchScale(GameObject.Find("img_Share"),new Vector3(1.5f,1.5f,1.5f),2f);
	}
	
	void ShowFacebook(){
		UserPrefs.isFbFan = true;
		Application.OpenURL("http://www.facebook.com/100000000000001");
	}
	
	void ShowTwitter(){
		UserPrefs.isTwitterAnnouncer = true;
		Application.OpenURL("http://www.twitter.com/Brilaro");
	}
}
