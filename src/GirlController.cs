/*
 * Starts the girl dancing and calls setAnimator(false) when Variables.isOutside is set. The first
 * Player collision makes her excited, fires the dance-interrupt score event and her sound, and
 * starts leaveRoom if walk path points are assigned.
 */
using UnityEngine;

public class GirlController : Human {

	/// <summary>
	/// Latches after the first Player collision and is never cleared here, so she reacts only once.
	/// </summary>
	private bool isDisturbed;

	public GameObject[] walkPathWays;
	// Use this for initialization
	void Awake () {
		initializeParameters (gameObject.transform, GetComponent<Animator> (), GetComponent<Rigidbody> ());
		danceAnimation ();
		isDisturbed = false;
		if(Variables.isOutside)
		{
			setAnimator(false);
		}
	}

	void OnCollisionEnter(Collision obj){
		if(!isDisturbed){
			if(obj.gameObject.CompareTag ("Player")){
				isDisturbed = true;
				excitedAnimation();
				SingletonForScripts<ScoreEventManager>.Instance.interruptDanceEvent();
				SingeltonBase<SoundManager>.Instance.playHumanSound((int)HumanSoundEffects.GIRL);


				// leaveRoom gets the path points and the timing values 0.1 and 0.6 as given.
				if(walkPathWays != null && walkPathWays.Length!=0){
					// Excited then leave the room
					StartCoroutine(leaveRoom(walkPathWays, 0.1f, 0.6f));
				}
			}
		}
	}
}
