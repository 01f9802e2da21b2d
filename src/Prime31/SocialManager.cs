using UnityEngine;

namespace Prime31 {
/// <summary>
/// The game's side of Twitter: sign-in and posting go to the Twitter service.
/// </summary>
public class SocialManager : MonoBehaviour {

	public bool TwitterIsLogedIn() {
		return TwitterManager.IsLoggedIn();
	}

	public void TwitterLogin() {
		TwitterManager.Login();
	}

	public void TwitterPostStatus(string status) {
		TwitterManager.PostStatusUpdate(status);
	}
}

}
