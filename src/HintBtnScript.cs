using UnityEngine;

/// <summary>
/// Shows and hides the HUD's hint button while a quest runs.
/// </summary>
public class HintBtnScript : MonoBehaviour {

	public void ShowPanel() {
		SetPanel(true);
	}

	public void HidePanel() {
		SetPanel(false);
	}

	private void SetPanel(bool show) {
		CanvasGroup panel = GetComponent<CanvasGroup>();
		panel.alpha = show ? 1 : 0;
		panel.interactable = show;
		panel.blocksRaycasts = show;
	}
}
