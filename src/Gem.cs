/*
 * Gem pickup worth 1 that follows the coin pattern. A player touch adds to the saved gem total,
 * refreshes the HUD, plays a sound, logs the pickup, shows an effect and hides the gem. From the
 * third gem on, it asks the spawn manager for more. Unlike coins it starts inactive, so it does
 * not spin until showGem is called.
 */
using UnityEngine;
using UnityEngine.UI;

#region GEM CLASS
//Child class of Collectible
public class Gem : Collectible 
{
	private Transform gemTransform;
	private Transform player;
	private bool isActive;

	void Awake()
	{
		initializeParameters (1);
		gemTransform = transform;
		// Only the spin check reads isActive; the collider and renderer keep their scene state
		// until hideGem or showGem runs.
		isActive = false;
	}

	void Start()
	{
		player = GameObject.FindWithTag ("Player").transform;
	}

	void LateUpdate()
	{
		if (isActive && Vector3.Distance (gemTransform.position, player.position) < 3f)
			gemTransform.Rotate (0,rotationfactor*Time.deltaTime,0);
	}

	void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag ("Player")) 
		{
			UserPrefs.totalGems += currencyValue;
			UserPrefs.Save ();
			Variables.gemsCollected++;
			GameObject.FindWithTag("lbl_GemsHUD").GetComponent <Text> ().text = UserPrefs.totalGems.ToString();
			SingeltonBase<SoundManager>.Instance.playCollectibleSound ((int)CollectibleSoundEffects.GEM);
			SingeltonBase<GAManager>.Instance.LogResourceEvent (false, "GEMS",currencyValue,"GemsCollectible","GEMS");
			if (Variables.gemsCollected >= 3)
				GameObject.FindWithTag ("Manager").GetComponent<CollectibleSpawnManager> ().spawnGems ();
			showEffect ();
			hideGem ();
		} 
	}

	void hideGem()
	{
		isActive = false;
		collectibleCollider.enabled = false;
		gemTransform.GetComponent <MeshRenderer> ().enabled = false;
	}

	public void showGem()
	{
		isActive = true;
		collectibleCollider.enabled = true;
		gemTransform.GetComponent <MeshRenderer> ().enabled = true;
	}
	public override void showEffect()
	{
		// Loads the effect prefab from Resources on every pickup rather than holding it in a field
		// as Coin does.
		Instantiate (Resources.Load ("Effects/GemEffect"),gemTransform.position,Quaternion.identity);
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
