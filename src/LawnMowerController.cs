/*
 * Drives the lawn mower. While the player stands in its trigger the action button is offered, and
 * startLawnMower turns the mower on once. It plays the start clip, switches to the looping clip
 * after 10 seconds and resets the camera after 2. While on, Update moves it along its waypoints
 * through the MovableObjectClass base, and stopLawnMower halts both motion and sound.
 */
using UnityEngine;

public class LawnMowerController: MovableObjectClass {

    private EventHandler eventHandler;

    private AudioSource lawnMowerAudioSource;
    private bool isOn;

	public GameObject[] lawnMowerWayPoints;
    public AudioClip lawnMowerStart;
    public AudioClip lawnMowerLoop;
    
    private void Awake() {
        // A waypoint counts as reached within 1.5 units. Setting this in Awake fixes the path
        // before the first Update.
        initializeParameters(transform, 1.5f, lawnMowerWayPoints);
        lawnMowerAudioSource = GetComponent<AudioSource>();
        isOn = false;
    }

    private void Start() {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
    }

    private void Update() {
        if (isOn) {
            move(0.8f);
        }
    }

    private void OnTriggerEnter(Collider obj) {
        // No button is offered while the mower already runs.
        if (obj.CompareTag("Player") && !isOn) {
            Variables.isLawnMowerArea = true;
            eventHandler.showTriggerButton();
        }
    }

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag("Player")) {
			Variables.isLawnMowerArea = false;
			eventHandler.hideTriggerButton();
		}
	}

    void moveBackCamera() {
		GameObject.FindWithTag("Manager").GetComponent<CameraPositionManager>().resetCamera();
    }

    void changeLawnMowerSound() {
        lawnMowerAudioSource.Stop();
        lawnMowerAudioSource.clip = lawnMowerLoop;
        lawnMowerAudioSource.loop = true;
        if (UserPrefs.isSound) {
            lawnMowerAudioSource.Play ();
        }
    }

    public void startLawnMower() {
        if (!isOn) {
            SingletonForScripts<ScoreEventManager>.Instance.lawnMowerEvent();
            if (UserPrefs.isSound) {
                lawnMowerAudioSource.PlayOneShot(lawnMowerStart);
            }
            // stopLawnMower cancels this, so the loop sound never starts on a stopped mower.
            Invoke("changeLawnMowerSound", 10f);


            float camMoveBackTime = 2f;
            isOn = true;
            Invoke("moveBackCamera", camMoveBackTime);


        Variables.isLawnMowerArea = false;
        }
    }

    public void stopLawnMower() {
        isOn = false;
        CancelInvoke("changeLawnMowerSound");
        lawnMowerAudioSource.Stop();
    }

}
