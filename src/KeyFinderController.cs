/*
 * Reports a score event each time the player enters this trigger zone.
 */
using UnityEngine;

public class KeyFinderController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj) {
        if (obj.gameObject.CompareTag("Player"))
        {
            SingletonForScripts<ScoreEventManager>.Instance.KeyFinderEvent();

            // With challenge one on at step 2, a new empty object with a fixed name is handed to
            // the challenge manager and destroyed two seconds later.
            if (Variables.isChallenge1On && UserPrefs.currentChallenge1 == 2)
            {
                GameObject challengeObject = new GameObject();
                challengeObject.name = "9216";
                Destroy(challengeObject, 2f);
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
            }
        }

    }
}
