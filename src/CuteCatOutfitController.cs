using UnityEngine;

/// <summary>
/// Specialized outfit controller for the Cute Cat.
/// Inherits general outfit logic and manages Cute Cat-specific hat, glasses, and shoe containers and visibility.
/// </summary>
public class CuteCatOutfitController : OutfitManager {

	/// <summary>
	/// Assigned in the Inspector, whereas the Fluffy and Normal controllers look their containers
	/// up by bone path.
	/// </summary>
	public Transform hatContainer;
	public Transform glassesContainer;
	public Transform rearLeftShoeContainer;
	public Transform rearRightShoeContainer;
	public Transform frontLeftShoeContainer;
	public Transform frontRightShoeContainer;

    #region MonoBehavior Functions
    void Start() {
		// Runs once at scene start. Later changes need the show and hide methods below.
		showOutfitOnStart ();
	}
    #endregion

    #region Public Methods

	/// <summary>
	/// Checks if is hat on is true, then call showHat
	/// Checks if is glasses on is true, then call showGlasses
	/// Checks if is shoes on is trus, then call showShoes
	/// </summary>
	public void showOutfitOnStart()
    {
		// Each flag is checked on its own. A false flag leaves that piece as it is rather than
		// hiding it.
		if (Variables.isHatOn) {
			showHat ();
		} 
		if (Variables.isGlassesOn) {
			showGlasses ();
		} 
		if (Variables.isShoesOn) {
			showShoes ();
		} 
	}

	/// <summary>
	/// Shows the hat.
	/// </summary>
	public void showHat()
    {
		setHat(hatContainer);
	}

	/// <summary>
	/// Hides the hat.
	/// </summary>
	public void hideHat()
    {
		// Hides the hat chosen by the current index, so call it before the selection changes to
		// hide the old one.
		resetHat (hatContainer);
	}

	/// <summary>
	/// Shows the glasses.
	/// </summary>
	public void showGlasses()
    {
		setGlasses (glassesContainer);
	}

	/// <summary>
	/// Hides the glasses.
	/// </summary>
	public void hideGlasses()
    {
		resetGlasses (glassesContainer);
	}

	/// <summary>
	/// Shows th eshoes.
	/// </summary>
	public void showShoes()
    {
		setShoes (rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}

	/// <summary>
	/// Hides the shoes.
	/// </summary>
	public void hideShoes()
    {
		// Hides all four shoes of the current style in one call.
		resetShoes (rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}
    #endregion
}
