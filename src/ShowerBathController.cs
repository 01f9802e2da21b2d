/*
 * Lets the player run the bath shower from its trigger zone. Entering stores this object in
 * Variables.currTap, sets isBathOn and shows the action button; leaving clears the flag and hides
 * the button. FlowWater spawns a water effect, reports a score event and advances challenge three
 * at step 0.
 */
using UnityEngine;

public class ShowerBathController : MonoBehaviour
{

    private EventHandler eventHandler;

    // Use this for initialization
    void Start()
    {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();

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
            Variables.isBathOn = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isBathOn = false;
            eventHandler.hideTriggerButton();
        }
    }

    public void FlowWater()
    {

        // The effect is loaded from Resources and placed at the TapWaterPosition child of
        // Variables.currTap, rotated 180 degrees about Z. currTap must therefore be set and have
        // that child when this runs.
        GameObject WaterEffect = (GameObject)Instantiate(Resources.Load("Effects/HydrantWaterEffect"),
            Variables.currTap.transform.FindChild("TapWaterPosition").transform.position, Quaternion.Euler(0f, 0f, 180f));
        if (WaterEffect != null)
        {
            // The spawned effect is removed six seconds later.
            Destroy(WaterEffect,6f);
        }

        SingletonForScripts<ScoreEventManager>.Instance.BathEvent();

        if (Variables.isChallenge3On && UserPrefs.currentChallenge3 == 0)
        {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9221";
            Destroy(challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        }
    }
}
