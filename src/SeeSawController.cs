/*
 * Tracks a jump-in-order challenge on see-saw blades. During challenge 4 in state 2, entering
 * SwingBlade3, then SwingBlade2, then SwingBlade1 registers an object named "20" that is destroyed
 * after 4 seconds. Any other blade or order resets progress to 0.
 */
using UnityEngine;

public class SeeSawController : MonoBehaviour {

	private GameObject lastTriggeredSeeSawBlade;

	private int triggerNumber;


	void Awake () {
		Physics.IgnoreLayerCollision (2, 15);
		lastTriggeredSeeSawBlade = null;

		triggerNumber = 0;
	}

	void OnTriggerEnter(Collider obj){
		// triggerNumber counts only one entry per stay and resets on exit, so a second collider
		// entering before exit cannot advance or reset progress.
		if(obj.CompareTag ("Player") && (UserPrefs.currentChallenge4 == 2) && Variables.isChallenge4On && triggerNumber < 1){
			triggerNumber ++;
			if(name.Equals ("SwingBlade3") && Variables.totalSeeSawJumpedinOrder == 0){
					Variables.totalSeeSawJumpedinOrder = 1;
			}else if(name.Equals ("SwingBlade2") && Variables.totalSeeSawJumpedinOrder == 1){
					Variables.totalSeeSawJumpedinOrder = 2;
			}else if(name.Equals ("SwingBlade1") && Variables.totalSeeSawJumpedinOrder == 2){
				GameObject challengeObject = new GameObject();
				challengeObject.name = "20";
				Destroy(challengeObject, 4f);
				SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
			}else{
				Variables.totalSeeSawJumpedinOrder = 0;
			}
			lastTriggeredSeeSawBlade = this.gameObject;
		}

	}

	void OnTriggerExit(Collider obj){
		if(obj.CompareTag ("Player"))
		{
			triggerNumber=0;
		}
	}
}
