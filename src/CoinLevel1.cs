using UnityEngine;
using UnityEngine.UI;

#region BRONZE COIN FOR LEVEL 1
public class CoinLevel1 : Coin 
{
	private Transform player;
	void  Awake()
	{
		// Runs in Awake so the value and collider are ready before any trigger fires. A bronze
		// coin is worth 10.
		coinInitialize (10,transform);
	}
		
	void Start()
	{
		player = GameObject.FindWithTag ("Player").transform;
	}

	void LateUpdate()
	{
		// The coin only spins while it is active and the player is within 4 units.
		if (isActive && Vector3.Distance (coinTransform.position, player.position) < 4f)
			coinTransform.Rotate (0,rotationfactor*Time.deltaTime,0);
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag ("Player")) 
		{
			UserPrefs.totalCoins += currencyValue;
			UserPrefs.Save ();
			GameObject.FindWithTag("lbl_CoinsHUD").GetComponent <Text> ().text = UserPrefs.totalCoins.ToString();
			SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "COINS",currencyValue,"CoinCollectible","CoinLevel1");
			Variables.bronzeCoinsCollected++;
			SingeltonBase<SoundManager>.Instance.playCollectibleSound ((int)CollectibleSoundEffects.COIN1);
			// After 5 bronze pickups, the most one spawn shows, the manager is told to respawn bronze
			// coins. Any reset of the counter happens in that manager.
			if (Variables.bronzeCoinsCollected >= 5)
				GameObject.FindWithTag ("Manager").GetComponent<CollectibleSpawnManager> ().spawnBronzeCoins ();
			showEffect ();
			hideCoin ();
	
		} 
	}

	//Enable & Disable script based on isVisible
	void OnBecameVisible() 
	{ 
		// Offscreen coins disable this script, which stops LateUpdate spinning; trigger callbacks
		// still run while it is disabled.
		enabled = true;
	} 

	void OnBecameInvisible() 
	{ 
		enabled = false;
	}

}
#endregion
