/*
 * Marks which spawn door the player stands at. The object named SpawnPosition1 sets isSpawnPos1
 * and any other sets isSpawnPos2. The trigger button shows inside and hides on exit.
 */
using UnityEngine;

public class DoorPassController : MonoBehaviour {

	private EventHandler eventHandler;

	void Start() {
		eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag("Player")) {
			if (gameObject.name.Equals("SpawnPosition1")) {
				Variables.isSpawnPos1 = true;
				eventHandler.showTriggerButton();
			} else {
				Variables.isSpawnPos2 = true;
				eventHandler.showTriggerButton();
			}
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag("Player")) {
			if (gameObject.name.Equals("SpawnPosition1")) {
				Variables.isSpawnPos1 = false;
				eventHandler.hideTriggerButton();
			} else {
				Variables.isSpawnPos2 = false;
				eventHandler.hideTriggerButton();
			}
		}
	}
}
