/*
 * Runs the countdown for a timed challenge. setChallengeTimer loads the limit for the selected
 * challenge and calls decrementTimer once a second; each tick lowers the count and redraws the
 * m:ss HUD unless the game is paused. At zero it marks the quest failed, restores the challenge
 * list, stops any recording, hides the arrow, spawns a new QuestPickPanel and shows an ad on every
 * second timeout. StopTimerOnSuccess instead sets success, cancels the ticks and schedules
 * LoadQuestComplete after 2 seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class RaceManager : MonoBehaviour {
	
	GameObject player;
	
	private float raceTimeStamp;
	private int raceTimer;
	private int raceTimerTotal;
	
	private Text timeText;
	private GameObject manager;
	private bool snapshotTaken;
	private ReferenceScript spriteReferences;
	
	// Use this for initialization
	void Start () {
		SingeltonBase<SoundManager>.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);
		player = GameObject.FindWithTag("Player");
		if(GameObject.FindWithTag("Referrer") == null) {
			GameObject obj = (GameObject)Instantiate(Resources.Load("Referrer"));
		 	spriteReferences = obj.GetComponent<ReferenceScript>(); 
		} else {
			spriteReferences = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}
		
		manager = GameObject.FindWithTag("Manager");
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void setChallengeTimer() {
		GameObject.FindWithTag("btn_Hint").GetComponent<HintBtnScript>().ShowPanel();
		raceTimeStamp = Time.time;
		// Whole seconds, since each tick lowers the count by one.
		raceTimer = Constants.CHALLENGE_TIMER[Variables.currentChallengeArea][Variables.selectedChallengeID];
		raceTimerTotal = raceTimer;
		
		// The first call comes with no delay, so one second is taken off and shown as soon as the
		// timer starts.
		InvokeRepeating("decrementTimer",0,1);
		
	}
	
	private int adsStatus;
	private void decrementTimer() {
		
		if(raceTimer <= 0) {
			snapshotTaken = false;
			// Cancels every pending Invoke on this component, including the repeating tick.
			CancelInvoke();
			SingletonForScripts<ChallengeManager>.Instance.showChallenges();
			// The QuestPickPanel spawned below reads this flag in its Start to show the failure
			// text, then sets it back to true.
			Variables.questSuccessful = false;
			
			if (Variables.isChallenge5On && UserPrefs.currentChallenge5 == ((int)Challenges.MEAT)) {
				SingletonForScripts<ObjectsResetManager>.Instance.replaceMeat();
			}

			if(UserPrefs.canRecord && Everyplay.IsRecording())
				Everyplay.StopRecording();
			
			manager.GetComponent<ArrowController>().HideArrow();
			
			Instantiate(Resources.Load("uGUIMenus/QuestPickPanel"));
			
			
			GameObject.FindWithTag("bg_Time").GetComponent<CanvasGroup>().alpha = 0;
			
			string area = string.Empty;
			
			if(Variables.currentChallengeArea == 0 || Variables.currentChallengeArea == 1 || Variables.currentChallengeArea == 2 || Variables.currentChallengeArea == 5) {
				area = "Indoor";
			} else {
				area = "Outdoor";
			}
			// Counts timeouts on this component: the 1st shows nothing, the 2nd shows an ad, the
			// 3rd nothing, the 4th an ad.
			adsStatus ++;


			if(adsStatus % 2 == 0 && adsStatus != 0) {
				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
			}			
			
		} else {
			if(!Variables.isPaused) {
				raceTimer--;
				UpdateTimerText();
			}
		}
	}
	
	public void StopTimerOnSuccess() {
		
		Variables.questSuccessful = true;
		CancelInvoke();
		GameObject.FindWithTag("bg_Time").GetComponent<CanvasGroup>().alpha = 0;
		GameObject.FindWithTag("btn_Hint").GetComponent<HintBtnScript>().HidePanel();
		
		Invoke("LoadQuestComplete", 2.0f);
		
	}
	
	private void UpdateTimerText() {
		int total = raceTimer;
		// For example, 75 seconds gives 1 and 15, shown as 1:15, and 65 gives 1 and 5, padded to
		// 1:05. Minutes are never padded.
		int minutes = total/60;
		int seconds = total%60;
		
		string minText = minutes.ToString();
		string secText = seconds.ToString();
		
		
		if(seconds < 10)
			secText = "0"+seconds.ToString();
		
		string m = minText + ":" + secText;
				
		GameObject.FindWithTag("lbl_TimeHUD").GetComponent<Text>().text = m;
	}
}
