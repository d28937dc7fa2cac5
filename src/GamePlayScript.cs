/*
 * Runs a level's outcome and pause handling through static flags that other scripts set:
 * levelClear, gameOver and pause, plus targetNumber, which starts at animalsToKill. Update reacts
 * to each flag once through latch fields: it saves PlayerPrefs keys, unlocks the next level, swaps
 * the music, and turns pause-button touches or the P key into a frozen game. OnGUI draws the
 * paused, failed and completed screens each frame, and every button restores the time settings
 * before loading a scene. ActivateRun switches to the run music the first time any animal calls
 * it.
 */
using UnityEngine;

public class GamePlayScript : MonoBehaviour {
	
	
	/// <summary>
	/// Set from animalsToKill in Start and lowered by AnimalBehavior when a counted target dies.
	/// </summary>
	public static int targetNumber;
	public int animalsToKill;
	
	public static bool levelClear;
	public static bool gameOver;
	public static bool pause;
	
	public GUIStyle button;
	public GUIStyle textStyle;
	
	public GUITexture pauseButtonT;
	public Texture2D blackBG;
	
	public AudioClip runActiveFX;
	public AudioClip levelClearFX;
	public AudioClip gameOverFX;
	
	/// <summary>
	/// Saved so that leaving pause or an end screen can scale maximumDeltaTime back from it.
	/// </summary>
	float initialMaxDeltaTime;
	
	bool endMusic;
	bool runActivated;
	
	bool unlocked;
	
	/// <summary>
	/// These latches, together with unlocked, endMusic and iscalled, make each one-time reaction in
	/// Update run once per scene load, since Start clears them.
	/// </summary>
	bool levelClearAD;
	bool gameOverAD;
	
	bool iscalled;
	
	
	// Use this for initialization
	void Start ()
	{
		iscalled = false;
		initialMaxDeltaTime = Time.maximumDeltaTime;
		unlocked = false;
		
		targetNumber = animalsToKill;
		levelClear = false;
		gameOver = false;
		pause = false;
		
		endMusic = false;
		runActivated = false;
		
		gameOverAD = false;
		levelClearAD = false;
		
		// Fonts scale with screen width using integer math: at 1080 pixels, 1080*35/1000 gives 37
		// for buttons and 108 for text.
		button.fontSize = Screen.width * 35 / 1000; 
		textStyle.fontSize = Screen.width * 100 / 1000;
		
		textStyle.normal.textColor = Color.white;
		
		// Only the exact string "FALSE" mutes; any other value sets the volume to 1.
		if (PlayerPrefs.GetString("Sound") == "FALSE") 
		{
			AudioListener.volume = 0;
		} 
		else 
		{
			AudioListener.volume = 1;
		}
	}
	
	public void ActivateRun()
	{
		
		
		// Only the first call per scene swaps the loop to runActiveFX; later calls from other
		// animals do nothing.
		if (!runActivated)
		{
			runActivated = true;
			
			audio.Stop();
			audio.clip = runActiveFX;
			audio.Play ();
		}
		
	}
	
