/*
 * At start, turns off the night effect during the day phase, then pauses the game half a second
 * later.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(GameObject.FindWithTag ("DayNightManager").GetComponent<DayNightController> ().currentPhase == DayNightController.PhaseOfDay.day) {
			GameObject.FindWithTag ("DayNightManager").GetComponent<DayNightController> ().DisableNightEffect ();
		}

		Invoke("pauseGame",0.5f);
	}
	
	void pauseGame() {
		GetComponent<PauseResume>().pauseGame();
	}
}
