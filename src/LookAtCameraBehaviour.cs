using UnityEngine;

/// <summary>
/// Keeps its object facing the main camera, as the race markers do.
/// </summary>
public class LookAtCameraBehaviour : MonoBehaviour {

	void Update() {
		if (Camera.main != null) {
			transform.LookAt(Camera.main.transform);
		}
	}
}
