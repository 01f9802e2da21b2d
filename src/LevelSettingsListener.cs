using System;
using UnityEngine;

//class switching between the settings buttons
public class LevelSettingsListener : MonoBehaviour {

	//game object which has the music button image
	private GameObject btnMusic;

	//game object which has the sound button image
	private GameObject btnSound;

	//game object which as the game recording button
	private GameObject btnRecord;

	//reference object
	private ReferenceScript references;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {

		//instantiating the above mentioned varaibles
		btnMusic = GameObject.FindWithTag ("btnMusic");
		// These tags must exist when Start runs. A missing one leaves its field null, and the
		// sprite assignments below then throw. Only SetRecording looks its button up again.
		btnSound = GameObject.FindWithTag ("btnSound");
		btnRecord = GameObject.FindWithTag ("btnRecord");

		//if the referrer doesnt exis
		if(GameObject.FindWithTag ("Referrer") == null){

			//instantainte a referrer object
			GameObject referrer = (GameObject)Instantiate (Resources.Load("Referrer"));
			// The Referrer is loaded from Resources when the scene has none, so sprite lookups
			// always have a ReferenceScript. Instantiate adds it to the scene straight away, so
			// the other buttons on the pop-up find it by tag.
			references = referrer.GetComponent<ReferenceScript> ();
		}
		
		//else if the referre r exist find the object and store the referrer 
		else{
			// This reuses the Referrer that is already present instead of making a second one.
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}

        // Only the cancel button's instance sets the three icons from the saved preferences when
        // the pop-up opens. The toggle buttons rely on this, so their icons match the stored
        // settings before the first tap.
        if (this.gameObject.name.Equals("btn_Cancel")) {
            SingeltonBase<SubMenuManager>.Instance.EnableBackground();

            //if the player sound is off then show the sound off image
            if (!UserPrefs.isSound) {
                // The sprite names must match the names ReferenceScript knows. The same names are
                // used again in SetSound, SetMusic and SetRecording.
                btnSound.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("sound-off");
            }

            //else show the sound on image
            else {
                btnSound.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("sound-on");
            }

            //if the music is set to off then showthe music off image
            if (!UserPrefs.isMusic) {
                // The icon shows the current state, so "music-off" means music is off now. The
                // click below flips it.
                btnMusic.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("music-off");
            }

            //else show the music on image
            else {
                btnMusic.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("music-on");
            }

            //if the game recording is set to off then display it
            if (!UserPrefs.recordEnabled) {
                // Recording uses the GR-on and GR-off sprites, in the same pattern as sound and
                // music.
                btnRecord.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("GR-off");
            }

            //else show the recording on image
            else {
                btnRecord.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("GR-on");
            }
        }
	}//end of function

	/// <summary>
	/// Interface function for switchign buttons
	/// </summary>
	public void BtnOnClick (){

        //if the player sound and music were clicked then 
        if (this.name.Equals("SoundToggle")) {

            //playing mechcanibal clicking sound when the music/respective button is tapped
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

            // The click sound is requested before the toggle runs. Each Set method flips the
            // preference, swaps the icon, and then saves to disk right away.
            SetSound();
        }

        else if (this.name.Equals("MusicToggle")) {

            //playing mechcanibal clicking sound when the music/respective button is tapped
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

            // SetMusic changes only the music state. Sound effects are left untouched.
            SetMusic();
        }

        else if (this.name.Equals("RecordingToggle")) {

            //playing mechcanibal clicking sound when the music/respective button is tapped
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);

            // Recording changes only the stored preference and the icon. No GameManager state is
            // changed here.
            SetRecording();
        }

        else if (this.name.Equals("btn_Cancel")) {
            // Close goes back to the game state saved before settings opened, so it works from any
            // screen that opens this pop-up.
            Close();
        }
	}

	/// <summary>
	/// Sets the music to on and off
	/// </summary>
	public void SetMusic(){
		
		//if the music is already on then
		if (UserPrefs.isMusic) {
			
			//updating the player settings
			UserPrefs.isMusic = false;
			
			//storing the music off sprite
            btnMusic.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("music-off");

            //mute the music
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTEMUSIC);
        }
		
		//else if the music is off switch the music to on
		else {
			
			//updating the player settings
			UserPrefs.isMusic = true;
			
			//switching the music sprite from off to on
            btnMusic.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("music-on");

            //Unmute Music
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTEMUSIC);
        }
		
		//saving the state of the sound and music variables in the disk for future access
		UserPrefs.Save();
	}//end of function

	/// <summary>
	/// Sets the sound to on and off
	/// </summary>
	public void SetSound(){
		
		//if the sound already set to on then make it off
		if (UserPrefs.isSound) {
			
			//updating the player setting
			UserPrefs.isSound = false;
			
            //switching the sprite from on to off
			btnSound.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("sound-off");

            //mute all the sounds
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.MUTESOUND);
        }
		//else switch the sound on
		else {

			//updating the player settings
			UserPrefs.isSound = true;
			
            //switching the sprite from off to on
            btnSound.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("sound-on");
			
			//unmuting all the sounds
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.UNMUTESOUND);
		}

		//storing the player settings in the disk for future reference
		UserPrefs.Save ();

	}//end of function

	/// <summary>
	/// Set the recordings to on and off
	/// </summary>
	public void SetRecording(){

		//if the recording button has not been found yet
		if(btnRecord == null){

			//setting the button recording button to the game object
			btnRecord = GameObject.FindWithTag ("btnRecord");
		}
		
		//if the game recording was set to true 
		if (UserPrefs.recordEnabled) {
			
			//updating the game settings variable
			UserPrefs.recordEnabled = false;
			
			//changing the sprite from gr on to gr off 
			btnRecord.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("GR-off");
        }
		
		//else if the  game recording was set to false then
		else {
			
			//updating the game settings variable
			UserPrefs.recordEnabled = true;
			
			//changing the sprite from gr off to gr on 
			btnRecord.GetComponent<UnityEngine.UI.Image>().sprite = references.GetSprite("GR-on");
        }

		//updating the new settings to the disk for future use
		UserPrefs.Save();

	}//end of function

	/// <summary>
	/// Closes the Settings PopUp Menu
	/// </summary>
    public void Close() {

        //destroying the popup  object
        Destroy(GameObject.FindWithTag("LevelSettings"));

        //freeing the unusedresources
        Resources.UnloadUnusedAssets();

        //Changing Game State Back to previous State and Playing Button Click Sound
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
    }

}//end of class
