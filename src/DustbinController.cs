/*
 * Reports dustbin visits. The player entering raises a score event, and during challenge 4 step 2
 * or challenge 7 step 0 it registers a temporary object named "9217" that is destroyed after 2
 * seconds. Touching the collider switches the game manager to the hit sound state.
 */
using UnityEngine;

public class DustbinController : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	void OnTriggerEnter (Collider obj){
		
		if (obj.gameObject.CompareTag ("Player")) {
			SingletonForScripts<ScoreEventManager>.Instance.DustbinEvent();
			if ((Variables.isChallenge4On && UserPrefs.currentChallenge4 == 2) || (Variables.isChallenge7On && UserPrefs.currentChallenge7 == 0)) {
				GameObject go = new GameObject();
				go.name = "9217";
				Destroy(go, 2f);
				SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(go);
			}
		}

	}

    void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag.Equals("Player")) {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
        }
    }
}
