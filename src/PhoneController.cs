/*
 * Rings and silences a phone for challenge three. setPhone(true) plays the ring when sound is on
 * and starts a coroutine that waits each fixed update until the challenge ends, then stops the
 * ring. The player reaching the phone at step 2 stops the ring and registers the phone.
 */
using UnityEngine;
using System.Collections;

public class PhoneController : MonoBehaviour
{
    void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            if (UserPrefs.currentChallenge3 == 2 && Variables.isChallenge3On)
            {
                setPhone(false);
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
            }

           
        }
    }

    IEnumerator checkPhoneSound()
    {
        while (Variables.isChallenge3On)
            yield return new WaitForFixedUpdate();

        setPhone(false);
    }

    public void setPhone(bool toggle)
    {
        if (toggle)
        {
            StartCoroutine("checkPhoneSound");

            if (UserPrefs.isSound)
                GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}
