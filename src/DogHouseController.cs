/*
 * Reports a sneak event whenever the player enters the dog house trigger.
 */
using UnityEngine;

public class DogHouseController : MonoBehaviour {

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag("Player")) {
			SingletonForScripts<ScoreEventManager>.Instance.sneakDogHouseEvent();
		}
	}

}
