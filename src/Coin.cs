/*
 * Shared base for the level coins. coinInitialize, called from a subclass's Awake, loads the
 * effect prefab and sets the value, collider and transform. hideCoin and showCoin switch the coin
 * off and on without destroying it, so the same object can be shown again.
 */
using UnityEngine;

//Parent coin class
public class Coin : Collectible
{
	protected GameObject coinEffect;
	protected Transform coinTransform;
	protected bool isActive;

	//called in child classes
	public void coinInitialize(int coinValue,Transform coinTra)
	{
		coinEffect = (GameObject)Resources.Load ("Effects/CoinEffect");
		initializeParameters (coinValue);
		coinTransform = coinTra;
		isActive = true;
	}
		
	public override void showEffect()
	{
		Instantiate (coinEffect,coinTransform.position,coinEffect.transform.rotation);
	}

	public void hideCoin()
	{
		isActive = false;
		collectibleCollider.enabled = false;
		// The visible coin is these two named child meshes; both must exist under coinTransform.
		coinTransform.FindChild ("pCylinder1").GetComponent <MeshRenderer> ().enabled = false;
		coinTransform.FindChild ("pPlane1").GetComponent <MeshRenderer> ().enabled = false;
	}

	public void showCoin()
	{
		isActive = true;
		collectibleCollider.enabled = true;
		coinTransform.FindChild ("pCylinder1").GetComponent <MeshRenderer> ().enabled = true;
		coinTransform.FindChild ("pPlane1").GetComponent <MeshRenderer> ().enabled = true;
	}
}
