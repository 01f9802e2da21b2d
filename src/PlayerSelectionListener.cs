/*
 * Runs the player-selection menu. Start caches the coin label, the stat bar panels, the lock and
 * unlock overlays and a shared ReferenceScript, then calls SetStats for the saved player ID.
 * SetStats shows or hides both overlays from that index's unlock flag and resets every attack and
 * health bar segment to the disabled sprite. Clicks move to the next or previous menu, open the
 * store or just play a click, and Play does nothing while the current player is locked.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerSelectionListener : MonoBehaviour {
	
	GameObject moreGamesLabel;
	GameObject levelLabel;
	GameObject coinsLabel;
	GameObject[] lionsArray;
	private static bool isDisable = false;
	
	PlayerSelectionCamera moveCamera; // Reference to Camera Script.
	
	CanvasGroup unlockCG;
	CanvasGroup lockCG;
	
	GameObject healthBarPanel;
	GameObject attackBarPanel;
	GameObject wolfPrice;
	GameObject wolfName;
	GameObject wolfDesc;
	GameObject unlockBtn;
	ReferenceScript references;
	
	// Use this for initialization
	void Start () {
		moveCamera = Camera.main.GetComponent<PlayerSelectionCamera>();
		gameObject.GetComponent<Canvas>().worldCamera = Camera.main;
		// The unlock button hides itself at once, so it is neither visible nor clickable before
		// SetStats decides.
		if(name.Equals("btn_Unlock")){
			unlockCG = GetComponent<CanvasGroup>();
	unlockCG.alpha = 0f;	
	unlockCG.interactable = false;
	unlockCG.blocksRaycasts = false;
		}
		
		coinsLabel = GameObject.FindWithTag("lbl_CoinsSelectionMenu");
		coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
		
		attackBarPanel = GameObject.Find("AttackBarPanel");
		healthBarPanel = GameObject.Find("HealthBarPanel");
		unlockBtn = GameObject.Find("btn_Unlock");
		wolfPrice = GameObject.FindWithTag("lbl_WolfPrice");
		wolfName = GameObject.FindWithTag("WolfName");
		wolfDesc = GameObject.FindWithTag("lbl_WolfDescription");
		
		// Instantiates the Referrer prefab from Resources only when no object tagged Referrer
		// exists yet; otherwise the existing one is reused.
		if(GameObject.FindWithTag("Referrer") == null){
			GameObject reference = (GameObject)Instantiate(Resources.Load("Referrer"));
			references = reference.GetComponent<ReferenceScript>();
		} else {
			references = GameObject.FindWithTag("Referrer").GetComponent<ReferenceScript>();
		}
		
		unlockCG = unlockBtn.GetComponent<CanvasGroup>();
	lockCG = GameObject.FindWithTag("lock_SelectionMenu").GetComponent<CanvasGroup>();
	
// Must follow the lookups above, since SetStats uses both canvas groups, both bar panels and
// references.
SetStats(UserPrefs.playerID);
		
	}

	public void BtnOnClick() {
		print(this);
		
		if (name.Equals("btn_Play")) {
			
			// A locked player makes Play a silent no-op, with no sound, event or menu change.
			if(!UserPrefs.playerUnlockArray[UserPrefs.playerID]){
				return;
			}
			
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Play");
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
		} 
		
		else if (name.Equals("btn_Back")) {
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.NONE);
				SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
		}
		
		else if(name.Equals("btn_Store")){
			SingeltonBase<GAManager>.Instance.LogDesignEvent("PlayerSelection:Store");
			// The selection menu is destroyed and unused assets are released before the state
			// switches to the store.
			Destroy(GameObject.FindWithTag("PlayerSelectionMenu"));
			Resources.UnloadUnusedAssets();
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.STORE);
		}
		else if (name.Equals("btn_Unlock")) {
				SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
		}
		
		
	}
	 
	void PurchasePackage(int requiredCoins)
	{
	}
	
	public void SetStats(int index) {
		if(UserPrefs.playerUnlockArray[index]){
			unlockCG.alpha = 0f;
	unlockCG.interactable = false;
	unlockCG.blocksRaycasts = false;
			lockCG.alpha = 0f;
	lockCG.interactable = false;
	lockCG.blocksRaycasts = false;
		}
		
		else {
			unlockCG.alpha = 1f;
			unlockCG.interactable = true;
			unlockCG.blocksRaycasts = true;
			lockCG.alpha = 1f;
			lockCG.interactable = true;
			lockCG.blocksRaycasts = true;
		}

		// Segments carry 1-based suffixes, WolfAttackbar_1 to WolfAttackbar_10. If a child is
		// missing, Find returns null and the .gameObject access throws.
		for (int i = 1; i <= 10; i++) {
			GameObject part = attackBarPanel.transform.Find("WolfAttackbar_" + i.ToString()).gameObject;
			part.GetComponent<Image>().sprite = references.GetSprite("disable");
		}
		
		for (int i = 1; i <= 10; i++) {
			GameObject part = healthBarPanel.transform.Find("WolfHealthbar_" + i.ToString()).gameObject;
			part.GetComponent<Image>().sprite = references.GetSprite("disable");
		}
		
		
	}
	
	void UpdateCoins(){
		coinsLabel.GetComponent<Text>().text = UserPrefs.totalCoins.ToString();
	}
}
