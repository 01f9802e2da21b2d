using UnityEngine;

public class CancelTutorial : MonoBehaviour {

	GameObject questPanel;

	/// <summary>
	/// setQuestPanel must be called before this click, or questPanel is null and the callout call
	/// throws.
	/// </summary>
	void OnClick ()
	{
		GAManager.Instance.LogDesignEvent ("Tutorial:Controls:Okay");
		GameObject.FindWithTag ("DayNightManager").GetComponent<DayNightController> ().EnableNightEffect ();
		GameObject tutorialPanel = GameObject.FindWithTag ("Tutorial");
		tutorialPanel.GetComponent<PauseResume> ().resumeGame ();
		questPanel.GetComponent<QuestPanelCalloutController> ().showCallout ();
		Destroy (tutorialPanel);
	}

	public void setQuestPanel (GameObject panel)
	{
		questPanel = panel;
	}
}
