/*
 * Sets up the boy and starts him sitting. When the Player enters his trigger he panics, score
 * events fire, the tease challenge may advance, a sound plays one time in four, and he goes back
 * to sitting two seconds later.
 */
using UnityEngine;

public class BoyController : Human {

	void Awake(){
		initializeParameters (transform, GetComponent<Animator> (), GetComponent<Rigidbody> ());
		sitAnimation ();
	}

	void OnTriggerEnter(Collider obj){
		if(obj.CompareTag ("Player")){
			panicAnimation ();
			SingletonForScripts<ScoreEventManager>.Instance.getCatAwayEvent();
			// Only the first two disturbances count, and only during challenge 4 in state 3. The
			// second one registers an object named "15" with the challenge manager, and that
			// object is destroyed after 3 seconds.
			if(UserPrefs.currentChallenge4 == 3 && Variables.isChallenge4On && Variables.totalTimesDistrubedBoy < 2){
				SingletonForScripts<ScoreEventManager>.Instance.teaseBoyEvent();
				Variables.totalTimesDistrubedBoy ++;
				if(Variables.totalTimesDistrubedBoy >= 2){
					GameObject challengeObject = new GameObject();
					challengeObject.name = "15";
					Destroy(challengeObject, 3f);
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
				}
			}
			if (Random.Range (0, 4) == 0) {
				SingeltonBase<SoundManager>.Instance.playHumanSound ((int)HumanSoundEffects.BOY);
			}
			Invoke ("sitAnimation", 2f);
		}
	}
}
