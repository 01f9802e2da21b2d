/*
 * Drives the gameplay HUD and the quest timer. Start caches scene objects, makes sure a Referrer
 * object exists for button sprites, and fills the coin, gem, score and hint labels from UserPrefs.
 * setChallengeTimer makes decrementTimer run once a second, and a quest ends either through
 * StopTimerOnSuccess, which shows the reward panel two seconds later, or when the counter reaches
 * zero, which logs a failure and opens the quest pick panel. Trigger-area flags in Variables, set
 * by scene colliders such as SwingController, choose the sprite on the context button and the
 * action OnTriggerPress runs. Attack repeats from LateUpdate while its button is held.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;

public class EventHandler : MonoBehaviour
{		
		/// <summary>
		/// Cached in Start; OnTriggerPress fetches it again if it is null.
		/// </summary>
		private CameraPositionManager	cameraPositionManager;
		
		private GameObject		player;
		
		private CanvasGroup 	triggerButtonPanel;
		
		private GameObject		triggerButton;
		
		/// <summary>
		/// Holds the time at which the current quest timer was started.
		/// </summary>
		private float			challengeTimeStamp;
		
		/// <summary>
		/// Seconds left in the quest. decrementTimer lowers it and UpdateTimerText shows it as
		/// m:ss.
		/// </summary>
		private int				challengeTimer;
		
		/// <summary>
		/// The counter's starting value, used only for the halfway thumbnail check.
		/// </summary>
		private int				challengeTimerTotal;
		
		/// <summary>
		/// Time of the last attack fired while the button was held.
		/// </summary>
		private float			attackTimeStamp;
		
		/// <summary>
		/// Minimum gap between held attacks, set to 0.7 seconds in Start.
		/// </summary>
		private float			attackInterval;
		
		/// <summary>
		/// Set by OnAttackDown and cleared by OnAttackUp. LateUpdate reads it every frame.
		/// </summary>
		private bool			isRepeatAttack;
		
		private Text timeText;
		
		/// <summary>
		/// Created at 250 by 200 in Start and passed to Everyplay as the thumbnail target.
		/// </summary>
		public Texture2D thumbnail;

		private GameObject manager;

		/// <summary>
		/// Guards decrementTimer so it takes at most one thumbnail per quest.
		/// </summary>
		private bool snapshotTaken;

		private ReferenceScript spriteReferences;

	    /// <summary>
	    /// Counts quest timeouts; a level-end ad is shown on every second one.
	    /// </summary>
	    private int adsStatus;

		void Start ()
		{
				SingeltonBase<SoundManager>.Instance.setGameLevelSounds (GameManager.SoundState.GAMEPLAYSOUND);
				cameraPositionManager = GameObject.FindWithTag ("Manager").GetComponent<CameraPositionManager> ();
				player = GameObject.FindWithTag ("Player");
				// Reuses a tagged Referrer in the scene or loads the Referrer prefab from
				// Resources. SetBtnImage later looks it up again by tag.
				if(GameObject.FindWithTag("Referrer") == null)
				{
					GameObject temp = (GameObject)Instantiate(Resources.Load("Referrer"));
					spriteReferences = temp.GetComponent<ReferenceScript>();
				}
				else
				{
					spriteReferences = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
				}
				attackInterval = 0.7f;
				// Because the stamp only moves when an attack fires, a hold that starts long after
				// the last attack fires at once. For example, after an attack at 10.0, holding at
				// 12.0 fires immediately, and then again once Time.time passes 12.7.
				attackTimeStamp = Time.time;
				challengeTimeStamp = 0;
				manager = GameObject.FindWithTag ("Manager");
				UpdateLabels ();
				// The thumbnail texture is ready before any timer can run.
				thumbnail = new Texture2D (250, 200);
		}

		// Require to keep repeatedly thrusting attack when holding down attack key
		void LateUpdate ()
		{
				if (isRepeatAttack) {
						if (Time.time > attackTimeStamp + attackInterval) {
								attackTimeStamp = Time.time;
								player.GetComponent<Player> ().attack ();
						}
				}
		}
		
		// Update the game labels to reflect current user's state
		void UpdateLabels ()
		{
				// Each label is found by tag on every call, so every tag must exist in the scene.
				// FindWithTag returns null otherwise, and GetComponent then throws.
				GameObject.FindWithTag ("lbl_CoinsHUD").GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalCoins.ToString () + "";
				GameObject.FindWithTag ("lbl_GemsHUD").GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalGems.ToString () + "";
				GameObject.FindWithTag ("lbl_PointsHUD").GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.totalScore.ToString () + "";
				GameObject.FindWithTag ("lbl_HintCount").GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.hints.ToString ();
		}


		public void StopTimerOnSuccess ()
		{
				Variables.questSuccessful = true;
				snapshotTaken = false;
				// CancelInvoke stops the repeating decrementTimer and any other pending Invoke on
				// this component, such as a delayed hideTriggerButton.
				CancelInvoke ();
				// The reward is logged to analytics now, but it is only added to UserPrefs when
				// LoadQuestComplete runs two seconds later. The area and challenge id index the
				// jagged reward tables and must be in range.
				SingeltonBase<GAManager>.Instance.LogResourceEvent(false, "COINS", Constants.CHALLENGE_COINS[Variables.currentChallengeArea][Variables.selectedChallengeID], "GamePlay_QuestReward", Variables.currentChallengeArea + "_" + Variables.selectedChallengeID);
				SingeltonBase<GAManager>.Instance.LogResourceEvent(false, "GEMS", Constants.CHALLENGE_GEMS[Variables.currentChallengeArea][Variables.selectedChallengeID], "GamePlay_QuestReward", Variables.currentChallengeArea + "_" + Variables.selectedChallengeID);
				// Hides the timer background by alpha alone; the object stays active.
				GameObject.FindWithTag ("bg_Time").GetComponent<CanvasGroup> ().alpha = 0;
				GameObject.FindWithTag("btn_Hint").GetComponent<HintBtnScript>().HidePanel();
				// The two-second delay leaves the success moment on screen before the panel
				// appears. StopEverything or another CancelInvoke in this period drops the panel
				// and the reward.
				Invoke ("LoadQuestComplete", 2.0f);
		}
		
		
		// Load a completed quest panel
		void LoadQuestComplete ()
		{
				manager.GetComponent<ArrowController>().HideArrow();
				SingeltonBase<SoundManager>.Instance.playOtherSound((int)OtherSoundEffects.CHALLENGEAREA);
				GameObject gameObj = (GameObject)Instantiate (Resources.Load ("uGUIMenus/QuestComplete"));
				// The prefab's first child holds lbl_Score plus coins and gems containers, each
				// with a Text as its first child.
				Transform trans = gameObj.transform.GetChild (0);
				
				int score = Constants.CHALLENGE_SCORES [Variables.currentChallengeArea] [Variables.selectedChallengeID];
				int coins = Constants.CHALLENGE_COINS [Variables.currentChallengeArea] [Variables.selectedChallengeID];
				int gems = Constants.CHALLENGE_GEMS [Variables.currentChallengeArea] [Variables.selectedChallengeID];
				
				trans.FindChild ("lbl_Score").gameObject.GetComponent<UnityEngine.UI.Text> ().text = score.ToString ();
				Transform coinsContainer = trans.FindChild ("coins");
				Transform gemsContainer = trans.FindChild ("gems");
				coinsContainer.GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = coins.ToString ();
				gemsContainer.GetChild (0).gameObject.GetComponent<UnityEngine.UI.Text> ().text = gems.ToString ();
				
				// Save changes
				UserPrefs.totalScore += score;
				// Score, coins and gems are added together and saved at once, then UpdateLabels
				// refreshes the HUD from the new totals.
				UserPrefs.totalCoins += coins;
				UserPrefs.totalGems += gems;
				UserPrefs.Save ();
				
				UpdateLabels ();
		}
		
		// Timer logic. Decrement counter by 1 sec every 1 sec
		void decrementTimer ()
		{
				// One thumbnail per quest, taken once the remaining time drops below half; for
				// example, with a total of 90 seconds it is taken at 44. snapshotTaken is cleared
				// when the quest ends, by timeout or success.
				if(UserPrefs.canRecord && challengeTimer < (challengeTimerTotal / 2) && !snapshotTaken)
				{
					// Set before the Everyplay calls, so the next tick cannot take a second
					// thumbnail.
					snapshotTaken = true;
					Everyplay.SetThumbnailTargetTexture(thumbnail);
					Everyplay.TakeThumbnail();
				}
				// Timeout branch. With a 90-second timer, the first tick runs at once and shows
				// 1:29, the counter reaches 0 at about 89 s, and the tick at about 90 s lands
				// here.
				if (challengeTimer <= 0) {
						snapshotTaken = false;
						// Stops the repeating tick so the timeout work runs only once.
						CancelInvoke ();
						// In the meat variant of challenge 5, the meat is put back when the quest
						// fails.
						if(Variables.isChallenge5On && UserPrefs.currentChallenge5 == ((int)Challenges.MEAT)){
							SingletonForScripts<ObjectsResetManager>.Instance.replaceMeat();
						}
						SingletonForScripts<ChallengeManager>.Instance.showChallenges();
						Variables.questSuccessful = false;
						
						// Any Everyplay recording stops with the failed quest.
						if(UserPrefs.canRecord && Everyplay.IsRecording())
							Everyplay.StopRecording();
						manager.GetComponent<ArrowController>().HideArrow();
						Instantiate (Resources.Load ("uGUIMenus/QuestPickPanel"));
						GameObject.FindWithTag ("bg_Time").GetComponent<CanvasGroup> ().alpha = 0;

					string area = string.Empty;

					// Areas 0, 1, 2 and 5 are logged as Indoor and all others as Outdoor. Area and
					// challenge are sent 1-based, so area 3 with challenge 0 logs "Outdoor", "4",
					// "1".
					if(Variables.currentChallengeArea == 0 || Variables.currentChallengeArea == 1 || Variables.currentChallengeArea == 2 || Variables.currentChallengeArea == 5)
					{
						area = "Indoor";
					}
					else
					{
						area = "Outdoor";
					}
					SingeltonBase<GAManager>.Instance.LogProgressionEvent(GA_Progression.GAProgressionStatus.GAProgressionStatusFail, area, (Variables.currentChallengeArea + 1).ToString(), (Variables.selectedChallengeID + 1).ToString(), 0);
					// Counts timeouts for this component's lifetime: the first timeout shows no
					// ad, the second does, the third doesn't, and so on.
					adsStatus ++;
					if(adsStatus%2 ==0 && adsStatus!=0)
					SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd();
				} else if (!Variables.isPaused) {
						// While Variables.isPaused is set, the tick still runs but the counter
						// holds.
						challengeTimer--;
						UpdateTimerText ();
				}
		}
		
		public void setChallengeTimer ()
		{
			GameObject.FindWithTag("btn_Hint").GetComponent<HintBtnScript>().ShowPanel();
				challengeTimeStamp = Time.time;
				// The duration comes from the same area and challenge indices as the rewards.
				challengeTimer = Constants.CHALLENGE_TIMER [Variables.currentChallengeArea] [Variables.selectedChallengeID];
				challengeTimerTotal = challengeTimer;
				// A zero delay means the first tick runs right away. Each call adds another
				// repeating invoke, which only CancelInvoke in decrementTimer, StopTimerOnSuccess
				// or StopEverything stops, so a second call during a quest would tick twice a
				// second.
				InvokeRepeating ("decrementTimer", 0, 1);
		}
		
		// Enable the trigger button for certain area
		public void showTriggerButton ()
		{
				// Fetched again on every show, and SetBtnImage writes through this field, so it
				// must be assigned before SetBtnImage runs.
				triggerButton = GameObject.FindWithTag ("TriggerSensitive");
				triggerButtonPanel = triggerButton.GetComponent<CanvasGroup> ();
				SetBtnImage();
				// Alpha, interactable and blocksRaycasts change together, so the button is both
				// visible and clickable only while shown.
				triggerButtonPanel.alpha = 1.0f;
				triggerButtonPanel.interactable = true;
				triggerButtonPanel.blocksRaycasts = true;
		}
		
		//Disable the trigger button for certain area
		public void hideTriggerButton ()
		{
				// Also run by name through Invoke from the spawn-door branch of OnTriggerPress.
				triggerButton = GameObject.FindWithTag ("TriggerSensitive");
				triggerButtonPanel = triggerButton.GetComponent<CanvasGroup> ();
				triggerButtonPanel.alpha = 0;
				triggerButtonPanel.interactable = false;
				triggerButtonPanel.blocksRaycasts = false;
		}
		
		// Hint Button Logic
		public void OnHintClick ()
		{
				// With no hints and no purchase panel open, it opens the buy screen, even outside
				// a challenge. With the panel already open or no challenge running, nothing
				// happens. Otherwise one hint is spent, unless a hint is already active.
				if (UserPrefs.hints <= 0 && GameObject.FindWithTag("BuyMoreHint") == null) {
					SingeltonBase<GAManager>.Instance.LogDesignEvent("HUD::BuyMoreHints");
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.BUYMOREHINTS);
				} else if(GameObject.FindWithTag("BuyMoreHint") != null || !Variables.isChallengeOn){
					
				}
				else{
						if (UserPrefs.hints > 0 && !Variables.hintActive) {
								GameObject.FindWithTag("btn_Hint").GetComponent<HintBtnScript>().HidePanel();
								// The hint is spent and saved before the arrow is enabled. The
								// label is updated directly here rather than through UpdateLabels.
								UserPrefs.hints --;
								UserPrefs.Save ();
								GameObject.FindWithTag ("Manager").GetComponent<ArrowController> ().EnableHintArrow ();
								GameObject.FindWithTag ("lbl_HintCount").GetComponent<UnityEngine.UI.Text> ().text = UserPrefs.hints.ToString ();
						}
				}
		}
		
		// Hold attack button ===> thrust attack
		public void OnAttackDown ()
		{
				isRepeatAttack = true;
		}
		
		// Stop attacking
		public void OnAttackUp ()
		{
				isRepeatAttack = false;
		}
		
		// Jump Logic
		public void OnJumpPress ()
		{
				if (Variables.canJump) {
						// Cleared before jumping, so repeated presses do nothing until something
						// sets the flag back to true.
						Variables.canJump = false;
						player.GetComponent<Player> ().jump ();
				}
		}
		
		// Reset current qeust
		public void OnResetClick ()
		{
				// Resetting reloads the whole scene by name, dropping every timer and invoke on
				// this component.
				Application.LoadLevel ("Cat Sim_01");
		}
		
		// Pause Game
		public void OnPauseClick ()
		{
				manager.GetComponent<PauseResume> ().pauseGame ();
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.PAUSEMENU);
		}
		
		// Main trigger. Various game function calls are made here according to current trigger type
		public void OnTriggerPress ()
		{
				// player and the camera manager are fetched again if null, so a press still works
				// when Start's lookups are missing.
				if (player == null) {
						player = GameObject.FindWithTag ("Player");
				}

				if(cameraPositionManager == null){
					cameraPositionManager = GameObject.FindWithTag ("Manager").GetComponent<CameraPositionManager> ();
				}

				// Only the first set flag is acted on. SetBtnImage tests some flags in a different
				// order (tap before washing machine and fountain here, after them there), so both
				// chains must be kept in mind when a flag is added.
				if (Variables.isSleepArea) {
						player.GetComponent<Player> ().sleep ();
						cameraPositionManager.setSleepCamera ();
						hideTriggerButton ();
				} else if (Variables.isEatArea1) {
						player.GetComponent<Player> ().eat ();
						cameraPositionManager.setEatCamera1 ();
						hideTriggerButton ();
				} else if (Variables.isTapOn) {
					// currTap holds whichever device object the player is near. Each device branch
					// asks it for a different controller and skips the call if it is null.
					if(Variables.currTap != null)
					{
						Variables.currTap.GetComponent<TapOnController> ().FlowWater ();
						}
						hideTriggerButton ();
				} else if (Variables.isWashingMacOn) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<WashingMachineController> ().StartMachine ();
					}
						hideTriggerButton ();
				} else if (Variables.isFountainOn) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<FountainController> ().StartFountain ();
					}
						hideTriggerButton ();
				} else if (Variables.isBathOn) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<ShowerBathController> ().FlowWater ();
					}
						hideTriggerButton ();
				} else if (Variables.isPianoPlay) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<PianoContoller> ().StartPiano ();
					}
						hideTriggerButton ();
				} else if (Variables.isWaterPlants) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<WaterPlantsController> ().WaterPlants ();
					}
						hideTriggerButton ();
				} else if (Variables.isCarStart) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<AudiStartController> ().StartCar ();
					}
						hideTriggerButton ();
				} else if (Variables.isHeaterOn) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<HeaterController> ().StartHeater ();
					}
						hideTriggerButton ();
				} else if (Variables.isLightOn) {
					if (Variables.currTap != null) {
						Variables.currTap.GetComponent<LampLightController> ().SwitchOnLight ();
					}
					// The light branch is the only device branch that clears its own flag here.
					Variables.isLightOn = false;
						hideTriggerButton ();
				}else if (Variables.isEatArea2) {
						player.GetComponent<Player> ().eat ();
						cameraPositionManager.setEatCamera2 ();
						hideTriggerButton ();
				}else if (Variables.isSpawnPos1) {
						// Going outside swaps the character sets, clears the challenge and returns
						// to the previous menu through SwitchNextMenu. The button hides after 0.5
						// s, and any CancelInvoke on this component before then drops that hide.
						Variables.isChallengeOn = false;
						Variables.isOutside = true;
						manager.GetComponent<AnimatorManager>().disableCharactersInsideHouse();
						manager.GetComponent<AnimatorManager>().enableCharactersOutsideHouse();
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LOADING);
						SingeltonBase<MenuManager>.Instance.currentMenu--;
						SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
						Invoke("hideTriggerButton", 0.5f);
				} else if (Variables.isSpawnPos2) {
						// The mirror of the branch above for going back indoors, with the button
						// hidden at once.
						Variables.isChallengeOn = false;
						Variables.isOutside = false;
						manager.GetComponent<AnimatorManager>().disableCharactersOutsideHouse();
						manager.GetComponent<AnimatorManager>().enableCharactersInsideHouse();
						SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LOADING);
						SingeltonBase<MenuManager>.Instance.currentMenu--;
						SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
						hideTriggerButton ();
				} else if (Variables.envSwitch) {
						// Toggles the episode between 1 and 2. Both cases leave isSpawnPos2 set
						// and isSpawnPos1 cleared. Any other episode value only clears envSwitch
						// and isChallengeOn.
						Variables.envSwitch = false;
						Variables.isChallengeOn = false;
						if(UserPrefs.currentEpisode == 1)
						{
							UserPrefs.currentEpisode = 2;
							Variables.isSpawnPos1 = false;
							Variables.isSpawnPos2 = true;
							Variables.inLawn = false;
							hideTriggerButton ();
							SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LOADING);
							SingeltonBase<MenuManager>.Instance.currentMenu -=1;
							SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
						}
						else if(UserPrefs.currentEpisode == 2)
						{
							UserPrefs.currentEpisode = 1;
							Variables.isSpawnPos1 = false;
							Variables.isSpawnPos2 = true;
							Variables.inLawn = false;
							hideTriggerButton ();
							SingeltonBase<GameManager>.Instance.ChangeState (GameManager.GameState.LOADING);
							SingeltonBase<MenuManager>.Instance.currentMenu -=1;
							SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
						}
				}else if(Variables.isMerryGoRoundArea){
					GameObject.FindWithTag("MerryGoRound").GetComponent<MerryGoRoundController>().rotateMerryGoRound();
				}else if(Variables.isBigSwingArea){
					// Only the first "Swing"-tagged object named "Main Stand" is rotated.
					GameObject[] swings = GameObject.FindGameObjectsWithTag("Swing");
					for(int i = 0; i < swings.Length; i++){
						if(swings[i].name.Equals("Main Stand")){
							swings[i].GetComponent<SwingController>().rotateSwing();
							break;
						}
					}
				}else if(Variables.isSmallSwingArea){
					GameObject[] swings = GameObject.FindGameObjectsWithTag("Swing");
					for(int i = 0; i < swings.Length; i++){
						if(swings[i].name.Equals("2 Swings")){
							// Both blades under "2 Swings" are started. SwingController ignores
							// the call for a blade that is still swinging.
							swings[i].transform.FindChild("FSwingBlade1").GetComponent<SwingController>().rotateSwing();
							swings[i].transform.FindChild("FSwingBlade2").GetComponent<SwingController>().rotateSwing();
							break;
						}
					}
				}else if(Variables.isLawnMowerArea){
					GameObject.FindWithTag("LawnMower").GetComponent<LawnMowerController>().startLawnMower();
					cameraPositionManager.setLawnMowerCamera();
				}else if(Variables.isMouseHoleArea){
					// The latch makes the mouse run and its camera start once per chase, however
					// often the button is pressed.
					if(!Variables.mouseChaseStarted){
						Variables.mouseChaseStarted = true;
						GameObject.FindWithTag("Rat").GetComponent<MouseController>().startMouseRun();
						cameraPositionManager.setMouseHoleCamera();
					}
				}else if(Variables.isDogArea){
					GameObject.FindWithTag("Puppy").GetComponent<DogController>().giveChallenge();
				}else if(Variables.isKittenArea){
					GameObject.FindWithTag("Kitten").GetComponent<KittenController>().giveChallenge();
				}
		}

		private void ShowAd()
		{
				SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
		}

		// Update timer text for each passing second
		void UpdateTimerText ()
		{
				int sec = challengeTimer;
				int m = sec / 60;
				// For example, 125 seconds gives m = 2 and s = 5, shown as "2:05". Minutes are not
				// padded, so 600 shows "10:00".
				int s = sec % 60;
				string minute = m.ToString ();
				string second = s.ToString ();
				if (s < 10) {
						second = "0" + s.ToString ();
				}
				string timer = minute + ":" + second;
				GameObject.FindWithTag ("lbl_TimeHUD").GetComponent<Text> ().text = timer;
		}


		void SetBtnImage()
		{
			string currTrigger = string.Empty;
			string currPressedTrigger = string.Empty;
			// Replaces the reference resolved in Start with the object tagged Referrer.
			spriteReferences = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
				if (Variables.isSleepArea) {
					currTrigger = "sleep-up";
					currPressedTrigger = "sleep-p";
					} else if (Variables.isEatArea1) {
					currTrigger = "eat-up";
					currPressedTrigger = "eat-press";
					} else if (Variables.isFountainOn) {
					currTrigger = "fountain-up";
					currPressedTrigger = "fountain-p";
					} else if (Variables.isWashingMacOn) {
					currTrigger = "washing-machine-up";
					currPressedTrigger = "washing-machine-p";
					} else if (Variables.isBathOn) {
					currTrigger = "shower-up";
					currPressedTrigger = "shower-p";
					} else if (Variables.isTapOn) {
					currTrigger = "tap-on-up";
					currPressedTrigger = "tap-on-p";
					} else if (Variables.isPianoPlay) {
					currTrigger = "paino-up";
					currPressedTrigger = "paino-p";
					} else if (Variables.isHeaterOn) {
					currTrigger = "heater-up";
					currPressedTrigger = "heater-p";
					} else if (Variables.isWaterPlants) {
					currTrigger = "plant-water-up";
					currPressedTrigger = "plant-water-p";
					} else if (Variables.isLightOn) {
					currTrigger = "light-on-up";
					currPressedTrigger = "light-on-p";
					} else if (Variables.isCarStart) {
					currTrigger = "car-start-up";
					currPressedTrigger = "car-start-press";
					} else if (Variables.isEatArea2) {
					currTrigger = "eat-up";
					currPressedTrigger = "eat-press";
					}else if (Variables.isSpawnPos1) {
					currTrigger = "door-up";
					currPressedTrigger = "door-press";
					}else if (Variables.isSpawnPos2) {
					currTrigger = "door-up";
					currPressedTrigger = "door-press";
					}else if (Variables.envSwitch) {
					currTrigger = "door-up";
					currPressedTrigger = "door-press";
					}else if (Variables.isMerryGoRoundArea) {
					currTrigger = "marry-go-round-up";
					currPressedTrigger = "marry-go-round-p";
					}else if (Variables.isBigSwingArea) {
					currTrigger = "swing-up";
					currPressedTrigger = "swing-p";
					}else if (Variables.isSmallSwingArea) {
					currTrigger = "swing-up";
					currPressedTrigger = "swing-p";
					}else if (Variables.isLawnMowerArea) {
					currTrigger = "lawn-mover-up";
					currPressedTrigger = "lawn-mover-p";
					}else if (Variables.isMouseHoleArea) {
					currTrigger = "mouse-hole-up";
					currPressedTrigger = "mouse-hole-p";
					}else if (Variables.isDogArea) {
					currTrigger = "puppy-up";
					currPressedTrigger = "puppy-p";
					}else if (Variables.isKittenArea) {
					currTrigger = "kitten-up";
					currPressedTrigger = "kitten-p";
				}
				// If a sprite comes back null, the button keeps its previous image or pressed
				// state, so a miss shows the last area's icon.
				Sprite btnImage = spriteReferences.GetSprite(currTrigger);
				Sprite btnImageOver = spriteReferences.GetSprite(currPressedTrigger);
				if(btnImage != null)
				{
					triggerButton.GetComponent<Image>().sprite = btnImage;
				}
				// Assigning a new SpriteState replaces the whole set, so only the pressed sprite
				// is kept on the button.
				UnityEngine.UI.SpriteState spriteState = new SpriteState();
				spriteState.pressedSprite = btnImageOver;
				if(btnImageOver != null)
				{
					triggerButton.GetComponent<Button>().spriteState = spriteState;
				}

		}

		/// <summary>
		/// Cancels every Invoke and InvokeRepeating on this component, including the quest tick and
		/// a pending LoadQuestComplete.
		/// </summary>
		public void StopEverything()
		{
			CancelInvoke();
		}
}
