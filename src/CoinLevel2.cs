/*
 * Gold coin worth 15. A player touch adds the value to the saved total, refreshes the HUD, logs
 * the pickup, plays a sound, shows the effect and hides the coin. From the third gold pickup on,
 * the collectible spawn manager is asked to spawn gold coins. The spin runs only while the coin is
 * on screen.
 */
using UnityEngine;
using UnityEngine.UI;

#region GOLD COIN FOR LEVEL 2
public class CoinLevel2 : Coin 
{
	private Transform player;
	void  Awake()
	{
		coinInitialize (15,transform);
	}

	void Start()
	{
		player = GameObject.FindWithTag ("Player").transform;
	}
	void LateUpdate()
	{
		// Spins at rotationfactor, 80 degrees per second, only while active and within 4 units of
		// the player.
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
			Variables.goldCoinsCollected++;
			SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "COINS",currencyValue,"CoinCollectible","CoinLevel2");
			SingeltonBase<SoundManager>.Instance.playCollectibleSound ((int)CollectibleSoundEffects.COIN2);
			// Gold coins respawn after 3 pickups, the most one spawn shows.
			if (Variables.goldCoinsCollected >= 3)
				GameObject.FindWithTag ("Manager").GetComponent<CollectibleSpawnManager> ().spawnGoldCoins ();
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
		enabled = false;
	}
}

#endregion
