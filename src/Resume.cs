using UnityEngine;

public class Resume : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void resumeGame() {
		// Restores normal speed for everything driven by scaled time.
		Time.timeScale = 1;
		
	}
}
