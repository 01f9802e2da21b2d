/*
 * Flags which eating area the player is in. A bowl tagged EatingArea1 sets isEatArea1 and any
 * other bowl sets isEatArea2. The shared trigger button is shown on entry and hidden on exit,
 * using the EventHandler found on the Manager object at Start.
 */
using UnityEngine;

public class FoodBowlController : MonoBehaviour {

	private EventHandler eventHandler;

	// Use this for initialization
	void Start () {
		eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();

	}
	
	void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player")) {
            if (gameObject.CompareTag("EatingArea1")) {
                Variables.isEatArea1 = true;
                eventHandler.showTriggerButton();
            } else {
                Variables.isEatArea2 = true;
                eventHandler.showTriggerButton();
            }
        }
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag("Player")) {
			if (gameObject.CompareTag("EatingArea1")) {
				Variables.isEatArea1 = false;
				eventHandler.hideTriggerButton();
			} else {
				Variables.isEatArea2 = false;
				eventHandler.hideTriggerButton();
			}
		}
	}
}
