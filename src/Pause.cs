/*
 * Handles the pause, game-over and mission-complete states of a level through three static flags
 * that other scripts can read. Escape switches between pause and unpause. Pause freezes scaled
 * time, disables the player's RadarSystem, pauses audio and swaps the top bar for the pause menu;
 * unpause reverses each step. Both do nothing once a game-over or mission-complete dialog is up,
 * and Menu and Restart call unpause before loading a scene.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
	public static bool paused;
	public static bool Gameover;
	public static bool MissionComplete;
	public GameObject TopBar;
	public GameObject PauseMenu;
	public GameObject GameOverDialog;
	public GameObject MissionCompdialog;
	public AudioClip click;

	private void Awake()
	{
	}

	private void Start()
	{
		// Static fields keep their values across scene loads, so Start clears them for each new
		// level.
		paused = false;
		Gameover = false;
		MissionComplete = false;
	}

	private void Update()
	{
		if (Input.GetKeyDown("escape"))
		{
			if (paused)
			{
				unpause();
			}
			else if (!paused)
			{
				pause();
			}
		}
	}

	public void pause()
	{
		// Reads the int key "sound" with default 1, which the menu's sound button saves beside the
		// string key "Sound".
		if (PlayerPrefs.GetInt("sound", 1) == 1)
		{
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		if (!Gameover && !MissionComplete)
		{
			// Update still runs at timeScale 0, which is why Escape can still unpause.
			Time.timeScale = 0f;
			paused = true;
			GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = false;
			AudioListener.pause = true;
			PauseMenu.SetActive(true);
			TopBar.SetActive(false);
		}
	}

	public void unpause()
	{
		if (!Gameover && !MissionComplete)
		{
			Time.timeScale = 1f;
			GameObject.FindGameObjectWithTag("Player").GetComponent<RadarSystem>().enabled = true;
			AudioListener.pause = false;
			paused = false;
			PauseMenu.SetActive(false);
			TopBar.SetActive(true);
		}
	}

	public void Resume()
	{
		if (PlayerPrefs.GetInt("sound", 1) == 1)
		{
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		unpause();
	}

	public void Menu()
	{
		if (PlayerPrefs.GetInt("sound", 1) == 1)
		{
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		// Time.timeScale persists across scene loads, so it is restored to 1 before leaving.
		unpause();
		Application.LoadLevel("mainmenu");
	}

	public void Restart()
	{
		if (PlayerPrefs.GetInt("sound", 1) == 1)
		{
			AudioSource.PlayClipAtPoint(click, Vector3.zero);
		}
		unpause();
		Application.LoadLevel(Application.loadedLevel);
	}

	public void next()
	{
		// Advances through the named battle scenes in order; from any other scene, including the
		// fourth, this call does nothing.
		if (Application.loadedLevelName == "gunshipbattlescene1")
		{
			Application.LoadLevel("gunshipbattlescene2");
		}
		else if (Application.loadedLevelName == "gunshipbattlescene2")
		{
			Application.LoadLevel("gunshipbattlescene3");
		}
		else if (Application.loadedLevelName == "gunshipbattlescene3")
		{
			Application.LoadLevel("gunshipbattlescene4");
		}
	}

	public void GameOver()
	{
		if (!Gameover)
		{
			TopBar.SetActive(false);
			GameOverDialog.SetActive(true);
			Gameover = true;
			// paused is set so Escape calls unpause, which is ignored while Gameover is true.
			paused = true;
		}
	}

	/// <summary>
	/// Unlike GameOver there is no guard, so each call reapplies the same steps.
	/// </summary>
	public void Missioncomplete()
	{
		TopBar.SetActive(false);
		MissionCompdialog.SetActive(true);
		MissionComplete = true;
		paused = true;
	}
}
