/*
 * Turns one-shot PlayerPrefs flags set by other scripts into ads. Each frame, every flag equal to
 * 1 shows an ad and is reset to 0, so it fires only once. GameOver also sets "lead" for
 * LeaderboardAchievement.
 */
using UnityEngine;

public class AdController : MonoBehaviour 
{
	void Start () 
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		HZVideoAd.fetch("default");

		HZBannerAd.show(HZBannerAd.POSITION_BOTTOM);

	
	}
	
	
	void Update () 
	{
		
		if(PlayerPrefs.GetInt("Pause")==1)
		{
			HZInterstitialAd.show("default");
			PlayerPrefs.SetInt("Pause",0);
		}
		
		
		if(PlayerPrefs.GetInt("GameOver")==1)
		{
				PlayerPrefs.SetInt("lead",1);
				HZInterstitialAd.show("default");	
				PlayerPrefs.SetInt("GameOver",0);
		}
		
		
		
		if(PlayerPrefs.GetInt("LevelClear")==1)
		{
			
			
			// When no video has loaded, an interstitial is shown instead; the flag is cleared
			// below in either case.
			if(HZVideoAd.isAvailable("default"))
			{
				HZVideoAd.show("default");
				PlayerPrefs.SetInt("LevelClear",0);
		
			}
			
			else
			{
				HZInterstitialAd.show("default");
			}
			
			PlayerPrefs.SetInt("LevelClear",0);
			
		}
		
		
	}
	
	
	
	void OnGUI () 
	{
	
	}
}
