using UnityEngine;

/// <summary>
/// Specialized Human controller that handles female human NPCs.
/// Inherits navigation and exit behavior from the Human class,
/// and adds any woman-specific animations or logic if needed.
/// </summary>
public class WomanController : Human {

    #region MonoBehavior Functions
    // Use this for initialization
    void Awake() {
        // Unlike men, women start idle and keep their animator on outside.
        initializeParameters(transform, GetComponent<Animator>(), GetComponent<Rigidbody>());
        idleAnimation();
    }
    #endregion
}
