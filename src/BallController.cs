/*
 * Reports ball hits. Any collision while the ball moves faster than 0.2 raises a score event and a
 * ball sound. It then either advances challenge 6 step 0 or refreshes the fetch hint arrow.
 */
using UnityEngine;

public class BallController: MonoBehaviour {

    private Rigidbody ballRigidBody;
    private bool isHit;

    private void Awake() {
        ballRigidBody = GetComponent<Rigidbody>();
        isHit = false;
    }

    private void OnCollisionEnter(Collision obj) {
        if (ballRigidBody.velocity.magnitude > 0.2f) {
            SingletonForScripts<ScoreEventManager>.Instance.ballHitEvent();
            SingeltonBase<SoundManager>.Instance.playNonLivingSound((int)NonLivingSoundEffects.BALL);

            if (UserPrefs.currentChallenge6 == 0 && Variables.isChallenge6On) {
                checkBalls();
            } else if (UserPrefs.currentChallenge5 == ((int)Challenges.FETCH) && Variables.isChallenge5On && Variables.hintActive) {
				GameObject.FindWithTag("Manager").GetComponent<ArrowController>().UpdateArrowTarget();
            }
        }
    }

    private void checkBalls() {
        // isHit lets each ball count only once, so two different balls must be hit. At the second
        // hit the shared counter resets and the kitten receives the challenge.
        if (!isHit) {
            isHit = true;
            Variables.totalBallsHit++;
			if (Variables.hintActive) {
				GameObject.FindWithTag("Manager").GetComponent<ArrowController>().UpdateArrowTarget();
			}
            if (Variables.totalBallsHit >= 2) {
                Variables.totalBallsHit = 0;
				GameObject.FindWithTag("Kitten").GetComponent<KittenController>().acceptChallenge(gameObject);
            }
        }
    }
}
