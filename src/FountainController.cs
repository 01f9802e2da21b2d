/*
 * Lets the player start a fountain from its trigger zone. Entering stores this object in
 * Variables.currTap, sets isFountainOn and shows the action button through the EventHandler on the
 * object tagged Manager. Leaving clears the flag and hides the button. StartFountain is called
 * from outside; it reports a score event, shows waterEffect for ten seconds and, for challenge
 * seven at step 3, registers a marker object that is destroyed after two seconds.
 */
using UnityEngine;

public class FountainController : MonoBehaviour {
    private EventHandler eventHandler;
    [SerializeField]
    public GameObject waterEffect;

	// Use this for initialization
	void Start () {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player")) {
            Variables.currTap = gameObject;
            Variables.isFountainOn = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj) {
        if (obj.CompareTag("Player")) {
            Variables.isFountainOn = false;
            eventHandler.hideTriggerButton();
        }
    }

    public void StartFountain() {
        
        SingletonForScripts<ScoreEventManager>.Instance.FountainEvents ();

        if (waterEffect != null) {
            waterEffect.SetActive(true);
        }

        // Each call schedules its own stop ten seconds after that call.
        Invoke ("StopWaterEffect", 10.0f);

        if (Variables.isChallenge7On && UserPrefs.currentChallenge7 == 3) {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9223";

            Destroy (challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge (challengeObject);
        }
    }

    private void StopWaterEffect( ) {

        if (waterEffect != null) {
            waterEffect.SetActive(false);
        }

    }
}
