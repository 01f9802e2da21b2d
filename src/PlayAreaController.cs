/*
 * Reports the sandy-feet score event each time the player enters this trigger zone.
 */
using UnityEngine;

public class PlayAreaController : MonoBehaviour
{
    void OnTriggerEnter(Collider obj)
    {
        if (obj.gameObject.CompareTag("Player"))
        {
            SingletonForScripts<ScoreEventManager>.Instance.sandyFeetEvent();
        }
    }
}
