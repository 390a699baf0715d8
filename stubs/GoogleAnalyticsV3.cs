// Stand-in for the analytics service's plug-in (GoogleAnalyticsV3). Not the service: it prints the session
// start and each screen the scripts log.
using System;
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Console.WriteLine("Analytics session"); }
	public void LogScreen(string title) { Console.WriteLine("Analytics screen " + title); }
}
