/*
 * Holds per-area lists of objective ids and tracks which objective the player is on in each of the
 * eight challenge areas. Start fills the lists once. startLocationChallenge then reads the saved
 * index for the chosen area, prepares scene objects, begins recording, logs an analytics start and
 * starts the timer. While a challenge runs, updateChallenge compares reported objective ids
 * against the selected entry. On a match it advances or re-draws the saved index, logs completion,
 * reopens the area selection and saves. Progress lives in UserPrefs and Variables, which other
 * scripts share, so a challenge must be started before updates count.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChallengeManager : SingletonForScripts<ChallengeManager> {

	/// <summary>
	/// Parent of the area selection objects, found by tag in Start and again before hiding. Unity's
	/// tag lookup only returns active objects, so showChallenges reuses this cached reference to
	/// reactivate it.
	/// </summary>
	GameObject challengeAreas;

	/// <summary>
	/// One list per area, indexed by area number; entry k is the objective id that completes
	/// challenge k of that area, so a saved challenge index is a position in this list.
	/// </summary>
	List<int>[] challengeList;

	/// <summary>
	/// Index into the current area's list, copied from UserPrefs when a challenge starts;
	/// updateChallenge compares against this copy rather than the saved counter, which it advances.
	/// </summary>
	int selectedChallenge = 0;


	/// <summary>
	/// UserPrefs.Load runs first so saved indices are available; each of the eight slots gets a
	/// fresh list before loadChallenge fills it, since loadChallenge only appends.
	/// </summary>
	void Start () {
		UserPrefs.Load();
		challengeAreas = GameObject.FindWithTag("ChallengeAreas");

		challengeList = new List<int>[8];

		for(int i=0; i<8; i++){
			challengeList[i] = new List<int>();
			loadChallenge(i);
		}
	}

	/// <summary>
	/// Starts the challenge for areaID: ids 0 to 6 map to the same area number, and any other value
	/// falls through to area 7. For some challenge indices the matching scene objects are reset
	/// first, e.g. area 1 with index 2 calls replaceTv, and area 4 with index 2 starts the puppy's
	/// race coroutine on this component.
	/// </summary>
	public void startLocationChallenge(int areaID){
	

		// Shows the timer background by setting its CanvasGroup alpha to full.
		GameObject.FindWithTag("bg_Time").GetComponent<CanvasGroup>().alpha = 1;

		// Recording starts only when the saved preference allows it; updateChallenge stops it on
		// completion under the same check.
		if(UserPrefs.canRecord){
			Everyplay.StartRecording();
		}
		
		if(areaID == 0){
			selectedChallenge = UserPrefs.currentChallenge1;

			Variables.currentChallengeArea = 0;
			Variables.isChallenge1On = true;

			if(selectedChallenge == 1){
				SingletonForScripts<ObjectsResetManager>.Instance.replaceBlackVase();
			}else if(selectedChallenge == 4){
				SingletonForScripts<ObjectsResetManager>.Instance.replaceToys();
			}
		}else if(areaID == 1){
			selectedChallenge = UserPrefs.currentChallenge2;

			Variables.currentChallengeArea = 1;
			Variables.isChallenge2On = true;

			if(selectedChallenge == 0){
				SingletonForScripts<ObjectsResetManager>.Instance.replaceDesktopPCs();
			}else if(selectedChallenge == 1){
				SingletonForScripts<ObjectsResetManager>.Instance.replaceBookStacks();
			}else if(selectedChallenge == 2){
				SingletonForScripts<ObjectsResetManager>.Instance.replaceTv();
			}	
		}else if(areaID == 2){
			selectedChallenge = UserPrefs.currentChallenge3;

			Variables.currentChallengeArea = 2;
			Variables.isChallenge3On = true;

			if(selectedChallenge == 2){
				SingletonForScripts<ObjectsResetManager>.Instance.replaceVase();	
			}
		}else if(areaID == 3){
			selectedChallenge = UserPrefs.currentChallenge4;

			Variables.currentChallengeArea = 3;
			Variables.isChallenge4On = true;
		}else if(areaID == 4){
			selectedChallenge = UserPrefs.currentChallenge5;

			Variables.currentChallengeArea = 4;
			Variables.isChallenge5On = true;

			if(selectedChallenge == 2){
				StartCoroutine(GameObject.FindWithTag("Puppy").GetComponent<DogController>().startRace());
			}
		}else if(areaID == 5){
			selectedChallenge = UserPrefs.currentChallenge6;
			
			Variables.currentChallengeArea = 5;
			Variables.isChallenge6On = true;
		}else if(areaID == 6){
			selectedChallenge = UserPrefs.currentChallenge7;
			
			Variables.currentChallengeArea = 6;
			Variables.isChallenge7On = true;
		}else{
			selectedChallenge = UserPrefs.currentChallenge8;
			
			Variables.currentChallengeArea = 7;
			Variables.isChallenge8On = true;


		}

		// Areas 0, 1, 2 and 5 are labelled Indoor, the rest Outdoor; area and challenge numbers
		// are sent one-based, so area 3 with challenge 0 is logged as "4" and "1".
		string area = string.Empty;

		if(Variables.currentChallengeArea == 0 || Variables.currentChallengeArea == 1 || Variables.currentChallengeArea == 2 || Variables.currentChallengeArea == 5){
			area = "Indoor";
		}else{
			area = "Outdoor";
		}

		GAManager.Instance.LogProgressionEvent(GameAnalyticsSDK.GA_Progression.GAProgressionStatus.GAProgressionStatusStart, area, (Variables.currentChallengeArea + 1).ToString(), (selectedChallenge + 1).ToString());

		// Stored globally so the completion event in updateChallenge reports the challenge that
		// was started here.
		Variables.selectedChallengeID = selectedChallenge;

		// The timer starts last, after the area flags, selected challenge and analytics start are
		// all set.
		GameObject.FindWithTag("Manager").GetComponent<EventHandler>().setChallengeTimer();
	}
	
	/// <summary>
	/// Appends the fixed objective ids for one area. The list length decides how many sequential
	/// challenges the area has before updateChallenge moves on, e.g. six for area 0 and twelve for
	/// area 6. Start calls it once per slot; calling it again would append duplicates.
	/// </summary>
	void loadChallenge(int challengeNumber){
		switch(challengeNumber){
		case 0:
			challengeList[challengeNumber].Add(9215);
			challengeList[challengeNumber].Add(9211);
			challengeList[challengeNumber].Add(9216);
			challengeList[challengeNumber].Add(9219);
			challengeList[challengeNumber].Add(121);
			challengeList[challengeNumber].Add(1);
			break;
		case 1:
			challengeList[challengeNumber].Add(9218);
			challengeList[challengeNumber].Add(9213);
			challengeList[challengeNumber].Add(9222);
			challengeList[challengeNumber].Add(17);
			break;
		case 2:
			challengeList[challengeNumber].Add(9221);
			challengeList[challengeNumber].Add(9220);
			challengeList[challengeNumber].Add(6);
			challengeList[challengeNumber].Add(18);
			break;
		case 3:
			challengeList[challengeNumber].Add(9212);
			challengeList[challengeNumber].Add(9214);
			challengeList[challengeNumber].Add(9217);
			challengeList[challengeNumber].Add(15);
			break;
		case 4:
			challengeList[challengeNumber].Add(9);
			challengeList[challengeNumber].Add(10);
			challengeList[challengeNumber].Add(11);
			break;
		case 5:
			challengeList[challengeNumber].Add(12);
			challengeList[challengeNumber].Add(13);
			challengeList[challengeNumber].Add(14);
			break;
		case 6:
			challengeList[challengeNumber].Add(9217);
			challengeList[challengeNumber].Add(9212);
			challengeList[challengeNumber].Add(9214);
			challengeList[challengeNumber].Add(9223);
			challengeList[challengeNumber].Add(801);
			challengeList[challengeNumber].Add(802);
			challengeList[challengeNumber].Add(803);
			challengeList[challengeNumber].Add(804);
			challengeList[challengeNumber].Add(805);
			challengeList[challengeNumber].Add(806);
			challengeList[challengeNumber].Add(807);
			challengeList[challengeNumber].Add(808);
			break;
		}
	}



	/// <summary>
	/// Marks a challenge as running and hides the area selection; the tag lookup has to happen
	/// while the object is still active.
	/// </summary>
	public void hideChallenges(){
		Variables.isChallengeOn = true;

		challengeAreas = GameObject.FindWithTag("ChallengeAreas");
		challengeAreas.SetActive(false);
	}

	public void showChallenges(){
		// Clears the running flag and every per-area flag that startLocationChallenge may have
		// set, then reactivates the selection through the cached reference.
		Variables.isChallengeOn = false;

		Variables.isChallenge1On = false;
		Variables.isChallenge2On = false;
		Variables.isChallenge3On = false;
		Variables.isChallenge4On = false;
		Variables.isChallenge5On = false;
		Variables.isChallenge6On = false;
		Variables.isChallenge7On = false;
		Variables.isChallenge8On = false;

		challengeAreas.SetActive(true);
	}

	/// <summary>
	/// Handles a reported objective. Nothing happens unless a challenge is running and objectiveID
	/// equals the selected entry of the current area's list. It relies on Start having built the
	/// lists and on startLocationChallenge having set the area and selectedChallenge.
	/// </summary>
	public void updateChallenge(int objectiveID){
		if(Variables.isChallengeOn && challengeList[Variables.currentChallengeArea][selectedChallenge] == objectiveID){

			// While an area's randomize flag is off, its saved index steps forward. Once the index
			// reaches the list length, the flag is set and a random index is drawn; after that,
			// every completion draws again. Example: area 1 at index 3 with four entries steps to
			// 4, 4 >= 4, so the flag turns on and randomizeChallenge picks 0 to 3.
			if(Variables.currentChallengeArea == 0){
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge1++;

					if(UserPrefs.currentChallenge1 >= challengeList[Variables.currentChallengeArea].Count){
						UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
						randomizeChallenge(0);
					}
				}else{
					randomizeChallenge(0);
				}
			}else if(Variables.currentChallengeArea == 1){
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge2++;

					if(UserPrefs.currentChallenge2 >= challengeList[Variables.currentChallengeArea].Count){
						UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
						randomizeChallenge(1);
					}
				}else{
					randomizeChallenge(1);
				}
			}else if(Variables.currentChallengeArea == 2){
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge3++;

					if(UserPrefs.currentChallenge3 >= challengeList[Variables.currentChallengeArea].Count){
						UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
						randomizeChallenge(2);
					}
				}else{
					randomizeChallenge(2);
				}
			}else if(Variables.currentChallengeArea == 3){
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge4++;

					if(UserPrefs.currentChallenge4 >= challengeList[Variables.currentChallengeArea].Count){ 
						UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
						randomizeChallenge(3);
					}
				}else{
					randomizeChallenge(3);
				}
			}else if(Variables.currentChallengeArea == 4){
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge5++;

					if(UserPrefs.currentChallenge5 >= challengeList[Variables.currentChallengeArea].Count){ 
						UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
						randomizeChallenge(4);
					}
				}else{
					randomizeChallenge(4);
				}
			}else if(Variables.currentChallengeArea == 5){
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge6++;

					if(UserPrefs.currentChallenge6 >= challengeList[Variables.currentChallengeArea].Count){ 
						UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
						randomizeChallenge(5);
					}
				}else{
					randomizeChallenge(5);
				}
			}else if(Variables.currentChallengeArea == 6){
				// Area 6 takes its own path: past the end its index wraps back to 0 instead of
				// switching to random picks, and it saves after each step.
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge7++;

					UserPrefs.Save();

					if(UserPrefs.currentChallenge7 >= challengeList[Variables.currentChallengeArea].Count){ 
						UserPrefs.currentChallenge7 = 0;

						UserPrefs.Save();
					}
				}else{
					randomizeChallenge(6);
				}
			}else if(Variables.currentChallengeArea == 7){
				if(!UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea]){
					UserPrefs.currentChallenge8++;
					
					if(UserPrefs.currentChallenge8 >= challengeList[Variables.currentChallengeArea].Count){ 
						UserPrefs.randomizeLocationChallenge[Variables.currentChallengeArea] = true;
						randomizeChallenge(7);
					}
				}else{
					randomizeChallenge(7);
				}
			}

			// Recording stops only if it is allowed and actually running.
			if(UserPrefs.canRecord && Everyplay.IsRecording()){
				Everyplay.StopRecording();
			}

			string area = string.Empty;
			
			if(Variables.currentChallengeArea == 0 || Variables.currentChallengeArea == 1 || Variables.currentChallengeArea == 2 || Variables.currentChallengeArea == 5){
				area = "Indoor";
			}else{
				area = "Outdoor";
			}
			
			// Uses Variables.selectedChallengeID because the UserPrefs counter for this area was
			// already advanced above.
			GAManager.Instance.LogProgressionEvent(GameAnalyticsSDK.GA_Progression.GAProgressionStatus.GAProgressionStatusComplete, area, (Variables.currentChallengeArea + 1).ToString(), (Variables.selectedChallengeID + 1).ToString());

			// showChallenges clears the running flag before the timer stops and prefs are saved,
			// so a second matching report arriving afterwards fails the first check and is
			// ignored.
			showChallenges();
			GameObject.FindWithTag("Manager").GetComponent<EventHandler>().StopTimerOnSuccess();

			UserPrefs.Save();
		}
	}

	/// <summary>
	/// Draws a new index for the area in Variables.currentChallengeArea. Random.Range with int
	/// bounds excludes the upper bound, so area 0 gets 0 to 5, matching its six objectives, and
	/// area 6 gets 0 to 11.
	/// </summary>
	void randomizeChallenge(int challengeLocation){
		if(Variables.currentChallengeArea == 0){
			UserPrefs.currentChallenge1 = Random.Range(0, 6);
		}else if(Variables.currentChallengeArea == 1){
			UserPrefs.currentChallenge2 = Random.Range(0, 4);
		}else if(Variables.currentChallengeArea == 2){
			UserPrefs.currentChallenge3 = Random.Range(0, 4);
		}else if(Variables.currentChallengeArea == 3){
			UserPrefs.currentChallenge4 = Random.Range(0, 4);
		}else if(Variables.currentChallengeArea == 4){
			UserPrefs.currentChallenge5 = Random.Range(0, 3);
		}else if(Variables.currentChallengeArea == 5){
			UserPrefs.currentChallenge6 = Random.Range(0, 3);
		}else if(Variables.currentChallengeArea == 6){
			UserPrefs.currentChallenge7 = Random.Range(0, 12);
		}else if(Variables.currentChallengeArea == 7){
			UserPrefs.currentChallenge8 = Random.Range(0, 3);
		}
	}



}
