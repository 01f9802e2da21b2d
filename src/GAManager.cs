using GameAnalyticsSDK;

/// <summary>
/// Sends the game's analytics events to the analytics service.
/// </summary>
public class GAManager : SingeltonBase<GAManager> {

	public void LogDesignEvent(string eventName) {
		GameAnalytics.NewDesignEvent(eventName);
	}

	/// <summary>
	/// sink is true for currency spent and false for currency gained.
	/// </summary>
	public void LogResourceEvent(bool sink, string currency, int amount, string itemType, string itemId) {
		GameAnalytics.NewResourceEvent(sink, currency, amount, itemType, itemId);
	}

	public void LogProgressionEvent(GA_Progression.GAProgressionStatus status, string area, string location, string challenge) {
		LogProgressionEvent(status, area, location, challenge, 0);
	}

	public void LogProgressionEvent(GA_Progression.GAProgressionStatus status, string area, string location, string challenge, int score) {
		GameAnalytics.NewProgressionEvent(status, area, location, challenge, score);
	}
}
