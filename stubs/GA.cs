// Stand-in for the GameAnalytics service: there is no analytics server here, so each design event
// is logged with its value.
using UnityEngine;

public static class GA {
	public static readonly GA_API API = new GA_API();
}

public class GA_API {
	public readonly GA_Design Design = new GA_Design();
}

public class GA_Design {
	public void NewEvent(string eventName, float eventValue) { Debug.Log("GA event " + eventName + " " + eventValue); }
}
