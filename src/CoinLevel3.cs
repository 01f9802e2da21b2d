/*
 * Platinum coin worth 30, handled like the other level coins. A player touch adds 30 to the saved
 * total, refreshes the HUD, plays a sound, logs the pickup and hides the coin. From the second
 * platinum pickup on, it asks the spawn manager for more. LateUpdate spins it near the player and
 * runs only while it is on screen.
 */
using UnityEngine;
using UnityEngine.UI;

#region PLATINUM COIN FOR LEVEL 3
public class CoinLevel3 : Coin 
{
	private Transform player;

	void  Awake()
	{
		coinInitialize (30,transform);
	}

	void Start()
	{
		player = GameObject.FindWithTag ("Player").transform;
	}

	void LateUpdate()
	{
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
			Variables.platinumCoinsCollected++;
			SingeltonBase<SoundManager>.Instance.playCollectibleSound ((int)CollectibleSoundEffects.COIN3);
			SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "COINS",currencyValue,"CoinCollectible","CoinLevel3");
			// Platinum coins respawn after 2 pickups, the most one spawn shows, the fewest of any
			// coin.
			if (Variables.platinumCoinsCollected >= 2)
				GameObject.FindWithTag ("Manager").GetComponent<CollectibleSpawnManager> ().spawnPlatinumCoins ();
			showEffect ();
			hideCoin ();
		} 
	}

	//Enable & Disable script based on isVisible
	void OnBecameVisible() 
	{ 
		enabled = true;
	} 

	void OnBecameInvisible() 
	{ 
		// Turning the component off when the coin leaves the view stops LateUpdate's distance
		// check while it is off screen.
		enabled = false;
	}
}
#endregion
