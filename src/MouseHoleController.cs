/*
 * Flags when the player is near the mouse hole and shows the action button unless a mouse chase
 * has already started. The button is hidden on exit.
 */
using UnityEngine;

public class MouseHoleController : MonoBehaviour {

    private EventHandler eventHandler;

    void Start() {
        eventHandler = GameObject.FindWithTag( "Manager" ).GetComponent<EventHandler>();
    }

    void OnTriggerEnter( Collider obj ) {
        if (obj.CompareTag("Player"))
        {
            Variables.isMouseHoleArea = true;

            if (!Variables.mouseChaseStarted)
            {
                eventHandler.showTriggerButton();
            }

            // During challenge one at step 2, each entry hands the challenge manager a marker
            // named "22". The marker lives four seconds, twice as long as the markers in the other
            // controllers.
            if (UserPrefs.currentChallenge1 == 2 && Variables.isChallenge1On)
            {
                GameObject challengeObject = new GameObject();
                challengeObject.name = "22";
                Destroy(challengeObject, 4f);
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
            }
        }
    }

    void OnTriggerExit( Collider obj ) {
        if( obj.CompareTag( "Player" ) ) {
            Variables.isMouseHoleArea = false;
            eventHandler.hideTriggerButton();
		}
	}
}
