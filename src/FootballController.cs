/*
 * Runs challenge 1 step 4 in two stages. First the player finds the ball, which sets
 * isReachedFootball and refreshes the hint arrow. After that, a collider named Man touching the
 * ball registers the challenge.
 */
using UnityEngine;

public class FootballController: MonoBehaviour {

    private bool isBallFound;

    private void Awake() {
        isBallFound = false;
    }

    private void OnTriggerEnter(Collider obj) {
        if (UserPrefs.currentChallenge1 == 4 && Variables.isChallenge1On) {
            if (obj.CompareTag("Player")) {
                if (!isBallFound) {
                    isBallFound = true;
					if (Variables.hintActive) {
						GameObject.FindWithTag("Manager").GetComponent<ArrowController>().UpdateArrowTarget();
					}
                    Variables.isReachedFootball = true;
                }
            } else if ((obj.name.Equals("Man")) && Variables.isReachedFootball) {
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
            }
        }
    }
}
