/*
 * Drives the challenge prompt panel. When the panel starts, it either shows a failure message
 * after a timed-out challenge or asks the player to start the current area's next challenge. The
 * same script sits on the panel and on its btn_Yes and btn_No children; on the buttons Start
 * returns at once and only DialogueCallback matters. Choosing yes pauses the game, hides the
 * challenge list, spawns the start counter and requests an ad, and either button then destroys the
 * panel found by its QuestPickPanel tag.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuestPanelCalloutController : MonoBehaviour {

	private const string challengeStartCounter = "uGUIMenus/ChallengeStartCounter";

	private bool isInvoked;
	
	// Use this for initialization
	void Start () {
		
		
		if(this.gameObject.name.Equals("btn_No")||this.gameObject.name.Equals("btn_Yes")) {
			return;
		}
		
		// Both buttons and the heading label are looked up under the panel's first child.
		Transform container = this.gameObject.transform.GetChild(0);			

		CanvasGroup btn_No = container.FindChild("btn_No").gameObject.GetComponent<CanvasGroup>();
		CanvasGroup btn_Yes = container.FindChild("btn_Yes").gameObject.GetComponent<CanvasGroup>();
		
		
		// False means the quest timer ran out. The panel shows failure text, hides both buttons and
		// destroys itself after 5 s. The flag goes back to true so the next panel offers a start.
		if(!Variables.questSuccessful) {
			Variables.questSuccessful = true;
			
			btn_No.alpha = 0;
			btn_No.interactable = false;
			btn_No.blocksRaycasts = false;
			
			btn_Yes.alpha = 0;
			btn_Yes.interactable = false;
			btn_Yes.blocksRaycasts = false;
			
			container.FindChild("lbl_QuestHeading").gameObject.GetComponent<Text>().text = "CHALLENGE FAILED!";
			container.FindChild("lbl_QuestDescription").gameObject.GetComponent<Text>().text = "Time Over. Better luck next time";
			
			Invoke("DestroyPanel", 5.0f);
		}
		else {
			int areaID = Variables.areaID;
			// This array is indexed by area ID, so areaID must lie in 0 to 7. The entry picked is
			// that area's current step, which selects the description; for example, area 6 at step
			// 4 reads CHALLENGE_DESCRIPTION[6][4].
			int[] currentChallenge = {UserPrefs.currentChallenge1, UserPrefs.currentChallenge2, UserPrefs.currentChallenge3, UserPrefs.currentChallenge4,
										UserPrefs.currentChallenge5, UserPrefs.currentChallenge6, UserPrefs.currentChallenge7, UserPrefs.currentChallenge8};
			
			
			btn_No.alpha = 1;
			btn_No.interactable = true;
			btn_No.blocksRaycasts = true;
			
			btn_Yes.alpha = 1;
			btn_Yes.interactable = true;
			btn_Yes.blocksRaycasts = true;
			
			container.FindChild("lbl_QuestHeading").gameObject.GetComponent<Text>().text = "START THE CHALLENGE?";
			GameObject.FindWithTag("lbl_QuestDescription").GetComponent<Text>().text =  Constants.CHALLENGE_DESCRIPTION[areaID][currentChallenge[areaID]];									
		}
	}
	
	public void showCallout() {
		Invoke("show", 3.0f);
	}
	
	private void show() {
		isInvoked = true;
		this.gameObject.transform.FindChild("Camera").gameObject.SetActive(true);
	}
	
	public void DialogueCallback() {
		// The tag check keeps a second yes from spawning another counter while one exists. A no,
		// or a yes while a counter is present, only closes the panel.
		if(name.Equals("btn_Yes") && GameObject.FindWithTag("ChallengeStartCounter") == null) {
			
			GameObject.FindWithTag("Manager").GetComponent<PauseResume>().pauseGame();
			SingletonForScripts<ChallengeManager>.Instance.hideChallenges();
			Instantiate(Resources.Load(challengeStartCounter));
			SingeltonBase<AdsManager>.Instance.RequestForMopubAd();
		}
		DestroyPanel();
				
	}
	
	/// <summary>
	/// Finds the panel by tag rather than using this object, so the method works when called from a
	/// button child. It does nothing if no panel is found.
	/// </summary>
	private void DestroyPanel() {
		GameObject obj = GameObject.FindWithTag("QuestPickPanel");
		
		
		if(obj != null) {
			Destroy(obj);
			Resources.UnloadUnusedAssets();	
		}
	}
}
