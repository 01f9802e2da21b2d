/*
 * Walks through four tutorial panels, found by name among this object's siblings. Each tap saves
 * the next step to UserPrefs, hides the previous panel, shows the new one and blinks it. After the
 * last step the tutorial is marked done and this overlay is hidden and stops blocking taps.
 * `instance` keeps the first instance created.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour {
	
	public static TutorialScript instance = null;
	
	int currTutLevel = UserPrefs.tutorialLevel;
	int prevTutLevel;
	string[] levels = new string[] { "JoyStick", "Attack", "Jump", "Pause" };
	
	
	CanvasGroup animateCG;
	float alpha = 1.0f;
	bool decrease = true;
	int blinkMax = 5;
	int currBlink = 0;
	
	void Awake()
	{        
		if (instance == null)
		{
			instance = this;
		}    
	}
	
	void Start () {
		UserPrefs.Load();
		if (!UserPrefs.tutorialDone)
		{
			SetTutorial(currTutLevel);
			for (int i = 0; i < levels.Length; i++)
			{
				if (i == currTutLevel)
				{
					GameObject level = gameObject.transform.parent.FindChild(levels[i]).gameObject;
					level.GetComponent<CanvasGroup>().alpha = 1;
				}
				else
				{
					GameObject level = gameObject.transform.parent.FindChild(levels[i]).gameObject;
					level.GetComponent<CanvasGroup>().alpha = 0;
				}
			}
		}
		else
		{
			// Once the tutorial is done, every step and the overlay are hidden here, and the
			// overlay stops blocking raycasts so taps reach the game.
			for (int i = 0; i < levels.Length; i++)
			{
				GameObject level = gameObject.transform.parent.FindChild(levels[i]).gameObject;
				level.GetComponent<CanvasGroup>().alpha = 0;
			}
			gameObject.GetComponent<CanvasGroup>().alpha = 0;
			gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
		}
	}
	
	void Update () {

		// A left click or touch anywhere on screen advances a step.
		if (Input.GetMouseButtonDown(0)) {
			NextTut();
		}
	}
	
	public void NextTut()
	{
		if (!UserPrefs.tutorialDone)
		{
			prevTutLevel = currTutLevel;
			currTutLevel++;
			UserPrefs.tutorialLevel = currTutLevel;
			UserPrefs.Save();
			LoadNext();
		}
	}
	void LoadNext()
	{
		SetCG();
		RunAnimation();
		
		// This guard keeps the levels index in range when the previous step was past the last
		// panel.
		if (prevTutLevel < levels.Length)
		{
			GameObject level = gameObject.transform.parent.FindChild(levels[prevTutLevel]).gameObject;
			level.GetComponent<CanvasGroup>().alpha = 0;
		}

		// Reaching levels.Length (4) finishes the tutorial. NextTut checks tutorialDone, so
		// further taps do nothing.
		if (currTutLevel == levels.Length)
		{
			UserPrefs.tutorialDone = true;
			UserPrefs.Save();
			gameObject.GetComponent<CanvasGroup>().alpha = 0;
			gameObject.GetComponent<CanvasGroup>().blocksRaycasts = false;
		}
		else if (currTutLevel < levels.Length)
		{
			GameObject level = gameObject.transform.parent.FindChild(levels[currTutLevel]).gameObject;
			level.GetComponent<CanvasGroup>().alpha = 1;
			SetTutorial(currTutLevel);
		}
	}
	
	void SetTutorial(int tutLevel)
	{
	}
	void SetCG()
	{
		// After the last step there is no panel, so the blink below changes no alpha.
		animateCG = currTutLevel < levels.Length ? gameObject.transform.parent.FindChild(levels[currTutLevel]).GetComponent<CanvasGroup>() : null;
	}
	
	void RunAnimation()
	{
		// Re-invokes itself every 0.3 s, alternating alpha between 0.5 and 1.0. A blink counts
		// when alpha returns to 1, so five blinks take ten calls, about 3 s. The counter then
		// resets for the next step.
		if (currBlink < blinkMax)
		{
			Invoke("RunAnimation", 0.3f);
			if (decrease)
			{
				alpha = 0.5f;
				decrease = false;
			}
			else
			{
				alpha = 1.0f;
				decrease = true;
				currBlink++;
			}
			if (animateCG != null)
				animateCG.alpha = alpha;
		}
		else
		{
			currBlink = 0;
		}
	}
	
}
