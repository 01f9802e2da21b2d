/*
 * Handles the buy-more-hints popup, choosing its action by the clicked object's name. Buy trades
 * gems for hints, saves the balances and refreshes both the hint counter and the gems HUD label
 * before closing. Without enough gems it starts a store purchase instead, and the popup stays
 * open. Cancel plays the click sound and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintMenuListener : MonoBehaviour {
	
	GameObject hintCounter;
	
	// Use this for initialization
	void Start () {
		// Looked up only here, so a hint-count label must exist when Start runs or the buy path
		// fails on a null reference.
		hintCounter = GameObject.FindWithTag("lbl_HintCount");
		
	}
	
	public void BtnOnClick() {
		if(name.Equals("btn_Buy")){
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			// Costs 2 gems for 3 hints: 5 gems and 1 hint become 3 gems and 4 hints, while 1 gem
			// deducts nothing.
			if(UserPrefs.totalGems >= 2){
				UserPrefs.totalGems -= 2;
				UserPrefs.hints += 3;
				UserPrefs.Save();
				hintCounter.GetComponent<Text>().text = UserPrefs.hints.ToString();
				GameObject.FindWithTag("lbl_GemsHUD").GetComponent<Text>().text = UserPrefs.totalGems.ToString();
			
				Close ();
			}
			else{
				SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins3500gems5");
			}
			
			
		}
		
		else if (name.Equals("btn_Cancel")){
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			Close();	
		}
	}
	
	void PurchasePackage(int requiredCoins)
	{
		// Tests the thresholds in the order written and buys the first match, e.g. 20 fails the
		// first test and passes the second.
		if(requiredCoins <= 0){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins1500");
		} else if (requiredCoins <= 35){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.gems35");
		} else if (requiredCoins <= 5){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins3500gems5");
		} else if (requiredCoins <= 0){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins8500");
		} else if (requiredCoins <= 50){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins12000gems50");	
		} else if (requiredCoins <= 40){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.vgpcoins12000gems50");	
		}
			
	}
	
	/// <summary>
	/// This destroys the whole popup by its tag, not just this button, frees the assets it used and
	/// returns the game to the state the popup was opened from.
	/// </summary>
	void Close(){
		Destroy(GameObject.FindWithTag("BuyMoreHint"));
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState(SingeltonBase<GameManager>.Instance.GetPreviousGameState());
	}
}
