using UnityEngine;

//class to handle the star buttons on the Rate Us PopUp

public class RateUsContoller : MonoBehaviour {
	
	private GameObject filledStarsPanel;
	
	private GameObject emptyStarsPanel;
	
	/// <summary>
	/// Use this for initialization
	/// </summary>
	void Start (){

		//Getting the gameobject for the filled stars Panel
		filledStarsPanel =GameObject.Find ("FilledStars");
		
		//Getting the gameobject for the empty stars Panel
		emptyStarsPanel =GameObject.Find ("EmptyStars");
	}

	/// <summary>
	/// Update is called every frame, if the MonoBehaviour is enabled.
	/// </summary>
	void Update () {
		
	}

	/// <summary>
	/// The main BTN OnCLick Integration Function
	/// </summary>
	public void BtnOnClick () {

        string starsNumber = this.name;

        //getting the number of star button so usign that button even the prevous ones to true(lit) the respective objects
        int num = (int)char.GetNumericValue(starsNumber[starsNumber.Length - 1]);

        // Image1 to Imagenum are lit by showing the filled stars and hiding the matching empty
        // ones. Stars above num are left as they were.
        for (int i = 1; i <= num; i++) {
            string imageName = "Image" + i.ToString();
            filledStarsPanel.transform.FindChild(imageName).gameObject.SetActive(true);
        }

        for (int i = 1; i <= num; i++) {
            string imageName = "Image" + i.ToString();
            emptyStarsPanel.transform.FindChild(imageName).gameObject.SetActive(false);
        }

        // The half-second delay shows the lit stars before the store opens. Invoke calls RateUs by
        // name.
        Invoke("RateUs", 0.5f);

        Variables.neverRateUs = true;
    }//end of function

    void RateUs() {

        SingeltonBase<GAManager>.Instance.LogDesignEvent("RateUS:Rate");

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

        // Unlike LevelRateUsListener, this version returns the game to LEVELCOMPLETE and plays the
        // click sound.
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
    }

	void sendRateUsCall(){
		Debug.Log ("sendRateUsCall");
		Application.OpenURL ("market://details?id=com.brilaro.pet.dog");

	}
}//end of class
