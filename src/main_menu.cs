/*
 * Draws the main menu with immediate-mode GUI. Start resets the banner and ad keys, reads the
 * sound state from AudioListener.volume, loads button skins from Resources and places every button
 * in 800 by 480 layout coordinates scaled to the screen. OnGUI draws either the menu buttons or,
 * while the exit flag is set, a quit confirmation. Escape in Update and the exit button both set
 * that flag; Yes quits the application and No clears the flag. The play button opens the
 * levelmanue scene.
 */
using UnityEngine;


[System.Serializable]
public class main_menu : MonoBehaviour {
	
		
		
	public Texture2D bg; 
	public Texture2D title; 
	public Texture2D exitBg; 
	
	public GUIStyle playStyle;
	
	
	public GUIStyle exitbutton;
	
	  
	 public GUIStyle moreStyle; 
	 public GUIStyle soundon; 
	 public GUIStyle soundoff; 
	public GUIStyle sharebtn; 
	 public Rect morePos;
	 public Rect soundpos;
	 public Rect sharepos;
		public Rect playPos;
		public Rect exitbuttonpos;
		
	

		/// <summary>
		/// Holds whether sound is on. Start replaces the default with the listener volume, so the
		/// icon matches a volume that was already zero.
		/// </summary>
		public bool IsSound=true;
		
		public Rect yespos;
		public Rect nopos;
		
		/// <summary>
		/// While true, the menu buttons are hidden and only the Yes and No buttons take input.
		/// </summary>
		public bool exit;
		
		
		public GUIStyle yes;
		public GUIStyle no;
		
		public void Start()
	{
				
		PlayerPrefs.SetInt("banner",0);
		PlayerPrefs.SetInt("ad",0);
		exit =false;
		IsSound = AudioListener.volume > 0;

			exitbutton.normal.background = (Texture2D)Resources.Load("exit");
			exitbutton.hover.background = (Texture2D)Resources.Load("exit selector");
			
			yes.normal.background = (Texture2D)Resources.Load("Yes");
			no.normal.background = (Texture2D)Resources.Load("No");
			playStyle.normal.background = (Texture2D)Resources.Load("menu_Play_N");
			playStyle.hover.background = (Texture2D)Resources.Load("menu_Play_H");
			playStyle.active.background=(Texture2D)Resources.Load("menu_Play_H");
			
			
			sharebtn.normal.background = (Texture2D)Resources.Load("Share_off");
			sharebtn.hover.background = (Texture2D)Resources.Load("Share_on");
			sharebtn.active.background=(Texture2D)Resources.Load("Share_on");



			moreStyle.normal.background = (Texture2D)Resources.Load("more-games_off");
			moreStyle.hover.background = (Texture2D)Resources.Load("more-games_on");
			moreStyle.active.background=(Texture2D)Resources.Load("more-games_on");
			
			
			
			soundon.normal.background = (Texture2D)Resources.Load("music_on");
			soundon.hover.background = (Texture2D)Resources.Load("music_on");
			soundon.active.background=(Texture2D)Resources.Load("music_on");
			
			
			soundoff.normal.background = (Texture2D)Resources.Load("music_off");
			soundoff.hover.background = (Texture2D)Resources.Load("music_off");
			soundoff.active.background=(Texture2D)Resources.Load("music_off");

			exitbuttonpos=new Rect(GetWidth(470),GetHeight(350),GetWidth(150),GetHeight(60));
			playPos=new Rect(GetWidth(600),GetHeight(170),GetWidth(150),GetHeight(60));
			morePos= new Rect(GetWidth(470),GetHeight(230),GetWidth(150),GetHeight(60));
			soundpos=new Rect(GetWidth(10),GetHeight(10),GetWidth(60),GetHeight(60));
			sharepos= new Rect(GetWidth(600),GetHeight(290),GetWidth(150),GetHeight(60));
			
			yespos=new Rect(GetWidth(200),GetHeight(250),GetWidth(150),GetHeight(100));
			
			nopos=new Rect(GetWidth(450),GetHeight(250),GetWidth(150),GetHeight(100));
	}

	 public void Update (){
		
		
		
		// Escape opens the confirmation rather than quitting at once.
		if(Input.GetKeyDown(KeyCode.Escape))
			{
				exit = true;
				
				
			}	
		
	}

	
	
	
	
	
	
	 public void OnGUI (){
		
		
		GUI.DrawTexture(new Rect (Screen.width * 0, Screen.height * 0, Screen.width *1, Screen.height *1), bg);
		
// Menu buttons are drawn only outside the dialog, so they can't be pressed behind it.
if(exit != true)
{



    GUI.DrawTexture(new Rect (Screen.width *0.13f,Screen.height *0.19f,Screen.width *0.45f ,Screen.height *0.25f), title);


			if(GUI.Button(playPos ,"",playStyle))
				Application.LoadLevel("levelmanue");
			
			if(GUI.Button(sharepos,"",sharebtn))
			{
				// Opens Facebook's share page with this app's Play Store listing. The store link
				// is escaped so that its own query characters pass as part of the single u
				// parameter.
				Application.OpenURL("https://www.facebook.com/sharer/sharer.php?u="+System.Uri.EscapeDataString("https://play.google.com/store/apps/details?id="+Application.bundleIdentifier));
			}
			
			if(GUI.Button(morePos,"",moreStyle))
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.moregames&hl=en");
			
			
			if(GUI.Button(exitbuttonpos ,"",exitbutton))
			exit=true;
			
			// The style shows the current state. A click flips the flag and sets the global
			// listener volume to 1 or 0.
			if(GUI.Button(soundpos,"",IsSound ? soundon : soundoff))
			{
				IsSound = !IsSound;
				AudioListener.volume = IsSound ? 1 : 0;
			}
			
}
			// Checked after the menu block, so an exit click sets the flag and the dialog appears
			// in the same OnGUI pass.
			if(exit)
			{
				
				
		    GUI.DrawTexture(new Rect (Screen.width/4.8785f,Screen.height/4.053f,Screen.width/1.7075f ,Screen.height/1.73f), exitBg);
			 	if(GUI.Button(yespos,"" ,yes))
					Application.Quit();
			
			   if(GUI.Button(nopos,"" ,no))
					        exit =false;
			}
			
			
			
	}
	
	
	public int GetHeight(float value){
  
		// Scales from a 480-high layout. Example: GetHeight(240) on a 720-pixel screen gives
		// 240*100/480 = 50, then 720*50/100 = 360.
		float _normalize = value *100 /480;
		return (int)(Screen.height * _normalize /100);
	}
	
	
	public int GetWidth(float value){
	
		// Same scaling against an 800-wide layout. Example: GetWidth(200) on a 1280-pixel screen
		// gives 320.
		float _normalize = value *100 /800;
		return (int)(Screen.width * _normalize /100);
	
	}
	

}
