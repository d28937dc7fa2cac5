using UnityEngine;

/// <summary>
/// The Player's radar, drawn in the bottom-left corner while enabled; Pause turns it off and on.
/// </summary>
public class RadarSystem : MonoBehaviour {
	public Texture2D radarT;
	
	void OnGUI ()
	{
		GUI.DrawTexture(new Rect(0, Screen.height * 0.7f, Screen.height * 0.3f, Screen.height * 0.3f), radarT);
	}
}
