/*
 * Lets the player turn on a tap from its trigger zone. Entering stores this object in
 * Variables.currTap, sets isTapOn and shows the action button; leaving clears the flag and hides
 * it. FlowWater spawns a water effect at the current tap and reports a score event. During
 * challenge one at step 1, it also registers a marker and clears currTap.
 */
using UnityEngine;

public class TapOnController : MonoBehaviour
{
    private EventHandler eventHandler;
    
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
            Variables.isTapOn = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isTapOn = false;
            eventHandler.hideTriggerButton();
        }
    }

    public void FlowWater()
    {

        // The effect is spawned without rotation at the TapWaterPosition child of
        // Variables.currTap, so currTap must be set and have that child. It is removed after seven
        // seconds.
        GameObject WaterEffect = (GameObject) Instantiate(Resources.Load("Effects/TapEffect"),
            Variables.currTap.transform.FindChild("TapWaterPosition").transform.position, Quaternion.identity);
        if (WaterEffect != null)
        {
            Destroy(WaterEffect,7f);
        }


        SingletonForScripts<ScoreEventManager>.Instance.TapOnEvent();

        if (Variables.isChallenge1On && UserPrefs.currentChallenge1 == 1)
        {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9211";
            Destroy(challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        }
    }
}
