/*
 * Registers this robot with the challenge manager on each hit with a floor or wall, while
 * challenge two is on and its current step is 3.
 */
using UnityEngine;

public class GreenRobotController : MonoBehaviour
{
    void OnCollisionEnter(Collision obj)
    {
        if (UserPrefs.currentChallenge2 == 3 && Variables.isChallenge2On)
        {
            if (obj.gameObject.CompareTag("Floor") || obj.gameObject.CompareTag("Wall"))
            {
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
            }
        }
    }
}
