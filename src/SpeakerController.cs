/*
 * Counts the player's exits from the speaker zone during challenge three at step 3. The third
 * counted exit registers the speaker, and the under-3 guard stops further counting.
 */
using UnityEngine;

public class SpeakerController : MonoBehaviour
{
    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            if (UserPrefs.currentChallenge3 == 3 && Variables.isChallenge3On && Variables.totalJumpsOnSpeaker < 3)
            {
                Variables.totalJumpsOnSpeaker++;
                if (Variables.totalJumpsOnSpeaker >= 3)
                {
                    SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
                }
            }
        }
    }

}
