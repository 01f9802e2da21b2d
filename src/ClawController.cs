using UnityEngine;

/// <summary>
/// Simple Effect Controller that instantiates a scratch effect (e.g., claw slash VFX)
/// from a prefab at a specified transform at regular intervals (scratchTimeInterval) when enabled.
/// The effect can be triggered externally using accessScratchEffect.
/// </summary>
public class ClawController : MonoBehaviour {

    #region member variables
    GameObject scratchEffect; // Instantiator Prefab
	Transform clawTransform; // current scratch effect position
	float scratchTimeInterval; // Check after interval
	float scratchTimeStamp; // record time
	bool showScratchEffect; // Check if true
    #endregion

    #region MonoBehavior Functions
    // Use this for initialization
    void Start () {
		// The prefab must sit at Resources/Effects/ClawEffect for the load to find it.
		scratchEffect = (GameObject) Resources.Load ("Effects/ClawEffect"); // load prefab by path
		clawTransform = this.transform; // current scratch effect transform
		scratchTimeInterval = 0.8f; // default scratch effect interval
		scratchTimeStamp = Time.time; // get initial time
		showScratchEffect = false; // show scratch effect
	}

	/// <summary>
	/// Update is called once per frame.
	/// Checks if shower scratch effect toggle is called can instantiate prefab at clawTransform position
	/// </summary>
	void Update () {
		// At most one effect spawns every 0.8 s while enabled. The timestamp also ages while
		// disabled, so re-enabling after a pause spawns on the next frame.
		if (showScratchEffect && Time.time > (scratchTimeInterval + scratchTimeStamp)) {
			// The effect uses the prefab's own rotation, not the claw's. Spawned copies are never
			// destroyed here.
			Instantiate (scratchEffect, clawTransform.position, scratchEffect.transform.rotation);
			scratchTimeStamp = Time.time;
		}
	}
    #endregion

    /// <summary>
    /// Use to enable or disable scratch effect from anywhere
    /// </summary>
    /// <value><c>true</c> if access scratch effect; otherwise, <c>false</c>.</value>
    public bool accessScratchEffect {
		get { return this.showScratchEffect; }
		// Setting false stops new effects only. Ones already spawned remain.
		set { this.showScratchEffect = value; }
	}
}
