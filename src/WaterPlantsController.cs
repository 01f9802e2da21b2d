/*
 * Lets the player water plants from their trigger zone. Entering stores this object in
 * Variables.currTap, sets isWaterPlants and shows the action button; leaving clears the flag and
 * hides it. WaterPlants plays a splash sound, reports a score event, shows waterEffect for eight
 * seconds and advances challenge four or seven. A collision with the player switches the game's
 * sound state.
 */
using UnityEngine;
using System;

public class WaterPlantsController : MonoBehaviour
{
    private EventHandler eventHandler;

    [SerializeField]
    public GameObject waterEffect;

    private AudioSource waterSplashSound;

    // Use this for initialization
    void Start()
    {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
        waterSplashSound = gameObject.GetComponent<AudioSource>();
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
            Variables.isWaterPlants = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isWaterPlants = false;
            eventHandler.hideTriggerButton();
        }
    }
   

    public void WaterPlants()
    {
        if (UserPrefs.isSound)
        {
            // Unlike waterEffect, the splash source is used without a null check, so the object
            // needs an AudioSource whenever sound is on.
            waterSplashSound.Play();
        }
        
        SingletonForScripts<ScoreEventManager>.Instance.WaterPlantsEvents();

        if (waterEffect != null)
        {
            waterEffect.SetActive(true);
         
        }
        // Effect stays on for 8 seconds; each call drops the earlier stop and schedules its own.
        CancelInvoke("StopWaterEffect");
        Invoke("StopWaterEffect", 8.0f);
       
        // Either challenge four at step 0 or challenge seven at step 1 registers the same marker
        // and clears currTap.
        if ((Variables.isChallenge4On && UserPrefs.currentChallenge4 == 0) || (Variables.isChallenge7On && UserPrefs.currentChallenge7 == 1))
        {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9212";
            Destroy(challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        }
    }

    void StopWaterEffect()
    {

        if (waterEffect != null)
        {
            waterEffect.SetActive(false);
        }

    }

    void OnCollisionEnter(Collision collision)
    {
        // On each collision with an object tagged Player, the GameManager is asked to switch to
        // HITSOUND.
        if (collision.gameObject.tag.Equals("Player"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.HITSOUND);
        }
    }

}
