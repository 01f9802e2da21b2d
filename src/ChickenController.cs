/*
 * Makes a chicken wander its waypoints through the inherited NPCAnimal navigation, which
 * FixedUpdate steps only outdoors or in episode 2, with onHold flipped every 10 seconds. When the
 * player enters its trigger, it stops the flipping, clears onHold and raises the speed to 1 for 5
 * seconds, with a score event and optional sound.
 */
using UnityEngine;

public class ChickenController : NPCAnimal {

    private float acceptableCheckPointDistance;
	public GameObject[] chickenWayPoints;


	void Start () {
        acceptableCheckPointDistance = 0.1f;
		initializeParameters(transform, acceptableCheckPointDistance, chickenWayPoints, 0.25f, GetComponent<Animator>(), GetComponent<Rigidbody>());
        animalAnim.SetFloat("Speed",0);
		InvokeRepeating("decideOnNavigation", 10f, 10f);
	}

    void FixedUpdate() {
		if (Variables.isOutside || UserPrefs.currentEpisode == 2) base.navigation();
    }

    private void decideOnNavigation() {
        onHold = !onHold;
    }
	
	private void speedUp() {
		SingletonForScripts<ScoreEventManager>.Instance.scareAwayChickenEvent();
		animalAnim.SetFloat("Speed",1);
		moveSpeed = 1;
	}
	
	private void speedDown() {
		animalAnim.SetFloat("Speed",0);
		moveSpeed = 0.25f;
	}

	private void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag("Player")) {
			CancelInvoke("decideOnNavigation");
			onHold = false;
			speedUp();
			if (UserPrefs.isSound) GetComponent<AudioSource>().Play();
			// speedDown runs at 5 s and the flipping resumes at 15 s, so onHold stays false for
			// the first 15 s after a scare.
			Invoke("speedDown", 5f);
			InvokeRepeating("decideOnNavigation", 15f, 10f);
		} 
	}
}
