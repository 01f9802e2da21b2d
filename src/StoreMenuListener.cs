/*
 * Backs the store menu. Start shows the current coin and gem totals, each package button passes a
 * fixed product ID to GameManager.PurchasePackage, and Back tears the menu down. UpdateCoinsGems
 * rewrites both labels from UserPrefs, and Removeads sets and saves the ad-free flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreMenuListener : MonoBehaviour {
	
	GameObject coinsLabel;
	GameObject gemsLabel;
	
	GameObject PurchasePanel;
	
	// Use this for initialization
	void Start () {
		// Both labels are cached here, so UpdateCoinsGems needs Start to have run first.
		coinsLabel = GameObject.FindWithTag("lbl_CoinsStoreMenu");
		coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
		
		gemsLabel = GameObject.FindWithTag("lbl_GemsStoreMenu");
		gemsLabel.GetComponent<Text>().text = UserPrefs.totalGems.ToString();
		
		
	}
	
	public void BtnOnClick() {
		if(name.Equals("btn_Package1")){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins1500");
		}
		
		
		else if(name.Equals("btn_Package2")){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.gems35");
		}
		
		else if(name.Equals("btn_Package3")){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins3500gems5");
		}
		
		else if(name.Equals("btn_Package4")){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins8500");
		}
		
		else if(name.Equals("btn_Package5")){
			SingeltonBase<GameManager>.Instance.PurchasePackage("com.brilaro.pet.dog.coins12000gems50");
		}
		
		else if(name.Equals("btn_Back")){
			// The menu is destroyed and unused assets are unloaded first. Either branch of the
			// check below then restores the state saved before the store opened and restarts the
			// menu.
			Destroy(GameObject.FindWithTag("StoreMenu"));
			Resources.UnloadUnusedAssets();
			if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.CRASHED 
				&& SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.TIMEOVER) {
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				SingeltonBase<MenuManager>.Instance.StartMenu();
			} else {
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, SingeltonBase<GameManager>.Instance.GetPreviousGameState());
				SingeltonBase<MenuManager>.Instance.StartMenu();
			}	
		}
		
	}
	
	public void Removeads(){
		UserPrefs.isIgnoreAds = true;
		UserPrefs.Save();
	}
	
	public void UpdateCoinsGems(){
		coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
		
		gemsLabel.GetComponent<Text>().text = UserPrefs.totalGems.ToString();
	}
}
