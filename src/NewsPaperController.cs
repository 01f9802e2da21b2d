/*
 * Reports a score event when the player touches the newspaper. During challenge one at step 0, it
 * also passes the challenge manager a named marker object that is destroyed after two seconds.
 */
using UnityEngine;

public class NewsPaperController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider obj) {
        if (obj.gameObject.CompareTag("Player"))
        {
            SingletonForScripts<ScoreEventManager>.Instance.NewsPaperEvent();

            if (Variables.isChallenge1On && UserPrefs.currentChallenge1 == 0)
            {
                GameObject challengeObject = new GameObject();
                challengeObject.name = "9215";
                Destroy(challengeObject, 2f);
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);

            }
        }

    }
}
