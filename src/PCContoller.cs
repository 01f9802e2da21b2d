/*
 * Registers the PC with the challenge manager when it hits the floor while challenge two is on at
 * step 0. isBroken is set only inside that check, so earlier floor hits do not block it.
 */
using UnityEngine;

public class PCContoller : MonoBehaviour
{
    private bool isBroken;

    void Awake()
    {
        isBroken = false;
    }

    void OnCollisionEnter(Collision obj)
    {
        if (!isBroken)
        {
            if (obj.gameObject.CompareTag("Floor"))
            {
                if (UserPrefs.currentChallenge2 == 0 && Variables.isChallenge2On)
                {
                    isBroken = true;
                    SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
                }
            }
        }
        
    }
}
