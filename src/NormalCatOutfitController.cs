using UnityEngine;
/// <summary>
/// Specialized outfit controller for the Normal Cat.
/// Inherits basic outfit functionality and adds logic specific
/// to managing hats and glasses for the Normal Cat’s model hierarchy.
/// </summary>
public class NormalCatOutfitController : OutfitManager {

    #region member variables and Constants

    /// <summary>
    /// Only hat and glasses containers exist here, so Variables.isShoesOn has no effect on this
    /// cat.
    /// </summary>
    private Transform hatContainer;
	private Transform glassesContainer;

    /// <summary>
    /// Paths follow the Bip001 bone chain, which has extra Spine2 and Neck1 bones, relative to the
    /// cat root.
    /// </summary>
    const string hatBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Hats";
    const string glassesBody = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/Glasses";

    #endregion

    /// <summary>
    /// The containers must be found before showOutfitOnStart uses them.
    /// </summary>
    void Start () {
		hatContainer = transform.FindChild (hatBody);
		glassesContainer = transform.FindChild (glassesBody);
		showOutfitOnStart ();
	}


    #region Public Methods

	/// <summary>
	/// Checks if is hat on is true, then call showHat
	/// Checks if is glasses on is true, then call showGlasses
	/// </summary>
	public void showOutfitOnStart()
    {
		if (Variables.isHatOn) {
			showHat ();
		} 
		if (Variables.isGlassesOn) {
			showGlasses ();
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
		// Hides the hat of the current index, so call it before the selection changes.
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
    #endregion
}
