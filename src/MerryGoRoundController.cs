/*
 * Spins the merry-go-round when rotateMerryGoRound is called, after the player's trigger entry
 * sets isMerryGoRoundArea and shows the button. The seat child's audio source is enabled only if
 * sound was on at Start.
 */
using UnityEngine;
using System.Collections;

public class MerryGoRoundController : MonoBehaviour {

	private const string mgrSeatAudioSource = "Seat2";

	private EventHandler eventHandler;
	private AudioSource mgrAudioSource;
	
	// Use this for initialization
	void Start () {
		eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();

		mgrAudioSource = transform.FindChild(mgrSeatAudioSource).GetComponent<AudioSource>();
		if (UserPrefs.isSound) {
			mgrAudioSource.enabled = true;
		} else {
			mgrAudioSource.enabled = false;
		}
	}

	IEnumerator rotateRoutine() {
		Transform merryGoRoundTransform = transform;
		float rotatefactor = 60f;
		
		float rotateTime = 5f;
		float rotateTimeStamp = Time.time;
		// Over about 5 seconds the turn rate around local z drops from 60 to about 35 degrees per
		// second, and the area flag is cleared at the end.
		while (rotateTime > 0) {
			merryGoRoundTransform.Rotate (0, 0, rotatefactor * Time.deltaTime);
			rotateTime -= Time.deltaTime;
			rotatefactor -= Time.deltaTime * 5;
			yield return new WaitForFixedUpdate();
		}
		Variables.isMerryGoRoundArea = false;
	}
	
	public void rotateMerryGoRound() {
		SingletonForScripts<ScoreEventManager>.Instance.rotateMGREvent();
		if (UserPrefs.isSound) {
			mgrAudioSource.Play ();
		} 
		StartCoroutine(rotateRoutine());
	}

	void OnTriggerEnter(Collider obj) {
		if (obj.CompareTag("Player")) {
			Variables.isMerryGoRoundArea = true;
			eventHandler.showTriggerButton();
		}
	}

	void OnTriggerExit(Collider obj) {
		if (obj.CompareTag("Player")) {
			Variables.isMerryGoRoundArea = false;
			eventHandler.hideTriggerButton();
		}
	}

}
