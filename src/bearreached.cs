/*
 * Each frame, measures distance to Player: under 26 units plays the bite animation; under 19,
 * spawns blood, hides Player, and 0.08 seconds later sets isBearreached and gameOver1.
 */
using UnityEngine;

public class bearreached : MonoBehaviour {
	float distance;

	public GameObject Player;
	public static bool isgameover;
	public static bool gameOver1;
	public GameObject blood;
	public AnimationState anim;

	public bool isBearreached;

	void Start () {
		isgameover = false;
		gameOver1 = false;
		Player.SetActive (true);
	}

	void Update () {


		distance = Vector3.Distance (gameObject.transform.position,Player.transform.position);
		print (distance);

		if(distance<26)
		{
			animation.Play("4LegsBiteAttack");

		}

		// The static isgameover flag, cleared in Start, keeps this branch from repeating once set.
		if(distance<19 && !isgameover)
		{
			isgameover = true;
			Instantiate(blood,Player.transform.position,Player.transform.rotation);
			Player.SetActive (false);
			Invoke("GameOver",0.08f);
		}
		if(isBearreached)
	    {
		    gameOver1 = true;
		}
	}

	void GameOver()
	{
		isBearreached=gameOver1 = true;
	}
}
