using UnityEngine;

/// <summary>
/// The time of day. The night effect is the object's children (such as the rain and the
/// lightning), with the rain's sound and the thunder.
/// </summary>
public class DayNightController : MonoBehaviour {

	public enum PhaseOfDay { day, night }

	public PhaseOfDay currentPhase = PhaseOfDay.day;

	public void EnableNightEffect() {
		SetNightEffect(true);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.RAINSOUND);
	}

	public void DisableNightEffect() {
		SetNightEffect(false);
		SingeltonBase<SoundManager>.Instance.stopRainSound();
	}

	private void SetNightEffect(bool show) {
		foreach (Transform effect in transform) {
			effect.gameObject.SetActive(show);
		}
		foreach (ThunderRotation thunder in GetComponentsInChildren<ThunderRotation>(true)) {
			thunder.setIsThunderActive(show);
		}
	}
}
