using UnityEngine;

public class CancelTutorial : MonoBehaviour {

	GameObject questPanel;

	/// <summary>
	/// The quest panel's callout shows only when setQuestPanel handed one in.
	/// </summary>
	void OnClick ()
	{
		GAManager.Instance.LogDesignEvent ("Tutorial:Controls:Okay");
		GameObject.FindWithTag ("DayNightManager").GetComponent<DayNightController> ().EnableNightEffect ();
		GameObject tutorialPanel = GameObject.FindWithTag ("Tutorial");
		tutorialPanel.GetComponent<PauseResume> ().resumeGame ();
		if (questPanel != null)
			questPanel.GetComponent<QuestPanelCalloutController> ().showCallout ();
		Destroy (tutorialPanel);
	}

	public void setQuestPanel (GameObject panel)
	{
		questPanel = panel;
	}
}
