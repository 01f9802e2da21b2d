using UnityEngine;

public class HideHud : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// This fails if no active object has the "Hud" tag.
	/// </summary>
	void hidehud () {
		GameObject.FindWithTag("Hud").gameObject.SetActive(false);
	}
}
