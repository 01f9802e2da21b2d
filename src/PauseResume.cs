using UnityEngine;

/// <summary>
/// Pauses the quest timer. Game time runs on and the countdown keeps ticking, but it holds its
/// count while the game is paused.
/// </summary>
public class PauseResume : MonoBehaviour {

	public void pauseGame() {
		Variables.isPaused = true;
	}

	public void resumeGame() {
		Variables.isPaused = false;
	}
}
