/*
 * Runs the pause menu: a round button toggles pause, freezing game time and audio through
 * MettreEnPause or restoring them through ReprendreJeu, and boutonPause mirrors the new state.
 * Update slides the menu texture in or out from that flag, and MenuPause lays invisible buttons
 * over the texture of the screen chosen by ecranMenuPause, where screen 0 resumes, restarts, opens
 * settings or quits and screen 1 sets the static vibreur.
 */
using UnityEngine;

public class d : MonoBehaviour {
	
	public GUISkin skin;
	public static bool vibreur = true;
	public virtual void Start ()
	{
		// Statics survive LoadLevel, so the pause flags are cleared here after a restart.
		enPause = false;
		AudioListener.pause = false;
		// Starting at -800 keeps the menu off-screen until the first pause.
		menuPauseX=-800;
		tramePauseY=-800;
	}


	public static bool enPause;
	public virtual void MettreEnPause ()
	{
		// Update and OnGUI still run at a time scale of 0, so the menu stays usable.
		Time.timeScale = 0;
		AudioListener.pause = true;
		enPause = true;
	}

	public virtual void ReprendreJeu ()
	{
		Time.timeScale = 1;
		AudioListener.pause = false;
		enPause = false;	
		ecranMenuPause = 0;
	}	
	
	public Texture2D[] menuPause;
	public float menuPauseX;
	public float tramePauseY;
	public Texture2D tramePause;
	
	public int ecranMenuPause;

	public bool boutonPause;
	
	public virtual void MenuPause ()
	{
		bool vrai = true;
		if (ecranMenuPause == 0&&enPause==vrai)
		{		
			if(GUI.Button(new Rect(0,170,520,50),"",skin.button) ){
				ReprendreJeu();
				boutonPause=false;
			}
			if(GUI.Button(new Rect(0,240,400,50),"",skin.button) ){
				// Reloads the current scene; Start then clears the static pause state.
				Application.LoadLevel(Application.loadedLevel);
			}
			if(GUI.Button(new Rect(0,320,375,50),"",skin.button) ){
			
			}
			if(GUI.Button(new Rect(0,430,260,50),"",skin.button) ){
				ecranMenuPause = 1;}
			if(GUI.Button(new Rect(0,540,575,50),"",skin.button) ){
			}
			if(GUI.Button(new Rect(0,620,250,50),"",skin.button) ){
			Application.Quit();
			}
		
		}
		if (ecranMenuPause == 1&&enPause==vrai)
		{
			if(GUI.Button(new Rect(534,391,94,36),"",skin.button) ){
			vibreur = true;
			}
			if(GUI.Button(new Rect(421,391,94,36),"",skin.button) ){
			vibreur = false;
			}
			if(GUI.Button(new Rect(550,680,100,75),"",skin.button) ){
				ecranMenuPause = 0;
			}
			if(GUI.Button(new Rect(325,680,200,75),"",skin.button) ){
				ecranMenuPause = 0;
			}
		}
	}

	public virtual void OnGUI(){
		if (!ArriveeDebriefing.dansDebriefing) {
			
			// ecranMenuPause indexes menuPause, so the array must hold textures for screens 0 and
			// 1.
			GUI.DrawTexture(new Rect(menuPauseX,0,1280,800),menuPause[ecranMenuPause]);
		
		
			if(GUI.Button(new Rect(0,360,75,75),"",skin.button) )
			{
				// Stores the state being entered: unpaused gives true, then pauses.
				boutonPause=!enPause;
				if (!enPause)
					{
						MettreEnPause();
					}else{
						ReprendreJeu();
						}
			}	
		MenuPause();
		}
	}
	
	public virtual void Update()
	{
		bool vrai = true;
		if (boutonPause==vrai)
		{
		if (tramePauseY<0)
		{
			// Steps are per frame and not time-scaled, so sliding still runs while paused: from
			// -800 it reaches 0 after 40 frames.
			tramePauseY+=20;
		}
		if (menuPauseX<0)
		{
			menuPauseX+=20;
		}
		}
		if (!boutonPause)
		{
			if (tramePauseY>-800)
			{
			tramePauseY-=20;
		}
		if (menuPauseX>-800)
		{
			menuPauseX-=20;
		}
		}
		}
}
