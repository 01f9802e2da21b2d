using UnityEngine;

/// <summary>
/// An empty component with no behaviour yet.
/// </summary>
public class EffectsManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {
	
	}
}
