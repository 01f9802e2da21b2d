/*
 * Shows and hides outfit meshes on a cat model according to the selected player's saved choices.
 * Subclasses pass in container transforms; each set or reset method reads the equipped index for
 * hat, glasses or shoes from UserPrefs.catData[UserPrefs.playerID], maps it through the matching
 * name array to a child of the container, stores that child and switches its MeshRenderer on or
 * off. An index of -1 means nothing is equipped, and resetOutfit writes it for all three.
 * hideOutfit and hideOutfitNormal use only the stored children, so they affect nothing a set or
 * reset call has not found first.
 */
using UnityEngine;

/// <summary>
/// Base class for managing cat outfits (hats, glasses, shoes).
/// Controls setting, resetting, and toggling visibility of outfit parts attached to the cat character.
/// </summary>
public class OutfitManager : MonoBehaviour {

    #region member variables and Constants

	/// <summary>
	/// Last outfit parts found by the set and reset methods; they stay null until then, and both
	/// hide methods skip null entries.
	/// </summary>
	private Transform currentHat;
	private Transform currentGlasses;
	private Transform currentRLShoe;
	private Transform currentRRShoe;
	private Transform currentFLShoe;
	private Transform currentFRShoe;

    /// <summary>
    /// An equipped index selects an entry here, for example currHat 2 selects PCap; the range check
    /// in setHat and resetHat uses Variables.totalHats, not this array's length.
    /// </summary>
    readonly string[] hatArray = { "DegreeCap", "Helmet", "PCap", "SimpleHat", "VikingHelmet", "WitchHat"};
    readonly string[] glassesArray = {"CircleGlasses", "HeartGlasses", "NarrowGlasses", "PointedGlasses", "SlittedGlasses"};
    /// <summary>
    /// All four shoe arrays are indexed by the same currShoes, so position k in each must name one
    /// matching set; currShoes 3 picks MozaRL, MozaRR, MozaFL and MozaFR.
    /// </summary>
    readonly string[] shoesRLArray = {"CanvasRL", "CloneRL", "LeatherRL", "MozaRL", "SantaRL"};
    readonly string[] shoesRRArray = {"CanvasRR", "CloneRR", "LeatherRR", "MozaRR", "SantaRR"};
    readonly string[] shoesFLArray = {"CanvasFL", "CloneFL", "LeatherFL", "MozaFL", "SantaFL"};
    readonly string[] shoesFRArray = {"CanvasFR", "CloneFR", "LeatherFR", "MozaFR", "SantaFR"};

    #endregion

    #region Generic Member Methods

