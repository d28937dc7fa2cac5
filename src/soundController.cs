/*
 * Plays the attached audio on Awake only when the sound preference, which defaults to 1, equals 1.
 */
using UnityEngine;

public class soundController : MonoBehaviour {

	void Awake()
	{
		
		if(PlayerPrefs.GetInt("sound",1) ==1)
			audio.Play ();
		else
			audio.Stop ();

	}


	void Update () {
	
	}

}
