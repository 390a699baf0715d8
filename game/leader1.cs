/*
 * Activates Play Games, prompts sign-in until one succeeds and sets "PostScore". Then, in each
 * frame that "GameOver" is 1, posts "MostKills" to a leaderboard. That lasts until another script
 * resets the flag, as AdController does.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class leader1 : MonoBehaviour {


	
	void Start () {
		GooglePlayGames.PlayGamesPlatform.Activate();
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
         if (PlayerPrefs.GetInt("OnceOnly") == 0) 
         {
             Social.localUser.Authenticate((bool success) =>
             {
                 if (success)
                     PlayerPrefs.SetInt("OnceOnly", 1);
             });
         }
        PlayerPrefs.SetInt("PostScore", 1);
       
        
        
	}
	 
	void Update () 
    {
		if(PlayerPrefs.GetInt("GameOver")==1)
		{
            Debug.Log("leaderboard");
			Social.ReportScore(PlayerPrefs.GetInt("MostKills"),"YOUR_LEADERBOARD_ID" , (bool success) => {
               
                return;
                
            });
            
		
		}
        
        
	}
}
