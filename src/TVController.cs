/*
 * Shows a TV as switched on and breaks it the first time it hits the floor. Breaking stops its
 * sound and swaps in the broken material. During challenge two at step 2, the break also registers
 * the TV with the challenge manager.
 */
using UnityEngine;

public class TVController : MonoBehaviour {

    const string tvAudioChild = "TV_Lounge_AS";
    private bool isBroken;
    private AudioSource tvAudioSource;

	void Awake () {
        isBroken = false;
        GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/TVOn");

        // The audio child is optional. Without it, tvAudioSource stays null and the break skips
        // stopping sound.
        if( transform.FindChild( tvAudioChild ) ) {
            tvAudioSource = ( transform.FindChild( tvAudioChild ) ).GetComponent<AudioSource>();

            if( UserPrefs.isSound ) {
                tvAudioSource.enabled = true;
            } else {
                tvAudioSource.enabled = false;
            }
        }
	}

	void OnCollisionEnter ( Collision obj) {
        if( !isBroken ) {
            if( obj.gameObject.CompareTag( "Floor" ) ) {
                // This is set first, so later floor hits do nothing whether or not the challenge
                // is active.
                isBroken = true;
                // Stops this TV's own child source, when it has one.
                if( tvAudioSource ) {
                    tvAudioSource.Stop();
                }
                GetComponent<MeshRenderer>().material = (Material) Resources.Load("Materials/TVBroken");

                if( UserPrefs.currentChallenge2 == 2 && Variables.isChallenge2On ) {
                    SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge( gameObject );
                }
            }
        }
    }
}
