/*
 * Draws a main menu with Unity's immediate-mode GUI and keeps the music and sound switches in
 * PlayerPrefs as the strings "True" and "False". Start normalises both keys. Three flags choose
 * what OnGUI draws each frame. The help screen is drawn alone when it is open. Otherwise the main
 * buttons appear only when neither the quit panel nor the settings panel is open, and those panels
 * draw when their flags are set. Update reads the music key every frame and sets the global
 * listener volume, so a toggle in settings takes effect on the next frame.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class Menu : MonoBehaviour {
	public bool ishelpButtonClick;
	public Texture helpText;
	public Texture musicOnText;
	public Texture musicOffText;
	public Texture texShare;
	public Texture texApp;
	public Texture texSoundOn;
	
	public Texture back;
	public Texture texSoundOff;
	public Texture texQuit;
	public AudioClip buttonClick;
	public Texture closebtn;
	public bool settingbool;
	public bool isQuit;
	float SW;
	float SH;
	public GUISkin mySkin ;
	public Texture setting;
	private Rect rectTryMe;
	private bool istexTryMe ;
	public GameObject MenuAudio;
	public virtual void Start()
	{
        PlayerPrefs.SetInt("BannerAd", 1);
		// GetString returns an empty string for a missing key, so on a first run both keys fall to
		// the else branch and become "True". Only an explicit "False" is kept.
		if(PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		if(PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn","False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		
	}
	
	/// <summary>
	/// Forwards to loadDisplayAd. Both methods are virtual, so a subclass can override either.
	/// </summary>
	public virtual void onModuleFailedEvent()
	{
		loadDisplayAd();
	}
	
	public virtual void loadDisplayAd()
	{
       
	}

    public virtual void Awake()
    {
        // Screen size is read once when the object wakes, before Start, so button rectangles use
        // these cached values and do not follow later resolution or orientation changes; the
        // backgrounds use Screen directly.
        SW = Screen.width;
	    SH= Screen.height;
	    // A square whose side is 25.6% of the screen height, anchored to the bottom-left corner.
	    // At a height of 1080 the side is 276.48 and y is 803.52.
	    rectTryMe = new Rect(0,Screen.height-Screen.height*0.256f,Screen.height*0.256f,Screen.height*0.256f);
	    istexTryMe = true;
    }


    public virtual void Update()
    {
        // Escape opens the quit panel, and a second press closes it. On Android the back key
        // reports as Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
            isQuit = !isQuit;
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            PlayerPrefs.SetString("MusicOn", "True");
            AudioListener.volume = 1;
        }
        // AudioListener.volume is global, so muting here also silences the button clicks gated by
        // SoundOn. Any value other than "True" or "False" leaves the volume unchanged.
        if (PlayerPrefs.GetString("MusicOn") == "False")
            AudioListener.volume = 0;
    }

	public virtual void OnGUI()
	{
		GUI.skin = mySkin;
		// While help is shown, only the help image and a full-screen invisible button are drawn,
		// so a tap anywhere closes it.
		if (ishelpButtonClick) 
		{
			
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),helpText );
			if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty,mySkin.customStyles[0]))
				ishelpButtonClick=false;
		}else
		{
			
			if(!isQuit && !settingbool)
			{
                GUI.DrawTexture(new Rect(Screen.width * 0.00003f, Screen.height * 0.004f, Screen.width * 1, Screen.height * 1), back);
				// Button rectangles are fractions of the cached SW and SH. At 1920×1080 this one
				// is x 485.76, y 799.2, w 518.4, h 142.56. The four main buttons share x and size
				// and are stacked at 29%, 44%, 59% and 74% of the height.
				if(GUI.Button(new Rect(SW*0.253f,SH*0.74f,SW*0.27f,SH*0.132f),string.Empty,mySkin.customStyles[5]))
				{
					// The click sound plays at volume scale 2, and only while SoundOn is "True".
					// Each handler repeats this check.
					if(PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);
					if(Application.platform != RuntimePlatform.WindowsEditor)
						Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u=http://play.google.com/store/apps/details?id=com.quadetix.gunshiphelicoptershooter&hl=en");
					
				}
				if(GUI.Button(new Rect(SW*0.253f,SH*0.29f,SW*0.27f,SH*0.132f),string.Empty,mySkin.customStyles[4]))
				{
					if(PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);
                    // Starts the handheld activity indicator through the Load coroutine, then
                    // loads the scene at build index 1.
                    StartCoroutine(Load());
					Application.LoadLevel(1);      
				}
				if(GUI.Button(new Rect(SW*0.688f,SH*0.28f,SW*0.085f,SH*0.13f),string.Empty,mySkin.customStyles[8]))
				{
					if(PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);
					ishelpButtonClick=true;
					
				}
				
				if(GUI.Button(new Rect(SW*0.253f,SH*0.59f,SW*0.27f,SH*0.132f),string.Empty,mySkin.customStyles[6]))

				{
					if(PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);
					if(Application.platform != RuntimePlatform.WindowsEditor)
						Application.OpenURL("https://play.google.com/store/apps/developer?id=QuadeTix%20Studios&hl=en");
					
				}

				
				
				// Setting settingbool hides the main buttons from the next frame and shows the
				// settings panel.
				if(GUI.Button(new Rect(SW*0.253f,SH*0.44f,SW*0.27f,SH*0.132f),string.Empty,mySkin.customStyles[7]))
				
				{
					if(PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);
					
					settingbool=true;
					
					if(Application.platform != RuntimePlatform.WindowsEditor)
						settingbool=true;
					
				}
				
				
				
			}
			if(isQuit)
			{
				// The quit panel's two buttons open a store page or exit the application.
				GUI.DrawTexture(new Rect(SW*0.1f,SH*0.13f,SW*0.8f,SH*0.8f),texQuit );
				
				if(GUI.Button(new Rect(SW*0.295f,SH*0.37f,SW*0.14f,SH*0.16f),string.Empty,mySkin.customStyles[17]))
					
				{
					
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.quadetix.gunshiphelicoptershooter");
					
				}
				
				
				if(GUI.Button(new Rect(SW*0.295f,SH*0.57f,SW*0.14f,SH*0.16f),string.Empty,mySkin.customStyles[18]))
				{
					Application.Quit();
				}	
			}
			if(settingbool)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.1f,Screen.height*0.1f,Screen.width*0.8f,Screen.height*0.8f),setting );
				
				// The close button clears settingbool, which brings the main buttons back.
				if(GUI.Button(new Rect(SW*0.785f,SH*0.12f,SW*0.06f,SH*0.07f),string.Empty,mySkin.customStyles[11]))
				{
					if(PlayerPrefs.GetString("SoundOn") == "True")
						audio.PlayOneShot(buttonClick,2);
					settingbool=false;
					if(Application.platform != RuntimePlatform.WindowsEditor)
						settingbool=false;
					
				}
				
				
				// Each toggle draws the texture for the current state. A click writes the opposite
				// value and saves it, and the next frame draws the other texture.
				if(PlayerPrefs.GetString("MusicOn") == "True")
				{
					if(GUI.Button(new Rect(SW*0.3f,SH*0.5f,SW*0.12f,SH*0.15f),musicOnText,mySkin.customStyles[0]))
					{
						PlayerPrefs.SetString("MusicOn","False");
						PlayerPrefs.Save();
					}
				}
				else 
				{
					if(GUI.Button(new Rect(SW*0.3f,SH*0.5f,SW*0.12f,SH*0.15f),musicOffText,mySkin.customStyles[0]))
					{
						PlayerPrefs.SetString("MusicOn","True");
						PlayerPrefs.Save();
					}
				}
				
				if(PlayerPrefs.GetString("SoundOn") == "True")
				{
					if(GUI.Button(new Rect(SW*0.3f,SH*0.3f,SW*0.12f,SH*0.15f),texSoundOn,mySkin.customStyles[0]))
					{
						PlayerPrefs.SetString("SoundOn","False");
						PlayerPrefs.Save();
					}
				}
				else
				{
					if(GUI.Button(new Rect(SW*0.3f,SH*0.3f,SW*0.12f,SH*0.15f),texSoundOff,mySkin.customStyles[0]))
					{
						PlayerPrefs.SetString("SoundOn","True");
						PlayerPrefs.Save();
					}
				}
				
				
				
			}
			
		}
		
		
	}

	
    public virtual void LoadMyResources()
    {
        // Replaces any textures assigned in the inspector with assets found by name under a
        // Resources folder. Resources.Load returns null when no asset matches.
        musicOnText = (Texture)Resources.Load("Music_On_Btn", typeof(Texture));
        musicOffText = (Texture)Resources.Load("Music_Off_Btn", typeof(Texture));
        texSoundOn = (Texture)Resources.Load("Sound_On_Btn", typeof(Texture));
        texSoundOff = (Texture)Resources.Load("Sound_Off_Btn", typeof(Texture));
        texQuit = (Texture)Resources.Load("exit_bg", typeof(Texture));
    }

    public virtual IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        // Waiting zero seconds still suspends the coroutine until the next frame.
        yield return new WaitForSeconds(0);
    }
    
     public virtual void Main () {}
}