    /// <summary>
    /// Method to set Hat based on the parameter.
    /// </summary>
    /// <param name="hatContainer">Hat container.</param>
    public void setHat(Transform hatContainer)
    {
        // An index of -1, or one at or above Variables.totalHats, leaves everything unchanged;
        // otherwise hatContainer is dereferenced, so it must not be null.
        if ((UserPrefs.catData[UserPrefs.playerID].currHat > -1) && (UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats))
        {
            // The container must have a child named exactly as the array entry, because the
            // result's MeshRenderer is used on the next line without a check.
            currentHat = hatContainer.FindChild(hatArray[UserPrefs.catData[UserPrefs.playerID].currHat]);
            currentHat.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Method to reset Hat based on the parameter.
    /// </summary>
    /// <param name="hatContainer">Hat container.</param>
    public void resetHat(Transform hatContainer)
    {
        // Unlike setHat, a null container is accepted here and simply changes nothing.
        if ((hatContainer != null) && (UserPrefs.catData[UserPrefs.playerID].currHat > -1) && (UserPrefs.catData[UserPrefs.playerID].currHat < Variables.totalHats))
        {
            currentHat = hatContainer.FindChild(hatArray[UserPrefs.catData[UserPrefs.playerID].currHat]);
            currentHat.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Method to set Glasses based on the parameter.
    /// </summary>
    /// <param name="glassesContainer">Glasses container.</param>
    public void setGlasses(Transform glassesContainer)
    {
        // Same rule as setHat, bounded by Variables.totalGlasses; -1 means no glasses.
        if ((UserPrefs.catData[UserPrefs.playerID].currGlasses > -1) && (UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses))
        {
            currentGlasses = glassesContainer.FindChild(glassesArray[UserPrefs.catData[UserPrefs.playerID].currGlasses]);
            currentGlasses.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Method to reset Glasses based on the parameter.
    /// </summary>
    /// <param name="glassesContainer">Glasses container.</param>
    public void resetGlasses(Transform glassesContainer)
    {
        if ((UserPrefs.catData[UserPrefs.playerID].currGlasses > -1) && (UserPrefs.catData[UserPrefs.playerID].currGlasses < Variables.totalGlasses))
        {
            currentGlasses = glassesContainer.FindChild(glassesArray[UserPrefs.catData[UserPrefs.playerID].currGlasses]);
            currentGlasses.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Method to set Shoes based on the parameters.
    /// </summary>
    public void setShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, Transform frontLeftShoeContainer, Transform frontRightShoeContainer)
    {
        // One index chooses all four shoes, each looked up in its own foot container, so all four
        // containers must be non-null.
        if ((UserPrefs.catData[UserPrefs.playerID].currShoes > -1) && (UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes))
        {
            currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);

            // Only the renderers are toggled; the shoe objects stay active, so hiding them later
            // means disabling these same renderers.
            currentRLShoe.GetComponent<MeshRenderer>().enabled = true;
            currentRRShoe.GetComponent<MeshRenderer>().enabled = true;
            currentFLShoe.GetComponent<MeshRenderer>().enabled = true;
            currentFRShoe.GetComponent<MeshRenderer>().enabled = true;
        }
    }

    /// <summary>
    /// Method to reset Shoes based on the parameters.
    /// </summary>
    public void resetShoes(Transform rearLeftShoeContainer, Transform rearRightShoeContainer, Transform frontLeftShoeContainer, Transform frontRightShoeContainer)
    {
        // Finds the same four children as setShoes and turns their renderers off.
        if ((UserPrefs.catData[UserPrefs.playerID].currShoes > -1) && (UserPrefs.catData[UserPrefs.playerID].currShoes < Variables.totalShoes))
        {
            currentRLShoe = rearLeftShoeContainer.FindChild(shoesRLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentRRShoe = rearRightShoeContainer.FindChild(shoesRRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFLShoe = frontLeftShoeContainer.FindChild(shoesFLArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);
            currentFRShoe = frontRightShoeContainer.FindChild(shoesFRArray[UserPrefs.catData[UserPrefs.playerID].currShoes]);

            currentRLShoe.GetComponent<MeshRenderer>().enabled = false;
            currentRRShoe.GetComponent<MeshRenderer>().enabled = false;
            currentFLShoe.GetComponent<MeshRenderer>().enabled = false;
            currentFRShoe.GetComponent<MeshRenderer>().enabled = false;
        }
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// 1) Resets Equipped status
    /// 2) Reset values to no Outfit for next Outfit Mash-UP
    /// </summary>
    public void resetOutfit()
    {
        // Writes -1, the value the set and reset methods treat as nothing equipped; no renderer is
        // touched, so visible parts stay visible until a hide method runs.
        UserPrefs.catData[UserPrefs.playerID].currHat = -1;
        UserPrefs.catData[UserPrefs.playerID].currGlasses = -1;
        UserPrefs.catData[UserPrefs.playerID].currShoes = -1;
	}

	/// <summary>
	/// Hides the outfit.
	/// </summary>
	public void hideOutfit()
    {
        // Works from the stored children, so it hides what was last found even if the saved
        // indices have since changed.
        if (currentHat != null)
        {
            currentHat.GetComponent<MeshRenderer>().enabled = false;
        }
        if (currentGlasses != null)
        {
            currentGlasses.GetComponent<MeshRenderer>().enabled = false;
        }

        if (currentRLShoe != null)
        {
            currentRLShoe.GetComponent<MeshRenderer>().enabled = false;
        }
        if (currentRRShoe != null)
        {
            currentRRShoe.GetComponent<MeshRenderer>().enabled = false;
        }
        if (currentFLShoe != null)
        {
            currentFLShoe.GetComponent<MeshRenderer>().enabled = false;
        }
        if (currentFRShoe != null)
        {
            currentFRShoe.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Same as hideOutfit but limited to hat and glasses; shoe parts keep their current state.
    /// </summary>
    public void hideOutfitNormal()
    {
        if (currentHat != null)
        {
            currentHat.GetComponent<MeshRenderer>().enabled = false;
        }
        if (currentGlasses != null)
        {
            currentGlasses.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Has an empty body, so calling it has no effect.
    /// </summary>
    public void meow()
    {
    }
    #endregion
}
