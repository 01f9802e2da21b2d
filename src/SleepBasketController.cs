/*
 * Flags when the player is inside the sleep basket's trigger zone and shows the action button
 * there, hiding it on exit. Unlike the tap-style controllers, it does not set Variables.currTap.
 */
using UnityEngine;

public class SleepBasketController : MonoBehaviour
{

    private EventHandler eventHandler;

    void Start()
    {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
    }

    void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isSleepArea = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isSleepArea = false;
            eventHandler.hideTriggerButton();
        }
    }
}