	void Update () 
	{
		
		
		
		if (levelClear && !levelClearAD)
		{
			levelClearAD = true;
			PlayerPrefs.SetInt("LevelClear", 1);
		}
		if (gameOver && !gameOverAD)
		{
			gameOverAD = true;
			PlayerPrefs.SetInt("GameOver", 1);
		}
		
		if (levelClear && !unlocked)
		{
			unlocked = true;
			UnlockLevel();
		}
		
		// End music plays once: the loop stops and the win or fail sound plays, with the win
		// taking priority if both flags are set.
		if (gameOver || levelClear)
		{
			if (!endMusic)
			{
				audio.Stop();
				endMusic = true;
				
				if (levelClear)
				{
					audio.PlayOneShot(levelClearFX);
				}
				else
				{
					audio.PlayOneShot(gameOverFX);
				}
			}
		}
		
		// Whenever play is not live, the pause button is hidden and ShowAds is written once;
		// otherwise the button is shown and accepts touches.
		if (levelClear || gameOver || pause || Gun.allowShoot == false)
		{
			if (pauseButtonT.gameObject.activeInHierarchy)
				pauseButtonT.gameObject.SetActive(false);
			
			if (!iscalled)
				PlayerPrefs.SetInt("ShowAds", 1);
			
			iscalled = true;
			
		}
		else
		{
			if (!pauseButtonT.gameObject.activeInHierarchy)
				pauseButtonT.gameObject.SetActive(true);

			
			
			foreach(Touch touch in Input.touches)
		    {
		        // A touch counts only on its first frame and only inside the button; pausing mutes
		        // sound and sets timeScale to 0.
		        if(touch.phase == TouchPhase.Began && pauseButtonT.HitTest(touch.position) == true)
		        {
		            pause = true;
					PlayerPrefs.SetInt("Pause", 1);
					PlayerPrefs.SetInt("ShowAds", 1);
					
					AudioListener.volume = 0;
					Time.timeScale = 0;
					
		        }
		    }
			
			// The P key pauses too, but without writing the Pause and ShowAds keys.
			if (Input.GetKeyUp(KeyCode.P))
			{
				pause = true;
				AudioListener.volume = 0;
				Time.timeScale = 0;
			}
		}
	}
	/// <summary>
	/// Unlocks the next level by scene name: clearing "Levels3" writes "TRUE" to "UnlockedLevel4".
	/// Keys that already hold a value are left unchanged, and "Levels5" marks the game completed
	/// instead.
	/// </summary>
	void UnlockLevel()
	{
		for (int i=1;i<5;i++)
			{
			if (Application.loadedLevelName == "Levels"+i)		//name coding
			{
				if (PlayerPrefs.GetString("UnlockedLevel" + (i+1)) == string.Empty)//indexing / naming
					PlayerPrefs.SetString("UnlockedLevel" + (i+1), "TRUE");
			}
			}
		
		if (Application.loadedLevelName == "Levels5")
		{
			if (PlayerPrefs.GetString("GameCompleted") == string.Empty)
				PlayerPrefs.SetString("GameCompleted", "TRUE");
		}
	}
	
	
	void OnGUI ()
	{
		
		
		if (pause)
		{
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackBG);
			
			GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.3f), "GAME PAUSED", textStyle);
				 
				
				
			//Resume
			if (GUI.Button(new Rect(Screen.width * 0.098f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "RESUME", button) )
			{
				
				Time.timeScale = 1;
				// fixedDeltaTime and maximumDeltaTime are scaled by the new timeScale of 1, giving
				// 0.02 and the value saved in Start.
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
				// A game muted in the menu ("FALSE") stays muted.
				if (PlayerPrefs.GetString("Sound") != "FALSE")
				AudioListener.volume = 1;
				
				pause = false;
			}
			
			//Restart
			if (Input.GetKeyDown(KeyCode.P) || GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "RESTART", button) )
			{
				// Pressing P while paused also reaches this restart. Like every RESTART button
				// here, it loads the build index one below the current scene.
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
				if (PlayerPrefs.GetString("Sound") != "FALSE")
				AudioListener.volume = 1;
				
				pause = false;
				Application.LoadLevel(Application.loadedLevel - 1);	
			}
			
			//Exit
			if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "MENU", button) )
			{
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
				if (PlayerPrefs.GetString("Sound") != "FALSE")
				AudioListener.volume = 1;
				
				pause = false;
				Application.LoadLevel("MainMenu");	
			}
		}
		
		// This checks bearreached.gameOver1 as well: a bear that reaches the player fails the hunt.
		if (gameOver || bearreached.gameOver1)
		{
			
				
			
			// Time stays stopped and the music silent for as long as the fail screen is drawn,
			// because OnGUI repeats every frame.
			Time.timeScale = 0;
			
			if (audio.isPlaying)
				audio.Stop();
		
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackBG);
			
			//Failed
			GUI.Label(new Rect(Screen.width * 0.205f, Screen.height * 0.15f, Screen.width * 0.6f, Screen.height * 0.3f), "FAILED", textStyle);
			
			//Restart
			if (GUI.Button(new Rect(Screen.width * 0.098f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "RESTART", button) )
			{
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
				
				gameOver = false;
				Application.LoadLevel(Application.loadedLevel - 1);
			}
			
			//Exit
			if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "MENU", button) )
			{
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
				Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
				
				gameOver = false;
				Application.LoadLevel("MainMenu");	
			}
			
			
		}
		
		if (levelClear)
		{
			// Like the fail screen, the clear screen holds timeScale at 0 and stops the music on
			// every frame it is drawn.
			Time.timeScale = 0;
			
			if (audio.isPlaying)
				audio.Stop();
			
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackBG);
			
			//Hunt Completed / Game Completed
			if (Application.loadedLevelName != "Levels5")
			{
				// Scenes other than "Levels5" get NEXT, RESTART and MENU; "Levels5" shows GAME
				// COMPLETED with only restart and menu.
				GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.25f, Screen.width * 0.6f, Screen.height * 0.3f), "HUNT COMPLETED", textStyle);
				 
				// NEXT also responds to the U key.
				if (GUI.Button(new Rect(Screen.width * 0.098f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "NEXT", button) || Input.GetKeyUp(KeyCode.U))
				{	
					// The next level's briefing is stored under MissionObjective, chosen by the
					// name of the scene just cleared, before the build index one above is loaded.
					if(Application.loadedLevelName == "Levels11")
					{
						         		 PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE WILD BEAR");
					}
					else if(Application.loadedLevelName == "Levels1")
					{
						         		 PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE BLACK WILD BEAR");
					}
					else if(Application.loadedLevelName == "Levels2")
					{
						         		 PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE WILD BEARS");
					}
					else if(Application.loadedLevelName == "Levels3")
					{
						         		 PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE WILD BEARS");
					}
					else if(Application.loadedLevelName == "Levels4")
					{
						         		 PlayerPrefs.SetString("MissionObjective", "HUNT DOWN THE WILD BEARS");
					}
					
					Time.timeScale = 1;
					Time.fixedDeltaTime = 0.02f * Time.timeScale;
					Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
					
						
					levelClear = false;
					Application.LoadLevel(Application.loadedLevel + 1);	
				}
				
				if (GUI.Button(new Rect(Screen.width * 0.35f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "RESTART", button) )
				{
					Time.timeScale = 1;
					Time.fixedDeltaTime = 0.02f * Time.timeScale;
					Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
					
					levelClear = false;
					Application.LoadLevel(Application.loadedLevel - 1);
				}
				
				if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "MENU", button) )
				{
					Time.timeScale = 1;
					Time.fixedDeltaTime = 0.02f * Time.timeScale;
					Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
					
					
					levelClear = false;
					Application.LoadLevel("MainMenu");
					PlayerPrefs.SetInt("ShowAds", 1);
				}
			}
			
			if (Application.loadedLevelName == "Levels5")
			{
				GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.25f, Screen.width * 0.6f, Screen.height * 0.3f), "GAME COMPLETED", textStyle);
				
				//Restart
				if (GUI.Button(new Rect(Screen.width * 0.098f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "RESTART", button) )
				{
					Time.timeScale = 1;
					Time.fixedDeltaTime = 0.02f * Time.timeScale;
					Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
					
					levelClear = false;
					Application.LoadLevel(Application.loadedLevel - 1);
				}
				
				//Exit
				if (GUI.Button(new Rect(Screen.width * 0.6f, Screen.height * 0.85f, Screen.width * 0.3f, Screen.height * 0.15f),  "MENU", button) )
				{
					Time.timeScale = 1;
					Time.fixedDeltaTime = 0.02f * Time.timeScale;
					Time.maximumDeltaTime = Time.timeScale * initialMaxDeltaTime;
					
					levelClear = false;
					Application.LoadLevel("MainMenu");
				}
			}
		}
			
	}
}
