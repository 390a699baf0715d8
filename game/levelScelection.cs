using UnityEngine;

/// <summary>
/// Paged level picker; counter is the page index, clamped to 3 at the top, and going below 0
/// returns to scene 0.
/// </summary>
public class levelScelection : MonoBehaviour
{
	public GUISkin skins;
	public int counter;
	/// <summary>
	/// Screen size is read once, in Start, so the layout does not follow later resolution changes.
	/// </summary>
	float SH;
	float SW;


	public Texture LevelLocked;
	public Texture nextbutton;
	
	
	
	void Start ()
	{
		SH = Screen.height;
		SW = Screen.width;
		counter = 0;
	}
	
	

	
	
	void Update () 
	{
		
		
	}
	
	
	void OnGUI()
	{
		GUI.skin = skins;
		

		if(counter==0)
		{
			if(GUI.Button(new Rect(SW*0.392f,SH*0.66f,SW*0.22f,SH*0.34f),string.Empty,skins.customStyles[9]))
			{
				// Page 0 loads scene 2, which is Level 1 in LevelReporter's mapping.
				Application.LoadLevel(2);
			}
		}
		
		
		if(counter==1)
		{
			
			// Pages 1 and 2 are unlocked by the string "true" under "levelNcleared"; until then a
			// lock texture is drawn. Their buttons have no action.
			if(PlayerPrefs.GetString("level1cleared")=="true")
			{
				if(GUI.Button(new Rect(SW*0.392f,SH*0.66f,SW*0.22f,SH*0.34f),string.Empty,skins.customStyles[9]))
				{
				}
			
			}
			
			else
			{
			
			GUI.DrawTexture(new Rect (SW*0.432f,SH*0.21f,SW*0.14f,SH*0.25f),LevelLocked);
			}
		}
	    
		if(counter==2)
		
		{
		
			if(PlayerPrefs.GetString("level2cleared")=="true")
			{
				 if(GUI.Button(new Rect(SW*0.392f,SH*0.66f,SW*0.22f,SH*0.34f),string.Empty,skins.customStyles[9]))
					 {
					 }
			
			}
			else
			{			
			
			GUI.DrawTexture(new Rect(SW*0.432f,SH*0.21f,SW*0.14f,SH*0.25f),LevelLocked);
			}
			
				
		}

		
		if(GUI.Button(new Rect(SW*0.878f,SH*0.85f,SW*0.08f,SH*0.13f),string.Empty,skins.customStyles[8]))
		{
			counter++;

            print("counter:" + counter);


            // Caps the page at 3, which has no content of its own, so only the navigation buttons
            // show there.
            if (counter == 4)
            {
                counter = 3;
            }
		}
		
		
		if (counter < 0) 
		{
		}
		
		
		else
		{
		
        // The back button shows on every page and decrements counter; going back from page 0
        // takes counter below 0, which loads scene 0.
        if (GUI.Button(new Rect(SW * 0.045f, SH * 0.85f, SW * 0.08f, SH * 0.13f), string.Empty, skins.customStyles[10]))
		{
            print("counter:" + counter);
			counter--;

            if (counter < 0)
            {
                Application.LoadLevel(0);
            }
		}
		}
	}
}
