/*
 * Breaks a vase on a hard enough hit, plays its sound, reports a score event and feeds two
 * challenges. Collisions are ignored until two seconds after wake, and a mass under 0.1 never
 * counts.
 */
using UnityEngine;

public class VaseController : MonoBehaviour
{

    private float requiredForce;
    private bool shouldCollide;

    void Awake()
    {
        requiredForce = 0.02f;
        shouldCollide = false;
        Invoke("allowCollision", 2.0f);
    }

    void allowCollision()
    {
        shouldCollide = true;
    }

    void OnCollisionEnter(Collision obj)
    {
        if (shouldCollide)
        {
            if (GetComponent<Rigidbody>().mass >= 0.1f)
            {
                // With requiredForce at 0.02, a hit at relative speed 0.03 counts and one at 0.01
                // does not.
                if (obj.relativeVelocity.magnitude >= requiredForce)
                {
                    SingeltonBase<SoundManager>.Instance.playBreakableSound((int)BreakableSoundEffects.VASE);
                    SingletonForScripts<ScoreEventManager>.Instance.vaseBreakEvent();

                    // Challenge three at step 2 is checked first, so a break counts toward only
                    // one of the two challenges.
                    if (UserPrefs.currentChallenge3 == 2 && Variables.isChallenge3On)
                    {
                        // The counter is shared across vases. Each break adds one up to 4, and the
                        // break that reaches 4 registers this vase; later breaks are not counted.
                        if (Variables.totalVaseBroken < 4)
                        {
                            Variables.totalVaseBroken++;

                            if (Variables.hintActive)
                            {
                                GameObject.FindWithTag("Manager").GetComponent<ArrowController>().UpdateArrowTarget();
                            }
                            if (Variables.totalVaseBroken>=4)
                            {
                                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
                            }
                            
                        }

                        
                    }
                    else if (UserPrefs.currentChallenge1 == 1 && Variables.isChallenge1On)
                    {
                        // The vase is renamed before registration, so the manager receives it
                        // under that name.
                        gameObject.name = "21";
                        SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
                    }
                }
            }
        }
    }
}
