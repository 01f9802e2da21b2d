/*
 * Plays the glass-break sound and reports a score event when the glass is hit hard enough.
 * Collisions before allowCollision runs, two seconds after wake, are ignored.
 */
using UnityEngine;

public class GlassController : MonoBehaviour {

    private float requiredForce;
    private bool shouldCollide;

    void Awake() {
        requiredForce = 0.02f;
        shouldCollide = false;
        Invoke("allowCollision", 2.0f);
    }

    void allowCollision() {
        shouldCollide = true;
    }

    void OnCollisionEnter(Collision obj) {
        if( shouldCollide ) {
            // A mass under 0.1 never counts. With requiredForce at 0.02, a hit at relative speed
            // 0.05 counts and a hit at 0.01 does not.
            if( GetComponent<Rigidbody>().mass >= 0.1f ) {
                if( obj.relativeVelocity.magnitude >= requiredForce ) {
                    SingeltonBase<SoundManager>.Instance.playBreakableSound( (int)BreakableSoundEffects.GLASS );
                    SingletonForScripts<ScoreEventManager>.Instance.breakGlassEvent();
                }
            }
        }
    }
}
