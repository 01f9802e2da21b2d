using UnityEngine;

/// <summary>
/// Specialized Human controller that handles male human agents.
/// Inherits basic navigation logic from Human class and adds male-specific animations and behaviors.
/// </summary>
public class ManController : Human {

    // Use this for initialization
    void Awake() {
        // Men start seated. The animator is switched off when Variables.isOutside is set.
        initializeParameters(transform, GetComponent<Animator>(), GetComponent<Rigidbody>());
        sitAnimation();
        if (Variables.isOutside) {
            setAnimator(false);
        }
    }

 

    #region Collision
    void OnTriggerEnter(Collider obj) {
        // Add Score and play sound
        if (obj.CompareTag("Player")) {
            // Random.Range with ints excludes the upper bound, so 0..3 gives a 1-in-4 chance of a
            // sound. The man sits again 2 s later.
            panicAnimation();
            SingletonForScripts<ScoreEventManager>.Instance.getCatAwayEvent();
            if (Random.Range(0, 4) == 0) {
                SoundManager.Instance.playHumanSound((int)HumanSoundEffects.MAN);
            }
            Invoke("sitAnimation", 2.0f);
        }
        // A football counts only while challenge 1 is on and it is challenge number 5.
        if (obj.CompareTag("Football") && Variables.isChallenge1On && UserPrefs.currentChallenge1 == 5) {
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(obj.gameObject);
        }

    }
    #endregion

}
