/*
 * Counts books knocked to the floor. Each book's first floor contact raises a score event and a
 * sound, and during challenge 2 step 2 it also adds to a shared count.
 */
using UnityEngine;

public class BookController: MonoBehaviour {

    private bool isFallen;

    private void Awake() {
        isFallen = false;
    }

    private void OnCollisionEnter(Collision obj) {
        if (!isFallen && obj.gameObject.CompareTag("Floor")) {
            isFallen = true;
            SingletonForScripts<ScoreEventManager>.Instance.bookDropEvent();
            SingeltonBase<SoundManager>.Instance.playNonLivingSound((int)NonLivingSoundEffects.BOOK);
            if (Variables.isChallenge2On && UserPrefs.currentChallenge2 == 2) {
                checkBooks();
            }
        }
    }

    private void checkBooks() {
        Variables.totalFallenBooks++;
		if (Variables.hintActive) {
			GameObject.FindWithTag("Manager").GetComponent<ArrowController>().UpdateArrowTarget();
		}
        // The sixth fallen book resets the shared count and registers the challenge. isFallen
        // keeps a bouncing book from counting twice.
        if (Variables.totalFallenBooks >= 6) {
            Variables.totalFallenBooks = 0;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
        }
    }
}
