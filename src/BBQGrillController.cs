/*
 * Plays the grill's sound while the player is inside its trigger, if sound is on, and stops it
 * when they leave.
 */
using UnityEngine;

public class BBQGrillController: MonoBehaviour {

    
    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player") && UserPrefs.isSound) {
            GetComponent<AudioSource>().Play();
        }
    }

    void OnTriggerExit(Collider obj) {
        if (obj.CompareTag("Player")) {
            GetComponent<AudioSource>().Stop();
        }
    }
}
