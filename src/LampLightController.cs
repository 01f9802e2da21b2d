/*
 * Lets the player switch on a lamp from its trigger zone. Entering stores this object in
 * Variables.currTap, sets isLightOn and shows the action button; leaving clears the flag and hides
 * it. SwitchOnLight shows LightEffect for fifteen seconds and reports score and challenge
 * progress.
 */
using UnityEngine;

public class LampLightController : MonoBehaviour
{
    private EventHandler eventHandler;
    [SerializeField]
    public GameObject LightEffect;
	// Use this for initialization
	void Start () {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();

	}
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.currTap = gameObject;
            Variables.isLightOn = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isLightOn = false;
            eventHandler.hideTriggerButton();
        }
    }

    public void SwitchOnLight()
    {
        SingletonForScripts<ScoreEventManager>.Instance.LampLightEvents();

        if (LightEffect != null)
        {
            LightEffect.SetActive(true);
        }
        // isLightOn is cleared right after switching, so the flag no longer reads true even though
        // the player may still be in the zone.
        Variables.isLightOn = false;
        // The light turns off after 15 seconds.
        Invoke("StopLightEffect", 15.0f);

        // Either of two steps counts here: challenge four at step 1 or challenge seven at step 2.
        // Both register the same marker name.
        if ((Variables.isChallenge4On && UserPrefs.currentChallenge4 == 1)||(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 2))
        {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9214";

            Destroy(challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        }
    }

    void StopLightEffect()
    {

        if (LightEffect != null)
        {
            LightEffect.SetActive(false);
        }

    }
}
