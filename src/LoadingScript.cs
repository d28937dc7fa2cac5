using UnityEngine;

/// <summary>
/// The scene before each hunt: shows the saved mission objective, then loads the next scene in the
/// build order.
/// </summary>
public class LoadingScript : MonoBehaviour {
	public Texture2D loadingBG;
	public GUIStyle textStyle;
	
	void Start ()
	{
		textStyle.fontSize = (Screen.width * 60) / 1000;
		Invoke("LoadHunt", 2.0f);
	}
	
	void LoadHunt ()
	{
		// Each hunt comes right after its loading scene.
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	void OnGUI ()
	{
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), loadingBG);
		GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.3f, Screen.width * 0.3f, Screen.height * 0.2f), "LOADING", textStyle);
		GUI.Label(new Rect(Screen.width * 0.2f, Screen.height * 0.6f, Screen.width * 0.6f, Screen.height * 0.2f), PlayerPrefs.GetString("MissionObjective"), textStyle);
	}
}
