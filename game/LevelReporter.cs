/*
 * Logs the loaded scene to Google Analytics by build index, 0 to 5, using a component on the same
 * object. Only scene 0 also starts a session, and other indices log nothing.
 */
using UnityEngine;

public class LevelReporter : MonoBehaviour 
{
	void Start()
	{
		GoogleAnalyticsV3 analytics = this.gameObject.GetComponent<GoogleAnalyticsV3>();
		
		
		switch (Application.loadedLevel) {
		case 0:
			analytics.StartSession();
			analytics.LogScreen("Main Menu");
			break;
		case 1:
			analytics.LogScreen("Level Selection");
			break;
		case 2:
			analytics.LogScreen("Level 1");
			break;
		case 3:
			analytics.LogScreen("Level 2");
			break;
		case 4:
			analytics.LogScreen("Level 3");
			break;
		case 5:
			analytics.LogScreen("Level 4");
			break;
		default:
		
				break;
			}
		
		
	}
	
	void Update()
	{
		
	}
}
