using UnityEngine;

/// <summary>
/// Base for the scripts on the scene's "Manager" object: Instance is that object's T.
/// </summary>
public class SingletonForScripts<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				GameObject manager = GameObject.Find("Manager");
				instance = manager != null ? manager.GetComponent<T>() : null;
			}
			return instance;
		}
	}
}
