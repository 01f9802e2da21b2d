/*
 * Starts a car from a trigger. Entering records this object in Variables.currTap, sets isCarStart
 * and shows the trigger button, and leaving hides it. StartCar clears the flag, plays the start
 * sound, reports a score event and lights the headlights for 10 seconds.
 */
using UnityEngine;

public class AudiStartController : MonoBehaviour {

    public GameObject headLights;

    private EventHandler eventHandler;

    private AudioSource CarStartSound;

	// Use this for initialization
	void Start () {
		eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
        CarStartSound = gameObject.GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag("Player")) {
			Variables.currTap = gameObject;
			Variables.isCarStart = true;
			eventHandler.showTriggerButton();
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag("Player")) {
			Variables.isCarStart = false;
			eventHandler.hideTriggerButton();
		}
	}

    public void StartCar() {
        Variables.isCarStart = false;
		if (UserPrefs.isSound) {
			CarStartSound.Play();
		} 
        SingletonForScripts<ScoreEventManager>.Instance.StartCarEvents();

        if (headLights != null) {
            headLights.SetActive(true);
            // Each StartCar queues its own switch-off, so a second start within 10 seconds turns
            // the lights off on the first timer.
            Invoke("TurnOffLights", 10f);
        }


    }

    void TurnOffLights() {
        if (headLights != null) {
            headLights.SetActive(false);
        }
    }

}
