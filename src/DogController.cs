/*
 * Runs the dog in the dog area. Outdoors or in episode 2 it walks its waypoints through the
 * inherited NPCAnimal navigation, with onHold flipped every 10 seconds. Its trigger halts it near
 * the player and either opens the quest panel or registers a carried meat or a ball for challenge
 * 5; the player leaving sets it walking again. startRace is a coroutine that stages a race along
 * the same waypoints. While it runs, isRaceOn and isCasualRun keep FixedUpdate and the triggers
 * out of the way, and the shared Variables win flags end the race.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DogController : NPCAnimal {
    /* Object prefabs to load */
    private const string raceCheckPointChild = "RaceCheckPoint";
    private const string raceFinishPointChild = "RaceFinishPoint";
    private const string questPickPanel = "uGUIMenus/QuestPickPanel";

    /* Dog waypoints for race check points */
    public GameObject[] dogWayPoints;

    /* Parameters for maps */
    private int dogAreaID;
    private float acceptableCheckPointDistance;
    private float speed;
    private float locomotionBlendFloat;

    /* Game state variables */
    private bool isRaceOn;
    private bool isCasualRun;

    private GameObject dialoguePanel;

    void Start () {
        // Area 4 is passed to the challenge manager in giveChallenge and written to
        // Variables.areaID when the quest panel opens.
        dogAreaID = 4;
        acceptableCheckPointDistance = 0.13f;
        speed = 0.15f;
        locomotionBlendFloat = 1f;
        // Only startRace changes these two flags, always together; between races FixedUpdate
        // navigates and the triggers react.
        isRaceOn = false;
        isCasualRun = true;
		initializeParameters(transform, acceptableCheckPointDistance, dogWayPoints, speed, GetComponent<Animator>(), GetComponent<Rigidbody>());
		
		animalAnim.SetFloat("Speed", 1);
		// Starts held, with onTheMove flipped once from its inherited value; nothing else in this
		// class touches onTheMove.
		decideToHold();
		decideOnGoingHome();
		InvokeRepeating("decideOnNavigation",10f, 10f);
		
        dialoguePanel = GameObject.FindWithTag("DogDialoguePanel");

        // Indoors in episode 1 the inherited setAnimator gets false, and FixedUpdate also skips
        // navigation then.
        if (!Variables.isOutside && UserPrefs.currentEpisode == 1) {
            setAnimator(false);
        }
	}

    void FixedUpdate() {
		if (Variables.isOutside || UserPrefs.currentEpisode == 2) {
			// During a race isCasualRun is false, so only startRace moves the dog.
			if (!isRaceOn || isCasualRun)
				base.navigation();
		}
    }

    private void decideOnNavigation() {
        onHold = !onHold;
    }
	
	private void decideOnGoingHome() {
	    onTheMove = !onTheMove;
	}
	
	private void decideToMove() {
		onHold = false;
	}
	
	private void decideToHold() {
		onHold = true;
	}

    public override void giveChallenge() {
		idleAnimation();
		SingletonForScripts<ChallengeManager>.Instance.startLocationChallenge(dogAreaID);
	}

    public override void acceptChallenge(GameObject obj) {
		SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(obj);
	}

    /// <summary>
    /// Must be started with StartCoroutine. The array needs at least 20 waypoints, since the player
    /// is placed on index 19. Each waypoint from index 4 to the second-to-last needs a
    /// RaceCheckPoint child and the last needs a RaceFinishPoint child, or FindChild returns null.
    /// </summary>
    public IEnumerator startRace() {
        /* Make visible check points for the game */
        for (int i = 4; i < dogWayPoints.Length - 1; i++) {
            dogWayPoints[i].transform.FindChild(raceCheckPointChild).GetComponent<MeshRenderer>().enabled = true;
            dogWayPoints[i].transform.FindChild(raceCheckPointChild).gameObject.AddComponent<LookAtCameraBehaviour>();
        }
        dogWayPoints[dogWayPoints.Length - 1].transform.FindChild(raceFinishPointChild).GetComponent<MeshRenderer>().enabled = true;
        dogWayPoints[dogWayPoints.Length - 1].transform.FindChild(raceFinishPointChild).gameObject.AddComponent<LookAtCameraBehaviour>();

        /* Initialize objects */
        GameObject player = GameObject.FindWithTag("Player");

        /* Race winner flags for dog and player */
        Variables.isRacePlayerWin = false;
        Variables.isRaceDogWin = false;

        /* Dog and player's way point indexes */
        int dogCheckPointIndex = 4;
        int playerCheckPointIndex = 3;

        /* Set game states */
        isCasualRun = false;
        isRaceOn = true;

        // After the call: wait 1 s, move both racers onto their start waypoints, wait 2 s, raise
        // the ready event, wait 1 s, raise the go event.
        yield return new WaitForSeconds(1);
        
        animalTransform.position = dogWayPoints[3].transform.position;
        animalTransform.rotation = dogWayPoints[3].transform.rotation;

        player.transform.position = dogWayPoints[19].transform.position;
        player.transform.rotation = dogWayPoints[19].transform.rotation;

        yield return new WaitForSeconds(2);
        SingletonForScripts<ScoreEventManager>.Instance.dogRaceReadyEvent();
		
        yield return new WaitForSeconds(1);
		SingletonForScripts<ScoreEventManager>.Instance.dogRaceGoEvent();

        // Race speed, against the 0.15 set in Start for casual walking.
        moveSpeed = 0.7f;

        if(!animalAnim.GetBool("IsLocomotion")) {
			locomotionAnimation();
		}
		
        // One pass per physics step. At 0.7 units/s and a 0.02 s step the dog advances 0.014 units
        // per pass, so it must come within 0.13 of a waypoint to count it, while the player only
        // needs to come within 2.
        while (!Variables.isRacePlayerWin && !Variables.isRaceDogWin) {
            // Navigation towards check points
			UtilityFunctions.lookAtTarget(animalTransform, dogWayPoints[dogCheckPointIndex].transform, 4f);
            animalRigidBody.MovePosition(animalTransform.position + transform.forward * Time.deltaTime * moveSpeed);
            
            // Update dog's checkpoint
            if (Vector3.Distance(animalTransform.position, dogWayPoints[dogCheckPointIndex].transform.position) < acceptableCheckPointDistance) {
                dogCheckPointIndex++;

                // Dog Victory condition
                if (dogCheckPointIndex >= dogWayPoints.Length) {
                    Variables.isRaceDogWin = true;
                    break;
                }
            }

            // Player Victory condition
            if (Vector3.Distance(player.transform.position, dogWayPoints[playerCheckPointIndex].transform.position) < 2) {
                playerCheckPointIndex++;
                
                if (playerCheckPointIndex >= dogWayPoints.Length) {
                    Variables.isRacePlayerWin = true;
                    break;
                }
            }
            
			yield return new WaitForFixedUpdate();
        }

        // Player win
        if (Variables.isRacePlayerWin) {
            SingletonForScripts<ScoreEventManager>.Instance.dogRaceWinEvent();
			
            GameObject raceObject = new GameObject();
            raceObject.name = "11";

            this.acceptChallenge(raceObject);
            Destroy(raceObject, 5f);
        }

        /* It's end of the game, hide check points */
        for (int i = 4; i < dogWayPoints.Length - 1; i++) {
            dogWayPoints[i].transform.FindChild(raceCheckPointChild).GetComponent<MeshRenderer>().enabled = false;
            if (dogWayPoints[i].transform.FindChild(raceCheckPointChild).gameObject.GetComponent<LookAtCameraBehaviour>())
                Destroy(dogWayPoints[i].transform.FindChild(raceCheckPointChild).gameObject.GetComponent<LookAtCameraBehaviour>());
        }
        dogWayPoints[dogWayPoints.Length - 1].transform.FindChild(raceFinishPointChild).GetComponent<MeshRenderer>().enabled = false;
        if (dogWayPoints[dogWayPoints.Length - 1].transform.FindChild(raceFinishPointChild).GetComponent<LookAtCameraBehaviour>())
            Destroy(dogWayPoints[dogWayPoints.Length - 1].transform.FindChild(raceFinishPointChild).GetComponent<LookAtCameraBehaviour>());

        // Casual walking resumes; resetIndexPoints is inherited and is called after the challenges
        // are shown.
        isCasualRun = true;
        isRaceOn = false;

        SingletonForScripts<ChallengeManager>.Instance.showChallenges();
		resetIndexPoints();
    }

	private void OnTriggerEnter(Collider obj) {
        // Every reaction is skipped during a race.
        if (!isRaceOn) {
            if (obj.CompareTag("Player")) {
                // The player halts the dog: toggling stops, onHold is set, and the dog turns
                // toward the player while staying level.
                CancelInvoke("decideOnNavigation");
				decideToHold();
				animalTransform.LookAt(new Vector3(obj.transform.position.x, animalTransform.position.y, obj.transform.position.z));
                Variables.isDogArea = true;
                if (UserPrefs.isSound) GetComponent<AudioSource>().Play();

                // With the meat challenge active, the carried object tagged PickedMeat is
                // registered and destroyed. Only otherwise is the quest panel opened, and only in
                // episode 1 with no panel open and no challenge running.
                if (UserPrefs.currentChallenge5 == ((int)Challenges.MEAT) && Variables.isChallenge5On) {
                    GameObject meat = GameObject.FindWithTag("PickedMeat");
                    if (meat != null) {
                        acceptChallenge(meat);
                        Variables.isMeatPicked = false;
                        Destroy(meat);
                    }
                }
                else if (GameObject.FindWithTag("QuestPickPanel") == null && !Variables.isChallengeOn && UserPrefs.currentEpisode == 1) {
					Variables.areaID = dogAreaID;
					SingeltonBase<SoundManager>.Instance.playOtherSound((int)OtherSoundEffects.CHALLENGEAREA);
                    Instantiate(Resources.Load(questPickPanel));
                }
            }

            // A ball during the fetch challenge registers its parent object, not the collider's
            // own object.
            if (obj.CompareTag("Ball") && UserPrefs.currentChallenge5 == ((int)Challenges.FETCH) && Variables.isChallenge5On) {
                acceptChallenge(obj.transform.parent.gameObject);
            }
        }
	}

	private void OnTriggerExit(Collider obj) {
        // Only the player leaving the trigger closes the quest panel.
        GameObject questPickPanel = GameObject.FindWithTag("QuestPickPanel");
        if (questPickPanel != null && obj.CompareTag("Player")) {
            Destroy(questPickPanel);
        }

        // After the player leaves, the dog moves again in 4 s and toggling resumes after 10 s.
        if (!isRaceOn && obj.CompareTag("Player")) {
			Invoke("decideToMove", 4f);
			InvokeRepeating("decideOnNavigation",10f,10f);
            Variables.isDogArea = false;
		}
	}

    /// <summary>
    /// Shows the dialogue panel that Start found by tag for 5 s, and creates the quest panel if
    /// none exists.
    /// </summary>
    private void ShowQuestPanel() {
        dialoguePanel.GetComponent<CanvasGroup>().alpha = 1;
        Invoke("HideQuestPanel", 5f);
        if (GameObject.FindWithTag("QuestPickPanel") == null) {
            Instantiate(Resources.Load(questPickPanel));
        }
    }

    private void HideQuestPanel() {
        dialoguePanel.GetComponent<CanvasGroup>().alpha = 0;
    }
}
