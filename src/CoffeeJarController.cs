using UnityEngine;

public class CoffeeJarController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter (Collider obj){

		if (obj.gameObject.CompareTag ("Player")) {
			SingletonForScripts<ScoreEventManager>.Instance.CoffeeJarEvent();
		    if (Variables.isChallenge2On && UserPrefs.currentChallenge2 == 0) {
		        // A temporary object named "9218" is registered and destroyed after 2 seconds.
		        GameObject challengeObject = new GameObject("9218");
		        Destroy(challengeObject, 2f);
		        SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
		    }
        }
	}
}
