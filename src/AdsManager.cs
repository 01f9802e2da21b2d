/// <summary>
/// Asks the ad services for ads, unless the player removed the ads.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager> {

	public void PlayHavenOnMoreGames() {
		PlayHaven.ShowMoreGames();
	}

	public void RequestForMopubAd() {
		if (!UserPrefs.isIgnoreAds) {
			MoPubAndroidManager.RequestInterstitialAd();
		}
	}

	public void ShowMopubAdOnLevelEnd() {
		if (!UserPrefs.isIgnoreAds) {
			MoPubAndroidManager.ShowInterstitialAd();
		}
	}
}
