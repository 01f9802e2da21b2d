/*
 * Runs a four-step countdown over the object's first four children before a location challenge.
 * Each step is shown and animated for 1.5 s, about 6 s in all, while the joystick is hidden. After
 * the last step it restores the joystick and resumes the game through the Manager's PauseResume.
 * It then starts the challenge for Variables.areaID and destroys itself.
 */
using UnityEngine;

public class ChallengeStartCounterScript : MonoBehaviour {

	private Animator counterAnimator;
	private GameObject[] items = new GameObject[4];
	private CanvasGroup counterCG;
	private int turn;
	private GameObject joyStick;

	// Use this for initialization
	void Start () {
		items[0]=gameObject.transform.GetChild(0).gameObject;
		items[1]=gameObject.transform.GetChild(1).gameObject;
		items[2]=gameObject.transform.GetChild(2).gameObject;
		items[3]=gameObject.transform.GetChild(3).gameObject;

		counterAnimator = items [0].GetComponent<Animator> ();
		counterAnimator.SetBool("animate",true);
		Invoke ("NextNo", 1.5f);

		joyStick = GameObject.FindWithTag ("Joystick");
		joyStick.SetActive (false);
	}

	void NextNo ()
	{
		counterAnimator.SetBool("animate",false);
		counterCG = items [turn].GetComponent<CanvasGroup> ();
		counterCG.alpha = 0f;
		// turn starts at 0 and reaches 4 after the fourth step, which ends the countdown.
		turn++;
		if (turn < 4)
		{
			counterCG = items [turn].GetComponent<CanvasGroup> ();
			counterCG.alpha = 1f;
			counterAnimator = items [turn].GetComponent<Animator> ();
			counterAnimator.SetBool("animate",true);
			Invoke ("NextNo", 1.5f);
		}
		else
		{
			StartChallenge ();
		}
	}

	void StartChallenge ()
	{
		joyStick.SetActive (true);
		GameObject.FindWithTag ("Manager").GetComponent<PauseResume> ().resumeGame ();
		SingletonForScripts<ChallengeManager>.Instance.startLocationChallenge (Variables.areaID);
		Destroy (this.gameObject);
	}
}
