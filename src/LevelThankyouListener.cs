using System;
using UnityEngine;

//class to switch between the buttons on the Thankyou PopUp

public class LevelThankyouListener : MonoBehaviour {
	
	/// <summary>
	/// These are public, but on the close button Start replaces any Inspector value with the
	/// objects found by tag.
	/// </summary>
	public GameObject CoinsReward;
	public GameObject GemsReward;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        if (this.gameObject.name.Equals("btn_Close"))
        {
            CoinsReward = GameObject.FindWithTag("lbl_CoinsPurchaseDescription");
            GemsReward = GameObject.FindWithTag("lbl_GemsPurchaseDescription");
            // Variables must hold the purchased package before the pop-up spawns. For example, 500
            // coins and 20 gems show as "500 Coins" and "20 Gems".
            CoinsReward.GetComponent<UnityEngine.UI.Text>().text = Variables.currentPackageCoins.ToString() + " Coins";
            GemsReward.GetComponent<UnityEngine.UI.Text>().text = Variables.currentPackageGems.ToString() + " Gems";
            SingeltonBase<SubMenuManager>.Instance.EnableBackground();
        }
    }
	
	/// <summary>
	/// The main BTN OnCLick Integration Function
	/// </summary>
	public void BtnOnClick () {

        if (this.name.Equals("btn_Close"))
        {
            //Destroying the Thankyou PopUp Object
            Destroy(GameObject.FindWithTag("LevelThankyou"));

            //Freeing Up Resources
            Resources.UnloadUnusedAssets();
        }
	}
}//end of class
