/*
 * Keeps a stationary kitten cycling between idle and itch animations, and opens the quest panel
 * for area 5 when the player enters its trigger. retaliate interrupts the cycle with a sound, a
 * meow and a 1.2 s speech bubble, then restarts it. acceptChallenge registers objects only while
 * challenge 6 is on; MouseController calls it for a caught rat.
 */
using UnityEngine;

public class KittenController : NPCAnimal {
    /* Prefab paths to load */
    private const string questPickPanel = "uGUIMenus/QuestPickPanel";

    private GameObject player;
    private CanvasGroup dialogueBox;
    private int kittenAreaID;
    private Quaternion originalRotation;
    private float dialogueBoxAlpha;
    
    void Start () {
        player = GameObject.FindWithTag("Player");
        kittenAreaID = 5;
        // The base fields are set directly here instead of through initializeParameters. The
        // speech bubble is the CanvasGroup on the child named Canvas.
        animalTransform = transform;
        originalRotation = transform.rotation;
        animalAnim = GetComponent<Animator>();
        dialogueBox = animalTransform.FindChild("Canvas").GetComponent<CanvasGroup>();
        dialogueBoxAlpha = 0f;
        setDialogueBox();
        // Starts the loop in which itchAnimation calls backToNormal after 1.8 s and backToNormal
        // calls itchAnimation after 5 s, one cycle every 6.8 s.
        Invoke("itchAnimation", 5f);
	}

    public override void acceptChallenge(GameObject obj) {
        if (Variables.isChallenge6On) {
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(obj);
        }
    }

    public void retaliate() {
        // Cancels every pending Invoke on this component, which breaks the itch loop; backToNormal
        // restarts it later.
        CancelInvoke();
        if (UserPrefs.isSound) GetComponent<AudioSource>().Play();
        dialogueBoxAlpha = 1f;
        setDialogueBox();
        meowAnimation();
        dialogueBox.transform.LookAt(Camera.main.transform.position);
        // The bubble is already shown; clearing the field now makes the delayed setDialogueBox
        // hide it at 1.2 s.
        dialogueBoxAlpha = 0f;
        Invoke("backToNormal", 1.2f);
        Invoke("setDialogueBox", 1.2f);
    }

    private void setDialogueBox() {
        dialogueBox.alpha = dialogueBoxAlpha;
    }

	private void OnTriggerEnter(Collider obj) {
		if(obj.CompareTag("Player")) {
            Variables.isKittenArea = true;
			Vector3 lookTarget = obj.transform.position;
			// Faces the player, keeping the kitten's own height.
			lookTarget.Set(lookTarget.x, animalTransform.position.y, lookTarget.z);
			animalTransform.LookAt(lookTarget);
            // Integer Random.Range excludes the maximum, so the sound plays on one entry in five.
            if (Random.Range(0, 5) == 0 && UserPrefs.isSound) GetComponent<AudioSource>().Play();

            if(GameObject.FindWithTag("QuestPickPanel") == null && !Variables.isChallengeOn) {
                Variables.areaID = kittenAreaID;
				SingeltonBase<SoundManager>.Instance.playOtherSound((int)OtherSoundEffects.CHALLENGEAREA);
                Instantiate(Resources.Load(questPickPanel));
            }
		}
	}

    private void OnTriggerExit(Collider obj) {
        GameObject questPickPanel = GameObject.FindWithTag("QuestPickPanel");
        // Any collider leaving destroys an open quest panel; the area flag and trigger button
        // react only to the player.
        if(questPickPanel != null) {
            Destroy(questPickPanel);
        }
        
        if(obj.CompareTag("Player")) {
            Variables.isKittenArea = false;
            GameObject.FindWithTag("Manager").GetComponent<EventHandler>().hideTriggerButton();
        }
    }

    private void backToNormal() {
        idleAnimation();
        animalAnim.SetBool("IsMeow", false);
        Invoke("itchAnimation", 5f);
    }

    private void itchAnimation() {
        animalAnim.SetBool("IsIdle", false);
        animalAnim.SetBool("IsMeow", false);
        animalAnim.SetBool("IsItch", true);
        Invoke("backToNormal", 1.8f);
    }

    private void meowAnimation() {
        animalAnim.SetBool("IsIdle", false);
        animalAnim.SetBool("IsItch", false);
        animalAnim.SetBool("IsMeow", true);
    }
}
