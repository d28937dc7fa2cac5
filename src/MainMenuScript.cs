/*
 * Runs the main menu as three screens chosen by the play and gunSelect flags: the title screen
 * with play, store link and sound toggle; a level grid where locked levels appear as labels; and a
 * gun picker that shows one gun object at a time. Start grants gun unlocks from the level-unlock
 * keys in PlayerPrefs and applies the saved sound setting. Picking a level stores a mission text
 * and a scene offset, and the picker's SELECT button later uses that offset to load a scene.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	/// <summary>
	/// Gun objects shown in the picker; entry i pairs with the PlayerPrefs key "UnlockedGun"+i, and
	/// Start reads guns[0], so at least one entry is needed.
	/// </summary>
	public GameObject[] guns;
	public Texture2D screenBG;
	public GUIStyle playButton;
	public GUIStyle levelButton;
	public GUIStyle levelLocked;
	public GUIStyle arrowButton;
	public GUIStyle soundStyle;
	public GUIStyle bigLock;
	public AudioClip clickFX;
	public AudioClip backFX;
	public GUIStyle textStyle;
	public GUIStyle arrowButton2;
	/// <summary>
	/// With both flags false the title screen shows; play selects the level grid and gunSelect the
	/// gun picker, and no branch sets both at once.
	/// </summary>
	private bool play;
	private bool gunSelect;
	private bool sound;
	private int gunIndex;
	/// <summary>
	/// Offset added to the current scene index when a gun is selected; the level buttons set 1, 3,
	/// 5, 7 or 9, that is 2n-1 for level n.
	/// </summary>
	private int loadLevel;
	void Start () {
		PlayerPrefs.SetInt("ShowAds",1);
		play=false;
		gunSelect=false;
		gunIndex=0;
		loadLevel=1;
		// Font sizes scale with screen width in integer math, so at 1280 pixels wide the play
		// button gets 1280*30/1000 = 38 after truncation.
		playButton.fontSize=(Screen.width*30)/1000;
		soundStyle.fontSize=(Screen.width*45)/1000;
		levelButton.fontSize=(Screen.width*50)/1000;
		levelLocked.fontSize=(Screen.width*50)/1000;
		textStyle.fontSize=(Screen.width*75)/1000;
		bigLock.fontSize=(Screen.width*200)/1000;
		// Unlocking levels 4 and 8 grants guns 1 and 2; the empty-string check leaves any value
		// already stored for the gun key untouched.
		if(PlayerPrefs.GetString("UnlockedLevel4")=="TRUE"&&PlayerPrefs.GetString("UnlockedGun1")==""){
			PlayerPrefs.SetString("UnlockedGun1","TRUE");
		}
		if(PlayerPrefs.GetString("UnlockedLevel8")=="TRUE"&&PlayerPrefs.GetString("UnlockedGun2")==""){
			PlayerPrefs.SetString("UnlockedGun2","TRUE");
		}
		// Gun 0 is marked unlocked when no value is stored yet, so on a fresh install the picker's
		// first gun can be selected.
		if(PlayerPrefs.GetString("UnlockedGun0")==""){
			PlayerPrefs.SetString("UnlockedGun0","TRUE");
		}
		// Only the first gun is left visible, matching the starting gunIndex of 0.
		for(int i=0;i<guns.Length;i++){
			guns[i].SetActive(false);
		}
		guns[0].SetActive(true);
		// Any stored value other than FALSE, including none at all, turns sound on.
		if(PlayerPrefs.GetString("Sound")=="FALSE"){
			sound=false;
			AudioListener.volume=0.0f;
		}
		else{
			sound=true;
			AudioListener.volume=1.0f;
		}
	}
	void Update () {
	}
	/// <summary>
	/// Hides the current gun, steps the index and wraps it with a single reset: with three guns,
	/// 2+1 becomes 0 and 0-1 becomes 2. Callers pass only 1 or -1, which this wrap handles.
	/// </summary>
	void changeGun(int change)
	{
		guns[gunIndex].SetActive(false);
		gunIndex+=change;
		if(gunIndex>=guns.Length){
			gunIndex=0;
		}
		if(gunIndex<0){
			gunIndex=guns.Length-1;
		}
		guns[gunIndex].SetActive(true);
	}
	void OnGUI(){
		// The full-screen background is skipped on the gun picker, so the gun objects behind the
		// GUI can be seen.
		if(!gunSelect){
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),screenBG);
		}
		if(!play&&!gunSelect){
			// Escape quits only while the title screen is showing.
			if(Input.GetKeyDown(KeyCode.Escape)){
				Application.Quit();
			}
			if(GUI.Button(new Rect((Screen.width*0.4f),(Screen.height*0.8f),(Screen.width*0.3f),(Screen.height*0.2f)),"PLAY",playButton)){
				play=true;
				audio.PlayOneShot(clickFX);
			}
			if(GUI.Button(new Rect((Screen.width*0.7f),(Screen.height*0.8f),(Screen.width*0.3f),(Screen.height*0.2f)),"MORE APPS",playButton)){
				audio.PlayOneShot(clickFX);
				Application.OpenURL("https://play.google.com/store/apps/developer?id=Zenbetro+App+Studios");
			}
			// The toggle writes the string key Sound, which this menu and the tap screen read, and
			// the int key sound, which the pause script reads.
			if(sound){
				if(GUI.Button(new Rect((Screen.width*0.025f),(Screen.height*0.01f),(Screen.width*0.05f),(Screen.width*0.055f)),"2",soundStyle)){
					audio.PlayOneShot(clickFX);
					AudioListener.volume=0.0f;
					sound=false;
					PlayerPrefs.SetString("Sound","FALSE");
					PlayerPrefs.SetInt("sound",0);
				}
			}
			else{
				if(GUI.Button(new Rect((Screen.width*0.025f),(Screen.height*0.01f),(Screen.width*0.05f),(Screen.width*0.055f)),"0",soundStyle)){
					sound=true;
					PlayerPrefs.SetString("Sound","TRUE");
					PlayerPrefs.SetInt("sound",1);
					audio.PlayOneShot(clickFX);
					AudioListener.volume=1.0f;
				}
			}
		}
		else
		{
			if(play){
				// Each level button stores the mission text, resets the picker to gun 0 with only
				// that gun visible, and records the scene offset. Level 1 is always offered; later
				// levels need UnlockedLevelN set to TRUE.
				if(GUI.Button(new Rect((Screen.width*0.625f),(Screen.height*0.3f),(Screen.width*0.1f),(Screen.width*0.1f)),"1",levelButton)){
					PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE BIG WILD BEAR");
					gunIndex=0;
					audio.PlayOneShot(clickFX);
					gunSelect=true;
					play=false;
					for(int i=0;i<guns.Length;i++){
						guns[i].SetActive(false);
					}
					guns[0].SetActive(true);
					loadLevel=1;
				}
				// When a level is locked, a levelLocked label takes the button's rectangle, so
				// locked levels cannot be clicked.
				if(PlayerPrefs.GetString("UnlockedLevel2")=="TRUE"){
					if(GUI.Button(new Rect((Screen.width*0.75f),(Screen.height*0.3f),(Screen.width*0.1f),(Screen.width*0.1f)),"2",levelButton)){
						PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE BLACK WILD BEAR");
						gunIndex=0;
						audio.PlayOneShot(clickFX);
						gunSelect=true;
						play=false;
						for(int i=0;i<guns.Length;i++){
							guns[i].SetActive(false);
						}
						guns[0].SetActive(true);
						loadLevel=3;
					}
				}
				else
				{
					GUI.Label(new Rect((Screen.width*0.75f),(Screen.height*0.3f),(Screen.width*0.1f),(Screen.width*0.1f)),"n",levelLocked);
				}
				if(PlayerPrefs.GetString("UnlockedLevel3")=="TRUE"){
					if(GUI.Button(new Rect((Screen.width*0.875f),(Screen.height*0.3f),(Screen.width*0.1f),(Screen.width*0.1f)),"3",levelButton)){
						PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE WILD BEARS");
						gunIndex=0;
						audio.PlayOneShot(clickFX);
						gunSelect=true;
						play=false;
						for(int i=0;i<guns.Length;i++){
							guns[i].SetActive(false);
						}
						guns[0].SetActive(true);
						loadLevel=5;
					}
				}
				else
				{
					GUI.Label(new Rect((Screen.width*0.875f),(Screen.height*0.3f),(Screen.width*0.1f),(Screen.width*0.1f)),"n",levelLocked);
				}
				if(PlayerPrefs.GetString("UnlockedLevel4")=="TRUE")
				{
					if(GUI.Button(new Rect((Screen.width*0.695f),(Screen.height*0.45f),(Screen.width*0.1f),(Screen.width*0.1f)),"4",levelButton)){
						PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE WILD BEARS");
						gunIndex=0;
						audio.PlayOneShot(clickFX);
						gunSelect=true;
						play=false;
						for(int i=0;i<guns.Length;i++){
							guns[i].SetActive(false);
						}
						guns[0].SetActive(true);
						loadLevel=7;
					}
				}
				else
				{
					GUI.Label(new Rect((Screen.width*0.695f),(Screen.height*0.45f),(Screen.width*0.1f),(Screen.width*0.1f)),"n",levelLocked);
				}
				if(PlayerPrefs.GetString("UnlockedLevel5")=="TRUE")
				{
					if(GUI.Button(new Rect((Screen.width*0.8f),(Screen.height*0.45f),(Screen.width*0.1f),(Screen.width*0.1f)),"5",levelButton)){
						PlayerPrefs.SetString("MissionObjective","HUNT DOWN THE WILD BEARS");
						gunIndex=0;
						audio.PlayOneShot(clickFX);
						gunSelect=true;
						play=false;
						for(int i=0;i<guns.Length;i++){
							guns[i].SetActive(false);
						}
						guns[0].SetActive(true);
						loadLevel=9;
					}
				}
				else
				{
					GUI.Label(new Rect((Screen.width*0.8f),(Screen.height*0.45f),(Screen.width*0.1f),(Screen.width*0.1f)),"n",levelLocked);
				}
				// Leaving the level grid writes ShowAds as 1 again, the same value Start writes.
				if(GUI.Button(new Rect((Screen.width*0.6f),(Screen.height*0.8f),(Screen.width*0.4f),(Screen.height*0.2f)),"BACK",playButton)){
					play=false;
					audio.PlayOneShot(backFX);
					PlayerPrefs.SetInt("ShowAds",1);
				}
			}
			else
			{
				if(gunSelect){
					GUI.Label(new Rect((Screen.width*0.44f),(Screen.height*0.05f),(Screen.width*0.1f),(Screen.width*0.1f)),"SELECT GUN",textStyle);
					// Because of the else-if, at most one arrow registers per GUI pass.
					if(GUI.Button(new Rect((Screen.width*0.9f),(Screen.height*(2/5f)),(Screen.width*0.1f),(Screen.width*0.1f)),"",arrowButton)){
						changeGun(1);
						audio.PlayOneShot(clickFX);
					}
					else if(GUI.Button(new Rect((Screen.width*0f),(Screen.height*(2/5f)),(Screen.width*0.1f),(Screen.width*0.1f)),"",arrowButton2)){
						changeGun(-1);
						audio.PlayOneShot(clickFX);
					}
					// Going back keeps loadLevel and the mission text until another level is
					// picked.
					if(GUI.Button(new Rect((0-(Screen.width*0.05f)),(Screen.height*0.8f),(Screen.width*0.4f),(Screen.height*0.2f)),"BACK",playButton)){
						audio.PlayOneShot(backFX);
						gunSelect=false;
						play=true;
					}
					// SELECT appears only when the shown gun's unlock key is TRUE; otherwise a
					// large lock label is drawn instead.
					if(PlayerPrefs.GetString("UnlockedGun"+gunIndex)=="TRUE"){
						if(GUI.Button(new Rect((Screen.width*0.65f),(Screen.height*0.8f),(Screen.width*0.4f),(Screen.height*0.2f)),"SELECT",playButton)){
							audio.PlayOneShot(clickFX);
							// The chosen index is saved as Gun, and the scene at the current index
							// plus loadLevel loads. For example, if this menu is scene 1 and level
							// 3 was chosen, scene 6 loads.
							PlayerPrefs.SetInt("Gun",gunIndex);
							Application.LoadLevel(Application.loadedLevel+loadLevel);
						}
					}
					else
					{
						GUI.Label(new Rect((Screen.width*0.3f),(Screen.height*0.2f),(Screen.width*0.1f),(Screen.width*0.1f)),"n",bigLock);
					}
				}
			}
		}
	}
}
