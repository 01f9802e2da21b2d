using UnityEngine;

/// <summary>
/// Pauses the quest timer. Game time runs on, so the challenge countdown, which runs while the
/// game is paused, keeps going.
/// </summary>
public class PauseResume : MonoBehaviour {

	public void pauseGame() {
		Variables.isPaused = true;
	}

	public void resumeGame() {
		Variables.isPaused = false;
	}
}
