using UnityEngine;

public class LevelCompleteFade : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		// Must start above zero, since each frame's growth is proportional to alpha; it reaches 1
		// in about a second.
		GetComponent<CanvasGroup> ().alpha = 0.078f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (GetComponent<CanvasGroup> ().alpha < 1) {
			GetComponent<CanvasGroup> ().alpha += GetComponent<CanvasGroup> ().alpha * Time.deltaTime * 2.5f;
		} else {
			Destroy (GameObject.FindWithTag ("LevelComplete"));
		}
	}
}
