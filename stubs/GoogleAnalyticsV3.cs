// Stand-in for Google Analytics (GoogleAnalyticsV3): keeps the screen names it is given; sends
// nothing.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public static GoogleAnalyticsV3 instance;
	public List<string> screens = new List<string>();

	void Awake()
	{
		instance = this;
	}

	public void LogScreen(string title)
	{
		screens.Add(title);
	}
}
