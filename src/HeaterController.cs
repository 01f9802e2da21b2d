/*
 * Lets the player turn on a heater from its trigger zone. Entering stores this object in
 * Variables.currTap, sets isHeaterOn and shows the action button through the EventHandler on the
 * object tagged Manager. Leaving clears the flag and hides the button. StartHeater reports a score
 * event and, for challenge two at step 1, registers a two-second marker object and clears currTap.
 */
using UnityEngine;

public class HeaterController : MonoBehaviour {

    private EventHandler eventHandler;
	
	// Use this for initialization
	void Start () {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player"))
        {
            Variables.currTap = gameObject;
            Variables.isHeaterOn = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj) {
        if (obj.CompareTag("Player"))
        {
            Variables.isHeaterOn = false;
            eventHandler.hideTriggerButton();
        }
    }

    public void StartHeater() {
        SingletonForScripts<ScoreEventManager>.Instance.HeaterEvent ();

        if (Variables.isChallenge2On && UserPrefs.currentChallenge2 == 1)
        {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9213";

            Destroy(challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        }
    }
	
}
