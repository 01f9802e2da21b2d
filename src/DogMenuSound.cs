using UnityEngine;

public class DogMenuSound : MonoBehaviour {

	private AudioSource DogBarkSound;

	// Use this for initialization
	void Start () {
	
		DogBarkSound = this.gameObject.GetComponent<AudioSource> ();

		// Every 3 s after a 0.5 s delay, this barks only on the player-selection menu with sound
		// on.
		InvokeRepeating ("PlaySound", .5f, 3f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void PlaySound(){
		if (GameManager.Instance.GetCurrentGameState () == GameManager.GameState.PLAYERSELECTIONMENU) {
			if (UserPrefs.isSound) {
				DogBarkSound.Play ();
			}
		}
	}
}
