/// <summary>
/// A singleton that forwards design events to the analytics service.
/// </summary>
public class GAManager : SingeltonBase<GAManager> {

	public void LogDesignEvent(string eventName) {
		AnalyticsService.LogDesignEvent(eventName);
	}
}
