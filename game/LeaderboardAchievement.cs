/*
 * Connects the game to Google Play Games through Unity's Social API and draws sign-in,
 * achievements and leaderboard buttons. All of OnGUI is skipped while the Menu script on "Main
 * Camera" shows help, settings or the quit prompt. Start activates the platform, prompts sign-in
 * until one succeeds and sets "PostScore". Each signed-in OnGUI pass compares PlayerPrefs counters
 * with thresholds and reports achievements at 100 percent progress. Most are guarded by a
 * PlayerPrefs marker so they go once, while the kill tiers are sent on every pass. The first
 * signed-in pass with "PostScore" set posts six leaderboard scores.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class LeaderboardAchievement : MonoBehaviour
{
	/// <summary>
	/// Needs at least ten entries: indices 0 to 9 are reported, in order, when Level4, 5, 7, 8, 9,
	/// 10, 11, 12, 13 and 15 reach 2.
	/// </summary>
	public string[] levelAchievementID;
	/// <summary>
	/// These IDs are passed to Social.ReportProgress when the matching PlayerPrefs count reaches
	/// the threshold checked in OnGUI.
	/// </summary>
	public string headshots50AID; 

	
	
	public string headshots100AID;
	public string kills10AID;
	public string kills20AID;
	public string kills30AID;
	public string kills40AID;
	public string kills50AID;
	
    public string gold100barsAID;
    public string totalCash20000AID;
    public string currentCash5000AID;
    public string healthpacks100AID;
    public string bullets1000AID;
    public string allHeadshotsAID;
	
	
	
	/// <summary>
	/// These leaderboard IDs receive the one-time score post. MasterAssassinLID gets "TotalCash"
	/// and HealthPacksLID gets "HealthUsed".
	/// </summary>
	public string  MasterAssassinLID;
     public string GoldMaxLID;
    public string  LevelsClearedMaxLID;
    public string  HealthPacksLID;
    public string  TotalKillsLID;
    public string  HeadShotsLID;
	
	/// <summary>
	/// OnGUI reads its help, settings and quit flags and draws nothing while any of them is true.
	/// </summary>
	private Menu menuScript ;
	
	
	
	/// <summary>
	/// customStyles needs at least three entries: 0 for the sign-in button, 1 for achievements and
	/// 2 for the leaderboard.
	/// </summary>
	public GUISkin leaderguiSkin;
	
	
	
	void Start()
	{
		// Activating makes Play Games the active Social platform, so every Social call in this
		// class goes to it.
		PlayGamesPlatform.Activate();
		PlayGamesPlatform.DebugLogEnabled = true;
      
        // "OnceOnly" limits the automatic sign-in prompt to the launches until one succeeds; later
        // sign-ins happen only through the buttons.
        if (PlayerPrefs.GetInt("OnceOnly")==0)
        {
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                    PlayerPrefs.SetInt("OnceOnly", 1);
            });
        }
        // Arms the one-time score post: the first OnGUI pass that finds the user signed in sends
        // six scores and sets this back to 0.
        PlayerPrefs.SetInt("PostScore", 1);
		
		
		
		menuScript = GameObject.Find("Main Camera").GetComponent<Menu>();
		
	}
	
	
	
	void Update()
	{
		// AdController sets "lead" on game over, and nothing in this class sets it back, so
		// MostKills is posted every frame while it stays 1.
		if(PlayerPrefs.GetInt("lead")==1)
		{

            Debug.Log("lee");
            Social.ReportScore(PlayerPrefs.GetInt("MostKills"), "YOUR_LEADERBOARD_ID", (bool success) => {
            
                return;
                
            });
            
		
		}
		
	}
	
	
	void OnGUI()
	{
		
		if(!(menuScript.ishelpButtonClick || menuScript.settingbool ||menuScript.isQuit ))
		{
			// Sizes scale with the screen; on 1920x1080 this button sits at x 19.2, y 32.4 and is
			// 144 by 45.9 pixels. A press only starts sign-in and ignores the result.
			if(GUI.Button(new Rect(Screen.width*0.01f, Screen.height*0.03f, Screen.width*0.075f, Screen.height*0.0425f), string.Empty,leaderguiSkin.customStyles[0]))
		{
			
			
				Social.localUser.Authenticate((bool success) =>
            {
				return;
            });
			
		}
		
		
		
		/////achievements
		if(Social.localUser.authenticated)
		{
			
			
		
            
			// "LevelAchievements" is a step counter. Each block runs only while it is at most that
			// block's index and then raises it by one. With Level4 and Level5 both at 2 and the
			// counter at 0, one pass sends entry 0 and sets 1, then sends entry 1 and sets 2.
			if( PlayerPrefs.GetInt( "Level4")==2 && PlayerPrefs.GetInt("LevelAchievements")<=0)
			{
			Social.ReportProgress(levelAchievementID[0], 100, (bool success) =>{
				return;

			});
			 PlayerPrefs.SetInt("LevelAchievements",1);
			}
			
			
			 if( PlayerPrefs.GetInt( "Level5")==2 && PlayerPrefs.GetInt("LevelAchievements")<=1)
			{
			Social.ReportProgress(levelAchievementID[1], 100, (bool success) =>
			{
			return;
			});
			PlayerPrefs.SetInt("LevelAchievements",2);
			
			  
			}
			
			
			if( PlayerPrefs.GetInt( "Level7")==2 && PlayerPrefs.GetInt("LevelAchievements")<=2)
			{
				Social.ReportProgress(levelAchievementID[2], 100, (bool success) =>
			{
				return;
			 });
			 PlayerPrefs.SetInt("LevelAchievements",3);
			}
			
			if( PlayerPrefs.GetInt( "Level8")==2 && PlayerPrefs.GetInt("LevelAchievements")<=3)
			{
			Social.ReportProgress(levelAchievementID[3], 100, (bool success) =>
			{
			return;
			});
			 PlayerPrefs.SetInt("LevelAchievements",4);
			}
			
			if( PlayerPrefs.GetInt( "Level9")==2 && PlayerPrefs.GetInt("LevelAchievements")<=4)
			{
			Social.ReportProgress(levelAchievementID[4], 100, (bool success)
			  =>{
				return;
			 });
			  PlayerPrefs.SetInt("LevelAchievements",5);
			  
			}
			
			 if( PlayerPrefs.GetInt( "Level10")==2 && PlayerPrefs.GetInt("LevelAchievements")<=5)
			{
				Social.ReportProgress(levelAchievementID[5], 100, (bool success) =>
			{
				return;
				
			 });
			 PlayerPrefs.SetInt("LevelAchievements",6);
			}
			
			if(PlayerPrefs.GetInt("Level11")==2 && PlayerPrefs.GetInt("LevelAchievements")<=6)
			{
			Social.ReportProgress(levelAchievementID[6], 100, (bool success) =>
			{
			return;
			});
			 PlayerPrefs.SetInt("LevelAchievements",7);
			}
			
			if(PlayerPrefs.GetInt("Level12")==2 && PlayerPrefs.GetInt("LevelAchievements")<=7)
			{
			Social.ReportProgress(levelAchievementID[7], 100, (bool success) =>
			{
			return;
			});
			 PlayerPrefs.SetInt("LevelAchievements",8);
			}
			
			if(PlayerPrefs.GetInt("Level13")==2 && PlayerPrefs.GetInt("LevelAchievements")<=8)
			{
			Social.ReportProgress(levelAchievementID[8], 100, (bool success) =>
			{
			return;
			});
			 PlayerPrefs.SetInt("LevelAchievements",9);
			}
			
			if(PlayerPrefs.GetInt("Level15")==2 && PlayerPrefs.GetInt("LevelAchievements")<=9)
			{
			Social.ReportProgress(levelAchievementID[9], 100, (bool success) =>
			{
			return;
			});
			 PlayerPrefs.SetInt("LevelAchievements",10);
			}
			
			
			
			
			
			
			// An empty marker means not yet sent. It is set to "done" right after the call,
			// without waiting for the callback, so the report goes once.
			if(PlayerPrefs.GetInt("HeadShots") >= 50 && PlayerPrefs.GetString("headshot")==string.Empty)
            {	
				
                Social.ReportProgress(headshots50AID, 100, (bool success) =>{
					return;
					
				});
				
				PlayerPrefs.SetString("headshot","done");
            }
			
			
			
			
			if(PlayerPrefs.GetInt("HeadShots") >= 100 && PlayerPrefs.GetString("headshot100")==string.Empty)
            {	
				
                Social.ReportProgress(headshots100AID, 100, (bool success) =>
				{
					return;
					
				});
				
				
			PlayerPrefs.SetString("headshot100","done");
            }
			
            // Uses kills10AID at a threshold of 10, under the key "kills100"; the plain kill checks
            // below send the same ID again.
            if(PlayerPrefs.GetInt("TotalKills") >= 10 && PlayerPrefs.GetString("kills100")==string.Empty)
            {	
				print("testerfinal");
                Social.ReportProgress(kills10AID, 100, (bool success) =>
				{
					return;
					
				});
				
				PlayerPrefs.SetString("kills100","done");
            }
			
			
			
			
			if(PlayerPrefs.GetInt("Gold") >= 100 && PlayerPrefs.GetString("goldbar100")==string.Empty)
            {	
				
                Social.ReportProgress(gold100barsAID, 100, (bool success) =>
				
				{
					return;
					
				});
				
				PlayerPrefs.SetString("goldbar100","done");
            }
			
			
			// "TotalCash" here and "Cash" below are separate keys with their own markers.
			if(PlayerPrefs.GetInt("TotalCash") >= 20000 && PlayerPrefs.GetString("totalcash20000")==string.Empty)
            {	
				
                Social.ReportProgress(totalCash20000AID, 100, (bool success) =>
				{
					return;
					
				});
				
				PlayerPrefs.SetString("totalcash20000","done");
            }
			
			
			if(PlayerPrefs.GetInt("Cash") >= 5000 && PlayerPrefs.GetString("cash5000")==string.Empty)
            {	
				
                Social.ReportProgress(currentCash5000AID, 100, (bool success) =>
				
				{
					return;
				});
				
				PlayerPrefs.SetString("cash5000","done");
            }
			
			
			if(PlayerPrefs.GetInt("HealthPacks") >= 100 && PlayerPrefs.GetString("health100")==string.Empty)
            {	
				
                Social.ReportProgress(healthpacks100AID, 100, (bool success) =>
				{
					return;
					
				});
				
				PlayerPrefs.SetString("health100","done");
            }
			
			
			if(PlayerPrefs.GetInt("AmmoPacks") >= 1000 && PlayerPrefs.GetString("ammo1000")==string.Empty)
            {	
				
                Social.ReportProgress(bullets1000AID, 100, (bool success) =>
				{
					return;
					
				});
				
				PlayerPrefs.SetString("ammo1000","done");
            }
			
			
			// This one needs the value to be exactly 2, not at least a threshold.
			if(PlayerPrefs.GetInt("AllheadShots") == 2 && PlayerPrefs.GetString("allhead")==string.Empty)
            {	
				
                Social.ReportProgress(allHeadshotsAID, 100, (bool success) =>
				{
					return;
					
				});
				
				PlayerPrefs.SetString("allhead","done");
            }
			// These tiers have no marker, so every tier reached is reported again on each
			// signed-in OnGUI pass. With TotalKills at 35, the 10, 20 and 30 tiers are sent each
			// time.
			if(PlayerPrefs.GetInt("TotalKills") >= 10)
			{
				
				
				Social.ReportProgress(kills10AID, 100, (bool success) =>
						{
							return;
							
						});
			}
			
			if(PlayerPrefs.GetInt("TotalKills") >= 20)
			{
				
				Social.ReportProgress(kills20AID, 100, (bool success) =>
						{
							return;
							
						});
			}
			
			if(PlayerPrefs.GetInt("TotalKills") >= 30)
			{
				
				Social.ReportProgress(kills30AID, 100, (bool success) =>
						{
							return;
							
						});
			}
			
			
			if(PlayerPrefs.GetInt("TotalKills") >= 40)
			{
				
				
				Social.ReportProgress(kills40AID, 100, (bool success) =>
						{
						return;
						
						});
			}
			
			if(PlayerPrefs.GetInt("TotalKills") >= 50)
			{
				
				Social.ReportProgress(kills50AID, 100, (bool success) =>
							{
						return;
							
							});
			}
		}
		
		
		
		
		
		//Acheivements ends
		
		
		
		if(GUI.Button(new Rect(Screen.width*0.05f,Screen.height*0.03f,Screen.width*0.22f,Screen.height*0.09f),string.Empty,leaderguiSkin.customStyles[1]))
		{
			// Sign-in is asynchronous, so the achievements UI is requested straight after without
			// waiting for it to finish.
			if(!Social.localUser.authenticated)
			{
				
				Social.localUser.Authenticate((bool success) =>
					{
					return;
					
					});
				
			}
				
			
			Social.ShowAchievementsUI();
			
		}

        // "PostScore" is cleared before the six reports, so later passes skip this block until
        // Start sets it again on the next load.
        if (PlayerPrefs.GetInt("PostScore") == 1 && Social.localUser.authenticated){
            PlayerPrefs.SetInt("PostScore", 0);
            Social.ReportScore(PlayerPrefs.GetInt("TotalCash"), MasterAssassinLID, (bool success) => {
                
                return;
            
            }); 
          
            
            Social.ReportScore(PlayerPrefs.GetInt("Gold"), GoldMaxLID, (bool success) => {
                
                return;
           }); 
           
            Social.ReportScore(PlayerPrefs.GetInt("LevelsClearedMax"), LevelsClearedMaxLID, (bool success) =>{
    	            
                    return;
            
            }); 
          
            // The health-pack leaderboard is fed "HealthUsed", not the "HealthPacks" count used
            // for the achievement.
            Social.ReportScore(PlayerPrefs.GetInt("HealthUsed"), HealthPacksLID, (bool success) => {
                    
                    return;
         
            }); 
      
            Social.ReportScore(PlayerPrefs.GetInt("TotalKills"), TotalKillsLID, (bool success) => {
                
                    return;
            
            }); 
          
            Social.ReportScore(PlayerPrefs.GetInt("HeadShots"), HeadShotsLID, (bool success) => {
                    
                    return;
         }); 
        }
		
		// The leaderboard button uses style 2. Like the achievements button, it starts sign-in if
		// needed and opens the UI at once.
		if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.03f,Screen.width*0.22f,Screen.height*0.09f),string.Empty,leaderguiSkin.customStyles[2]))
		{
			if(!Social.localUser.authenticated)
			{
				Social.localUser.Authenticate((bool success) =>
					{
					return;
				  });
				
			}
			
			Social.ShowLeaderboardUI();
			
			
			// This opens the Play Games view of one leaderboard by ID, straight after the generic
			// leaderboard list request.
			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		}
		}
		
}
