using System;
using UnityEngine;

//class to switch between the buttons on the Level Exit PopUp

public class LevelExitListener : MonoBehaviour {
	
	//Main game manager object
	private GameObject manager;

    /// <summary>
    /// Use this for initialization
    /// </summary>
	void Start (){

		//getting the main game Manager object
		manager = GameObject.Find ("Manager");

        // Start runs once for each button on the pop-up. Only this one button enables the
        // background, so it happens once per pop-up.
        if (this.gameObject.name.Equals("btn_Cancel")) {
            SingeltonBase<SubMenuManager>.Instance.EnableBackground();
        }
        else if (this.name.Equals("btn_Restart")) {
            // When the pop-up opens, the restart button's Start mutes the music and shows the
            // level-end ad. Every tap in BtnOnClick unmutes the music again if the player has it
            // enabled.
            SingeltonBase<SoundManager>.Instance.MuteMusic();
			SingeltonBase<AdsManager>.Instance.ShowMopubAdOnLevelEnd ();
        }
    }//end of function

	/// <summary>
	/// The main BTN OnCLick Integration Function
	/// </summary>
	public void BtnOnClick () {

        // This is set on every tap, whichever button was pressed, before any branch runs.
        MoPubAndroidManager.INTERSTITIAL_AD_STATE = MoPubAndroidManager.INTERSTITIAL_STATES.OPENED;

        // Music comes back only if the saved preference allows it. If the player turned music off,
        // it stays muted after the pop-up closes.
        if (UserPrefs.isMusic)
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        
		//if the player tapped on the resume and mainMenu
		if (this.name.Equals ("btn_Resume") || this.name.Equals ("btn_Cancel")) {

			//resume the main game
			manager.GetComponent<PauseResume>().resumeGame();

			//destroy the GameExit object 
			Destroy (GameObject.FindWithTag ("LevelExit"));

			//freeing up the unwanted resoucrces
			Resources.UnloadUnusedAssets();

            //Playing Button click sound and Changing the Game State to playing
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
        }
		
		//for reseting the game
		else if(this.name.Equals("btn_Restart")){

            //Playing Button click sound and Changing the Game State to playing
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);

			//resume the game
			manager.GetComponent<PauseResume>().resumeGame();
			
			//destroy the exit game object
			Destroy (GameObject.FindWithTag ("LevelExit"));
			
			//free the unused resources
			Resources.UnloadUnusedAssets();

			//stopping the manager which plays the game every second
			manager.GetComponent<EventHandler>().StopEverything();
			
			//reset the global variables
			Variables.Reset();
			
			//if the player restarted the game from the first epsioe
			if(UserPrefs.currentEpisode == 1){
				
				//loading the game scene
				Application.LoadLevelAsync("Cat Sim_01");

            }
			
			//if the player restatred the game from the second episode
			else if(UserPrefs.currentEpisode == 2){
				
				//loading the game scene
				Application.LoadLevelAsync ("Dog Sim_Outdoor");
			}

			//of the player restarted the game from the third episode
			else if(UserPrefs.currentEpisode == 3){

                //loading the game scene
                Application.LoadLevelAsync("Cat Sim_01");
			}
		}

		//if the player tapped on the mainmenu
		else if(this.name.Equals("btn_Home")){
            
			//destroy the GameExit objext
			Destroy (GameObject.FindWithTag ("LevelExit"));
			
			//resume the manager
			manager.GetComponent<PauseResume>().resumeGame();

			//setting the sound state to none
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			
			//reset the variables
			Variables.Reset();
			
			//stopping the manager which generate the items in the game level
			manager.GetComponent<EventHandler>().StopEverything();
	
			//release unused memory
			Resources.UnloadUnusedAssets();

            //chanign the screen to main menu
            Application.LoadLevel("MenuScene");

            //Changing the game state to mainmenu and playing the button click sound
            SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		}
	}
}
