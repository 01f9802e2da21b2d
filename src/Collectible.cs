/*
 * Base for pickups, holding the sphere collider, value and spin rate. Subclasses must call
 * initializeParameters before using these fields, and may override the empty showEffect.
 */
using UnityEngine;

//Base Collectible class
public class Collectible : MonoBehaviour 
{
	protected SphereCollider collectibleCollider;
	protected int currencyValue,rotationfactor;

	public virtual void showEffect()
	{

	}

	public SphereCollider accessCollider
	{
		get { return collectibleCollider; }
	}

	public void initializeParameters(int value)
	{
		collectibleCollider = GetComponent <SphereCollider> ();
		rotationfactor = 80;
		currencyValue = value;
	}

}
