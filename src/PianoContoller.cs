/*
 * Lets the player play a piano from its trigger zone. Entering stores this object in
 * Variables.currTap, sets isPianoPlay and shows the action button; leaving clears the flag and
 * hides it. StartPiano reports a score event and plays the object's AudioSource when sound is on.
 * For challenge one at step 3, it registers a two-second marker and clears currTap.
 */
using UnityEngine;

public class PianoContoller : MonoBehaviour {

    private EventHandler eventHandler;
    [SerializeField]
    public AudioClip pianoClip;
    private AudioSource pianoAudioSource;


    // Use this for initialization
	void Start () {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
        // StartPiano plays this source, so it must run only after Start has fetched it.
        pianoAudioSource = gameObject.GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
	
	}


    void OnTriggerEnter(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.currTap = gameObject;
            Variables.isPianoPlay = true;
            eventHandler.showTriggerButton();
        }
    }

    void OnTriggerExit(Collider obj)
    {
        if (obj.CompareTag("Player"))
        {
            Variables.isPianoPlay = false;
            eventHandler.hideTriggerButton();
        }
    }

    public void StartPiano()
    {
        SingletonForScripts<ScoreEventManager>.Instance.PianoPlayEvent();

        if (UserPrefs.isSound)
        {
            pianoAudioSource.Play();
        }

        if (Variables.isChallenge1On && UserPrefs.currentChallenge1 == 3)
        {
            GameObject challengeObject = new GameObject();
            challengeObject.name = "9219";
            Destroy(challengeObject, 2f);
            Variables.currTap = null;
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        }
    }
}
