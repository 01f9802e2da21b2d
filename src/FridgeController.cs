/*
 * Plays a child audio source while the player stands in the fridge's trigger zone, but only when
 * sound is enabled in UserPrefs.
 */
using UnityEngine;

public class FridgeController : MonoBehaviour {

    const string fridgeChild = "Ref_AudioSource";
    private AudioSource fridgeAudioSource;

    void Awake() {
        // A child named fridgeChild with an AudioSource must exist. The source is enabled or
        // disabled once here, from the sound setting.
        fridgeAudioSource = transform.FindChild( fridgeChild ).GetComponent<AudioSource>();

        if( UserPrefs.isSound ) {
            fridgeAudioSource.enabled = true;
        } else {
            fridgeAudioSource.enabled = false;
        }
    }

	void OnTriggerEnter( Collider obj ) {
        if( obj.CompareTag( "Player" ) ) {
            if( UserPrefs.isSound ) {
                fridgeAudioSource.Play();
            }
        }
    }

    void OnTriggerExit( Collider obj ) {
        if( obj.CompareTag( "Player" ) ) {
            if( UserPrefs.isSound ) {
                fridgeAudioSource.Stop();
            }
        }
    }
}
