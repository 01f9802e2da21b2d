/*
 * Handles taps from three buttons, told apart by the GameObject's name, for sharing a post on
 * Twitter. The Twitter button opens the post popup when the player is logged in and otherwise
 * starts a login. Once login succeeds, SocialManagerLocalize shows the popup. Post and Cancel hand
 * the work to the SocialManagerLocalize on the object tagged TweetField. Posting can grant a
 * single gem, saved to UserPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prime31 {
public class SocialManagerListener : MonoBehaviour {

	public void BtnOnClick() {
		// `name` is this GameObject's name, so the same script on different buttons acts
		// differently; any other name does nothing.
		if (name.Equals ("btn_Twitter")) {
			Debug.Log("btnTweet Clicked");
			SocialManager socialManager = GameObject.FindWithTag ("SocialManager").GetComponent<SocialManager> ();
			
			// The not-logged-in path only calls TwitterLogin and restores no sound.
			if (socialManager.TwitterIsLogedIn ()) {
				// The tag lookup ensures only one popup instance exists.
				if(GameObject.FindWithTag("TweetPopup")==null) {
					Instantiate (Resources.Load ("uGUIMenus/TweetPopup"));
				}
				if (UserPrefs.isSound) {
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);	
				}
				if (UserPrefs.isMusic) {
					SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTEMUSIC);	
				}
			} else {
				socialManager.TwitterLogin ();
			}
			
			
		} else if(name.Equals("btnPostTweet")) {
			SocialManagerLocalize _socialManagerLocalize = GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>();
			_socialManagerLocalize.postTweet();
			// The award flag is saved together with the new total, so the gem is granted once
			// across sessions; sharing from the main menu leaves the award unclaimed.
			if(!UserPrefs.gemAwardedOnTwitterShare) {
				if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()!=GameManager.GameState.MAINMENU) {
					UserPrefs.totalGems+=1;
					UserPrefs.gemAwardedOnTwitterShare=true;
					UserPrefs.Save();
					GameObject.FindWithTag("lbl_GemsHUD").GetComponent<Text>().text=""+UserPrefs.totalGems;
					GameObject.Find("img_Share").GetComponent<CanvasGroup>().alpha=0;
				}
			}
			// Sound and music are unmuted again according to the player's settings.
			if (UserPrefs.isSound) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);	
			}
			if (UserPrefs.isMusic) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTEMUSIC);	
			}
		} else if(name.Equals("btnCancelTweet")) {
			SocialManagerLocalize _socialManagerLocalize = GameObject.FindWithTag("TweetField").GetComponent<SocialManagerLocalize>();
			_socialManagerLocalize.hideTwitterDialogue();
			if (UserPrefs.isSound) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTESOUND);	
			}
			if (UserPrefs.isMusic) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.UNMUTEMUSIC);	
			}
		}
	}
}

}
