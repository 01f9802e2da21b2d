using UnityEngine;

/// <summary>
/// Base for the game's managers. Instance is the scene's instance of T, or, when the scene holds
/// none, one made on an object of its own and kept across scene loads.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T>();
			}
			if (instance == null) {
				GameObject obj = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(obj);
				instance = obj.AddComponent<T>();
			}
			return instance;
		}
	}

	/// <summary>
	/// A second copy, such as a reloaded scene brings while the kept one lives on, removes itself.
	/// </summary>
	void Awake() {
		if (instance == null) {
			instance = this as T;
		} else if (instance != this) {
			Destroy(gameObject);
		}
	}
}
