using System;
using UnityEngine;

//class to switch between the buttons on the Rate Us PopUp

public class LevelRateUsListener : MonoBehaviour {
	
	private GameObject starsPanel;

	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start () {
		// The StarsPanel tag must already be in the scene when the pop-up spawns. If it is
		// missing, the field stays null and the star loop below throws.
		starsPanel = GameObject.FindWithTag ("StarsPanel");
        if (this.gameObject.name.Equals("btn_Never")) {
            SingeltonBase<SubMenuManager>.Instance.EnableBackground();
        }
    }

	/// <summary>
	/// The main BTN OnCLick Integration Function
	/// </summary>
	public void BtnOnClick () {

		// Only Never sets isRatesUS. Later and Cancel just log the event and close the pop-up.
		// Each returns the game to the state the pop-up was opened from.
		if (this.name.Equals ("btn_Never")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Never");
			Destroy (GameObject.FindWithTag ("RateUs"));
			Variables.neverRateUs = true;
			UserPrefs.isRatesUS = true;
			UserPrefs.Save();
			ReturnToPreviousState();
		}
		
		else if (this.name.Equals ("btn_Later")) {
            SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Later");
			Destroy (GameObject.FindWithTag ("RateUs"));
			ReturnToPreviousState();
		}
		
		else if (this.name.Equals ("btn_Cancel")) {
            SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Cancel");
			Destroy (GameObject.FindWithTag ("RateUs"));
			ReturnToPreviousState();
		}

		else{
			// Any other button name is read as a star button, with the count taken from its last
			// character. For example, "Star4" lights Image1 to Image4. A non-digit gives -1, so no
			// star lights, but the rating still goes ahead.
			string starsNumber = this.name;
			int num = (int)char.GetNumericValue(starsNumber[starsNumber.Length-1]);
			
			for(int i=1;i<=num;i++){
				string imageName = "Image"+i.ToString();
				starsPanel.transform.FindChild(imageName).gameObject.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			}
			// The 0.5 s delay lets the lit stars show before the store opens. Invoke finds RateUs
			// by name, so renaming that method stops it from running.
			Invoke("RateUs",0.5f);
			Variables.neverRateUs = true;
		}
	}//end of function

	void RateUs(){

        SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");

        // Amazon builds open the Amazon Appstore scheme. All other builds open the Google Play
        // market scheme.
        if (UserPrefs.isAmazonBuild) {
            Application.OpenURL("amzn://apps/android?p=com.brilaro.pet.dog");
        }
        else {
            Application.OpenURL("market://details?id=com.brilaro.pet.dog");
        }

		UserPrefs.isRatesUS = true;
		UserPrefs.Save();
		
		//destroy the message window
		Destroy(GameObject.FindWithTag("RateUs"));
		
		//freeing up the resources
		Resources.UnloadUnusedAssets();

		ReturnToPreviousState();
	}

	/// <summary>
	/// Plays the click and returns the game to the state the pop-up was opened from, as the
	/// settings pop-up's Close does.
	/// </summary>
	void ReturnToPreviousState(){
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	}

	void sendRateUsCall(){
		Debug.Log ("sendRateUsCall");
		Application.OpenURL ("market://details?id=com.brilaro.pet.dog");

	}
}//end of class
