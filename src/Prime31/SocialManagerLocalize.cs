/*
 * Keeps the text to post and shows the post popup when a Twitter login succeeds. It also sends the
 * text through SocialManager and closes the popup. The object named TweetField gets the default
 * text in its InputField at Start. Edits made in the field reach the post only after saveTweetText
 * has copied them into tweetTxt.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Prime31 {
public class SocialManagerLocalize : MonoBehaviour {
	
	private string tweetTxt;
	
	void Start () {
		tweetTxt = "Are you a mischievous dog? #Mobile #game #Pet Dog: World Best Doggy from @brilaro http://share.example/dog $renredor";

		if(gameObject.name.Equals("TweetField")) {
			gameObject.GetComponent<InputField>().text=""+tweetTxt;
		}
	}	
	
	void OnEnable() {
		// This pairs with the removal in OnDisable, so the handler runs only while this component
		// is enabled.
		TwitterManager.loginSucceededEvent += loginSucceeded;
	}	
	
	void OnDisable() {
		TwitterManager.loginSucceededEvent -= loginSucceeded;
	}
	
	private void twitterInitializedEvent() {

	}
	
	private void loginSucceeded(string username) {
		Debug.Log("Successfully logged in to Twitter - SocialManager: " + username );
		showTwitterDialogue();
	}
	
	
	private void loginFailed(string error) {
		Debug.Log("Twitter login failed: " + error );
	}
	
	public void showTwitterDialogue() {
		if(GameObject.FindWithTag("TweetPopup")==null) {
			Instantiate (Resources.Load ("uGUIMenus/TweetPopup"));
		}
	}
	
	public void saveTweetText() {
		// postTweet sends this stored copy and never reads the field directly.
		tweetTxt = gameObject.GetComponent<InputField>().text;
	}
	
	public void postTweet() {
		SocialManager socialManager = GameObject.FindWithTag("SocialManager").GetComponent<SocialManager>();
		Debug.Log(tweetTxt);
		
		socialManager.TwitterPostStatus(tweetTxt);
		
		// The `if(g)` uses Unity's object-to-bool check, so a missing popup is simply skipped.
		GameObject g = GameObject.FindWithTag("TweetPopup");
		if(g){
			Destroy (g);
		}		
	}
	
	public void hideTwitterDialogue() {
		GameObject g = GameObject.FindWithTag("TweetPopup");
		if(g){
			Destroy (g);
		}	
	}
}

}
