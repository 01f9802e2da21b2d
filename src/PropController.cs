/*
 * Gives a prop two kinds of player reaction, chosen by the GameObject's name. On physical contact,
 * objects named 802, 803 or 804 switch on their matching effect object for 30 seconds. On trigger
 * entry, objects named 801 to 808 register themselves with the challenge manager, but only while
 * challenge 7 is on and its current step matches that name. Start picks the effect once into
 * myEffect, which the collision path and StopEffect then share.
 */
using UnityEngine;

public class PropController : MonoBehaviour {
	
	public GameObject hydrantEffect;
	public GameObject letterboxEffect;
	public GameObject dbEffect;
	
	/// <summary>
	/// Set in Start from one of the three public effect fields and left unassigned for any other
	/// name, which is why the collision path checks the same three names before touching it.
	/// </summary>
	private GameObject myEffect;
	
	// Use this for initialization
	void Start () {
		if(this.gameObject.name.Equals("802")) {
			myEffect = hydrantEffect;
		} else if(this.gameObject.name.Equals("804")) {
			myEffect = dbEffect;
		} else if(this.gameObject.name.Equals("803")) {
			myEffect = letterboxEffect;
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.CompareTag("Player")) {
			if(this.gameObject.name.Equals("802")||this.gameObject.name.Equals("804")||this.gameObject.name.Equals("803")) {
				// Skipping an effect that is already active keeps a second hit from scheduling
				// another StopEffect. Each activation therefore ends 30 seconds after the first
				// contact, not the last.
				if(!myEffect.activeInHierarchy) {
					myEffect.SetActive(true);
					Invoke("StopEffect", 30.0f);
				}
			}
		}
	}
	
	void StopEffect() {
		myEffect.SetActive(false);
	}
	
	void OnTriggerEnter(Collider collider) {
		if(collider.CompareTag("Player")) {
			if(this.gameObject.name.Equals("801")) {
				// Each name matches one step of challenge 7: 801 needs step 4, and each following
				// name needs the next step, up to 808 with step 11. A prop touched at any other
				// step does nothing.
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 4) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			} else if(this.gameObject.name.Equals("802")) {
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 5) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			} else if(this.gameObject.name.Equals("803")) {
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 6) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			} else if(this.gameObject.name.Equals("804")) {
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 7) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			} else if(this.gameObject.name.Equals("805")) {
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 8) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			} else if(this.gameObject.name.Equals("806")) {
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 9) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			} else if(this.gameObject.name.Equals("807")) {
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 10) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			} else if(this.gameObject.name.Equals("808")) {
				if(Variables.isChallenge7On && UserPrefs.currentChallenge7 == 11) {
					SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(this.gameObject);
				}
			}
		}
	}
}
