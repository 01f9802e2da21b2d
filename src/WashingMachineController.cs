/*
 * Lets the player start the washing machine from its trigger zone. Entering stores this object in
 * Variables.currTap, sets isWashingMacOn and shows the action button; leaving clears the flag and
 * hides it. StartMachine reports a score event and plays the machine's AudioSource when sound is
 * on and a source exists. For challenge three at step 1, it registers a two-second marker and
 * clears currTap.
 */
using UnityEngine;

public class WashingMachineController : MonoBehaviour
{
    private EventHandler eventHandler;
    private AudioSource washingMacSound;

    // Use this for initialization
    void Start()
    {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
        // This may be null when the object has no AudioSource; StartMachine checks for that before
        // playing.
        washingMacSound = gameObject.GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {

    }


    void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.currTap = gameObject;
            Variables.isWashingMacOn = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isWashingMacOn = false;
            eventHandler.hideTriggerButton();
        }
    }

    public void StartMachine()
    {
        SingletonForScripts<ScoreEventManager>.Instance.WashingMacEvent();

        if (UserPrefs.isSound && washingMacSound != null)
        {
            washingMacSound.Play();
        }

        if (UserPrefs.currentChallenge3 == 1 && Variables.isChallenge3On)
        {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9220";
            Destroy(challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        }
    }
}
