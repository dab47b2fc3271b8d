// Stand-in for the GameThrive push notification plug-in: Init keeps its arguments; no
// notification ever arrives.
using System.Collections.Generic;

public static class GameThrive
{
	public delegate void NotificationReceived(string message, Dictionary<string, object> additionalData, bool isActive);

	public static string appId, googleProjectNumber;
	public static NotificationReceived handler;

	public static void Init(string appId, string googleProjectNumber, NotificationReceived handler)
	{
		GameThrive.appId = appId;
		GameThrive.googleProjectNumber = googleProjectNumber;
		GameThrive.handler = handler;
	}
}
