using UnityEngine;

/// <summary>
/// Handles outfit management specific to the Fluffy Cat character.
/// Inherits base outfit logic and can add Fluffy Cat-specific behaviors.
/// </summary>
public class FlufflyCatOutfitController : OutfitManager {

    #region member variables and Constants

    private Transform hatContainer;
	private Transform glassesContainer;
	private Transform rearLeftShoeContainer;
	private Transform rearRightShoeContainer;
	private Transform frontLeftShoeContainer;
	private Transform frontRightShoeContainer;

    /// <summary>
    /// Paths are relative to the cat root and follow the Bip01 bone chain, so renaming a bone in
    /// the model breaks the lookup.
    /// </summary>
    const string hatBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Hats";
    const string glassesBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Head/Glasses";
    const string rearLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL";
    const string rearRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR";
    /// <summary>
    /// Front shoes hang from the hand bones, reached through clavicle, upper arm and forearm.
    /// </summary>
    const string frontLeftShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL";
    const string fronRightShoeBody = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR";

    #endregion

    /// <summary>
    /// The containers must be found before showOutfitOnStart, because the set methods use them
    /// straight away.
    /// </summary>
    void Start () {
		hatContainer = gameObject.transform.FindChild (hatBody);
		glassesContainer = gameObject.transform.FindChild (glassesBody);
		rearLeftShoeContainer = gameObject.transform.FindChild (rearLeftShoeBody);
		rearRightShoeContainer = gameObject.transform.FindChild (rearRightShoeBody);
		frontLeftShoeContainer = gameObject.transform.FindChild (frontLeftShoeBody);
		frontRightShoeContainer = gameObject.transform.FindChild (fronRightShoeBody);
		showOutfitOnStart ();
	}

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
		// The hide methods use the current saved index, so they must run before the selection
		// changes if the old piece is to disappear.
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
		// The same shoe index is applied to all four containers.
		setShoes (rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}

	/// <summary>
	/// Hides the shoes.
	/// </summary>
	public void hideShoes()
    {
		resetShoes (rearLeftShoeContainer, rearRightShoeContainer, frontLeftShoeContainer, frontRightShoeContainer);
	}


    public void meow()
    {
    }
    #endregion
}
