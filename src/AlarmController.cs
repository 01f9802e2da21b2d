/*
 * Plays an alarm tied to challenge 3. setAlarm(true) starts the sound and a watcher coroutine, and
 * the player's touch during that challenge's step 1 stops it and registers this object.
 */
using UnityEngine;
using System.Collections;

public class AlarmController: MonoBehaviour {


    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player") && UserPrefs.currentChallenge3 == 1 && Variables.isChallenge3On) {
            setAlarm (false);
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
        }
    }

    IEnumerator checkAlarmSound() {
        // Checks once per physics step, then silences the alarm when challenge 3 ends.
        while (Variables.isChallenge3On) {
            yield return new WaitForFixedUpdate();
        }
        setAlarm (false);
    }

    public void setAlarm(bool toggle) {

        if (toggle) {
            StartCoroutine("checkAlarmSound");
			if (UserPrefs.isSound) {
				GetComponent<AudioSource>().Play();
			}
		} else {
            GetComponent<AudioSource>().Stop ();
        }
    }

}
