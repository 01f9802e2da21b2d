using UnityEngine;

/// <summary>
/// The time of day. The night effect is the object's children, shown or hidden together.
/// </summary>
public class DayNightController : MonoBehaviour {

	public enum PhaseOfDay { day, night }

	public PhaseOfDay currentPhase = PhaseOfDay.day;

	public void EnableNightEffect() {
		SetNightEffect(true);
	}

	public void DisableNightEffect() {
		SetNightEffect(false);
	}

	private void SetNightEffect(bool show) {
		foreach (Transform effect in transform) {
			effect.gameObject.SetActive(show);
		}
	}
}
