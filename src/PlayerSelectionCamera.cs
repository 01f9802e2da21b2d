using UnityEngine;

/// <summary>
/// Marks the camera of the pet-selection menu.
/// </summary>
public class PlayerSelectionCamera : MonoBehaviour {
}
