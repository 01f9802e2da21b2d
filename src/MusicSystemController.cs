/*
 * Enables or disables this object's AudioSource once on wake, according to the sound setting in
 * UserPrefs.
 */
using UnityEngine;

public class MusicSystemController : MonoBehaviour {

    private AudioSource soundSystemAudioSource;

    void Awake() {
        soundSystemAudioSource = GetComponent<AudioSource>();

        if( UserPrefs.isSound ) {
            soundSystemAudioSource.enabled = true;
        } else {
            soundSystemAudioSource.enabled = false;
        }
    }
}
