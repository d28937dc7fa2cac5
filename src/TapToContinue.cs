/*
 * Shows a full-screen image with a pulsing "TAP TO CONTINUE" label, applies the saved sound
 * setting, and loads scene 1 on any key or tap.
 */
using UnityEngine;

public class TapToContinue : MonoBehaviour {
	public Texture2D tapBG;
	public GUIStyle style;
	public AudioClip click;
	private float val;
	private bool positive;
	void Start () {
		if(PlayerPrefs.GetString("Sound")=="FALSE"){
			AudioListener.volume=0.0f;
		}
		else{
			AudioListener.volume=1.0f;
		}
		val=1;
		positive=false;
		style.fontSize=(Screen.width*75)/1000;
	}
	void Update () {
		if(Input.anyKeyDown){
			audio.PlayOneShot(click);
			Application.LoadLevel(1);
		}
		if(positive){
			// The alpha eases toward 1.2 and -0.2 rather than toward 1 and 0, so it actually
			// crosses those bounds and flips direction.
			val=Mathf.Lerp(val,1.2f,0.02f);
			if(val>=1){
				positive=false;
			}
		}
		else{
			val=Mathf.Lerp(val,-0.2f,0.02f);
			if(val<=0){
				positive=true;
			}
		}
	}
	void OnGUI(){
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tapBG);
		GUI.color=new Color(1,1,1,val);
		GUI.Label(new Rect((Screen.width*0.325f),(Screen.height*0.7f),(Screen.width*0.6f),(Screen.height*0.3f)),"TAP TO CONTINUE",style);
	}
}
