using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Points for what the pet breaks or catches.
/// </summary>
public static class ScoreManager {

	private const int pointsPerObject = 10;

	public static void AddScore(GameObject obj) {
		UserPrefs.totalScore += pointsPerObject;
		UserPrefs.Save();
		GameObject label = GameObject.FindWithTag("lbl_PointsHUD");
		if (label != null) {
			label.GetComponent<Text>().text = UserPrefs.totalScore.ToString();
		}
	}
}
