/*
 * Draws the level-select screen with Unity's immediate-mode GUI. Start loads button skins from
 * Resources, marks level 1 unlocked in PlayerPrefs and places the back button. OnGUI redraws every
 * frame: the arrow buttons move a private page index between 0 and 2, and the matching style is
 * passed to createLevelItem. createLevelItem reads the level's lock key and loads the scene when
 * an unlocked level is pressed. Escape or the back button returns to the Mainmenu scene.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelmanue : MonoBehaviour {

	
	public  Texture2D completebg; 
		public Texture2D bg; 
		public  GUIStyle forword;
		public  GUIStyle backword;
		public  GUIStyle buttonStyle; 
	   public  GUIStyle backbutton; 
		public  Texture LevelLockedTexture;
		public  Texture LevelLockedTexture2;
		public  GUIStyle labels;
    
		 public  GUIStyle level1;
		 public  GUIStyle level2;
		 public  GUIStyle level3;
		 
		 
	 /// <summary>
	 /// Index of the level card shown; the arrow buttons keep it within 0 to 2, which picks level
	 /// 1, 2 or 3.
	 /// </summary>
	 private  int count =0; 
	  public Rect backpos;
		public void Start(){

			PlayerPrefs.SetInt("ad",0);
			backbutton.normal.background = (Texture2D)Resources.Load("back");
			backbutton.hover.background = (Texture2D)Resources.Load("back selector");
			
			
			forword.normal.background = (Texture2D)Resources.Load("forword");
			forword.hover.background = (Texture2D)Resources.Load("forword");
			forword.active.background=(Texture2D)Resources.Load("forword");
			
			backword.normal.background = (Texture2D)Resources.Load("backward");
			backword.hover.background = (Texture2D)Resources.Load("backward");
			backword.active.background=(Texture2D)Resources.Load("backward");
			
			
			level1.normal.background = (Texture2D)Resources.Load("level 1");
			level1.hover.background = (Texture2D)Resources.Load("level 1");
			level1.active.background=(Texture2D)Resources.Load("level 1");
			
			
			level2.normal.background = (Texture2D)Resources.Load("level 2");
			level2.hover.background = (Texture2D)Resources.Load("level 2");
			level2.active.background=(Texture2D)Resources.Load("level 2");
			
			
			level3.normal.background = (Texture2D)Resources.Load("level 3");
			level3.hover.background = (Texture2D)Resources.Load("level 3");
			level3.active.background=(Texture2D)Resources.Load("level 3");
			
			// Writes the score back onto itself so the key exists; GetInt returns 0 for a missing
			// key, so a first run stores 0.
			PlayerPrefs.SetInt("TotalScore",PlayerPrefs.GetInt("TotalScore"));
			PlayerPrefs.Save();	
			
		
		
		
			// Level 1 is set unlocked on every Start; other levels stay locked while their
			// LockedLevelN key is missing or 0.
			PlayerPrefs.SetInt("LockedLevel1",1);
			PlayerPrefs.Save();
			
		
		// Coordinates are given in an 800 by 480 layout and scaled to the real screen by GetWidth
		// and GetHeight.
		backpos= new Rect (GetWidth(30),GetHeight(420),GetWidth(150),GetHeight(60));
		
	
		
	}

	public   void Update (){
	
	
		if(Input.GetKeyDown(KeyCode.Escape))
			{
				print("escape");
				Application.LoadLevel("Mainmenu");
			}
		}

	
	
	public  void OnGUI (){
	   GUIStyle titleStyle = new GUIStyle();
		  titleStyle.fontSize =50;
		  titleStyle.normal.textColor=Color.white;
		

	
	 GUI.DrawTexture(new Rect (Screen.width  * 0,Screen.height * 0,Screen.width,Screen.height), completebg);
   	GUI.DrawTexture(new Rect (Screen.width/5.93f  ,Screen.height/20.2f,Screen.width/1.6f ,Screen.height/1.1f), bg);
	 
		GUI.Label(new Rect(Screen.width  * 0.9f,Screen.height * 0.05f,Screen.width * 0.1f,Screen.height * 0.05f),"$ "+PlayerPrefs.GetInt("TotalScore"),titleStyle);
		
		if(GUI.Button(backpos, "" ,backbutton))
				Application.LoadLevel("Mainmenu");
	
			if(GUI.Button(new Rect(Screen.width  * 0.81f ,Screen.height * 0.48f,Screen.width * 0.07f,Screen.height * 0.11f),"",forword) )
		{
			// Forward stops at 2, so pressing it on level 3 changes nothing.
			if(count >= 0 && count < 2)
			{
			
				count++;
			}
		}
		
			if(GUI.Button(new Rect(Screen.width  * 0.083f ,Screen.height * 0.48f,Screen.width * 0.07f,Screen.height * 0.11f),"",backword))
		{
			if(count > 0)
			{
				
				count--;
			}
		}
		
		
		
		   if(count == 0)
			{
				 createLevelItem(1,GetWidth(230),GetHeight(110),GetWidth(320),GetHeight(290),level1);
			}
		
		else if(count == 1)
			  { 
				// Level 2 and level 3 use different lock textures in the shared overlay style,
				// which createLevelItem draws only for a locked level.
				buttonStyle.normal.background=(Texture2D)LevelLockedTexture;
				createLevelItem(2,GetWidth(230),GetHeight(110),GetWidth(320),GetHeight(290),level2);
				
				}
		

		else if(count == 2)
			{
				buttonStyle.normal.background=(Texture2D)LevelLockedTexture2;
				createLevelItem(3,GetWidth(230),GetHeight(110),GetWidth(320),GetHeight(290),level3);

					
					}


	}
	
	
	
	 public void createLevelItem(int level,float x,float y,float w,float h,GUIStyle lvltextur)
	{

	 	
		
		bool buttonIsLocked;
		
		// A missing key reads as 0, so any level whose key was never set counts as locked.
		if(PlayerPrefs.GetInt("LockedLevel"+level) == 0)
			buttonIsLocked = true;
		else
			buttonIsLocked = false;
	


		Rect area = new Rect(x,y,w,h);
		
		
		// The level button is drawn even when locked; the lock flag only keeps a click from
		// loading.
		if(GUI.Button(area, "", lvltextur) && !buttonIsLocked) 
			{
				PlayerPrefs.SetInt("banner",1);
				
				StartCoroutine(Load());
            
            // Loads by build index, so level N must sit at index N in the build settings.
            Application.LoadLevel(level);
		}
			
			
			
			// Draws the lock image over the lower part of the level card; whether it was clicked
			// is ignored.
			if(buttonIsLocked)
			{
		   if(GUI.Button(new Rect(x+GetWidth(-8),y+GetHeight(70),GetWidth(335),GetHeight(130)), "", buttonStyle))
		 	{}
			}
		
			}

		  

	
	
	public int GetHeight(float value){
  
		// Scales a value from a 480-high layout, and the cast drops any fraction. Example:
		// GetHeight(60) on a 960-pixel screen gives 60*100/480 = 12.5, then 960*12.5/100 = 120.
		float _normalize = value *100 /480;
		return (int)(Screen.height * _normalize /100);
	}
	
	
	public int GetWidth(float value){
	
		// Works like GetHeight but against an 800-wide layout. Example: GetWidth(150) on a
		// 1600-pixel screen gives 300.
		float _normalize = value *100 /800;
		return (int)(Screen.width * _normalize /100);
	
	}
	

public IEnumerator Load(){
	// Shows the small Android activity indicator; the zero-second wait resumes the coroutine on a
	// later frame.
	Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Small);
	Handheld.StartActivityIndicator();  
	yield return new WaitForSeconds(0.0f);
	 
}

}
