/*
 * Runs one animal as a state machine stepped by Update: each state starts a random clip from its
 * pose array once, guarded by animationStarted, then changes state on clip progress or distance.
 * Calm animals idle and walk a looping waypoint route. A gunshot, a hit or DirectRunState sends
 * them into a run along runningPoints that ends in removal. GotHit chooses wounding or death from
 * health and counts targets into GamePlayScript.
 */
using UnityEngine;
using UnityEngine.UI;
public class AnimalBehavior : MonoBehaviour {
	
	NavMeshAgent agent;
	public AudioClip cryFX;
	public AudioClip dieFX;
	public AudioClip fallFX;
	
	/// <summary>
	/// Static, so one shot alarms every animal: Update sends each living, unalarmed one from
	/// whatever state it is in to look, then run.
	/// </summary>
	public static bool gunFire;
	public Transform[] walkPoints;
	public Transform[] runningPoints;
	public Transform[] shotTextPoints;
	public GameObject canvas;
	public GameObject shotText;
	
	public string[] idlePose;
	public string[] walkPose;
	public string[] lookPose;
	public string[] runPose;
	public string[] deathPose;
	public string[] shotPose;
	public string[] turnLeftPose;
	public string[] turnRightPose;
	public string[] runDeathPose;
	
	public CapsuleCollider myBody;
	public SphereCollider myHead;
	
	string currentAnimation;
	
	/// <summary>
	/// True once the current state has started its clip; clearing it makes the next frame restart
	/// the state with a fresh clip.
	/// </summary>
	bool animationStarted;
	bool run;
	
	//state values explaination:
	//0) idle
	//1) walk
	//2) awareness
	//3) run
	//4) shot
	//5) death
	//6) change orientation before walk
	//7) death during running
	public int state;
	
	/// <summary>
	/// walkIndex wraps to 0 after the last walk point, so the route loops; runIndex only advances,
	/// and passing the last point destroys the animal.
	/// </summary>
	int walkIndex;
	int runIndex;
	
	[HideInInspector]
	public int health;
	
	public int runningSpeed;
	
	Vector3 turningPoint;
	Vector3 stopPosition;
	
	public bool headShot = true;
	public bool bodyShot = true;
	public bool thisIsTarget;
	
	 /// <summary>
	 /// Static: Stop sets it and freezes every animal, and GotHit clears it and releases them all;
	 /// stopped records whether this instance has applied the freeze.
	 /// </summary>
	 public static bool stop;
	bool stopped;
	
	bool firstRot;
	
	bool fell;
	/// <summary>
	/// Set by DirectRunState and read only in Start, so the call must come before the object's
	/// first frame to have any effect.
	/// </summary>
	bool directRun;
	

	
	void Start ()
	{
		stopped = false;
		fell = false;
		stop = false;
		run = false;
		firstRot = false;
		
		turningPoint = Vector3.zero;
		stopPosition = Vector3.zero;
		
		gunFire = false;
		animationStarted = false;
		state = 0;
		walkIndex = 0;
		runIndex = 0;
		
		health = 100;
		
		
		foreach (AnimationState a in animation)
		{
			if (a.name == "DeerWalk")
				a.speed  = 2.5f;
			if (a.name == "DeerLook")
				a.speed = 3.0f;
			if (a.name == "DeerSprint")
				a.speed = 2.25f;
		}
		
		// A direct run skips idle and look: the animal starts in run, and the run music is
		// switched on.
		if (directRun)
		{
			GameObject.Find("GamePlayControl").GetComponent<GamePlayScript>().ActivateRun();
			animationStarted = false;
			state = 3;
			
			run = true;
				
			agent.speed = runningSpeed;	
		}
	}
	
	void Awake()
	{
		agent = gameObject.GetComponent<NavMeshAgent>();
	}
	
	void Update ()
	{
		if (stop)
		{
			// The freeze is applied once, saving the position and zeroing agent and clip speed;
			// after that the position is pinned every frame.
			if (!stopped)
			{
				stopped = true;
				stopPosition = transform.position; //save current position
				
				if (agent.enabled) agent.Stop();
				agent.speed = 0;
				animation[currentAnimation].speed = 0;
			}
			transform.position = stopPosition;	//the animal shouldn't move
		}
		else
		{
			// On release the agent resumes at walking speed 2 or runningSpeed and the clip plays
			// at normal speed; with a disabled agent, as after death, nothing is restored.
			if (stopped)
			{
				stopped = false;
				if (agent.enabled)
				{
					agent.Resume();
					
					if (!run)
						agent.speed = 2;	
					else
						agent.speed = runningSpeed;	
					
					animation[currentAnimation].speed = 1;
				}
			}
		
		}
	
		if (gunFire)
		{
			if (health > 0 && !run)
			{
				
				animationStarted = false;
				state = 2;
				
				run = true;
				
				agent.speed = runningSpeed;
				
			}
			
		}
		
		switch (state)
		{
					case 0:	//idle
							if (animationStarted && animation[currentAnimation].normalizedTime == 0)
								animationStarted = false;
							
							if (!animationStarted)
							{
								animationStarted = true;
								
								currentAnimation = idlePose[Random.Range(0, idlePose.Length)];
								// Starting at 2.5% rather than 0 keeps the fresh clip from meeting
								// the normalizedTime == 0 test above on its next frame.
								animation[currentAnimation].normalizedTime = 0.025f; 
								
								animation.CrossFade(currentAnimation, 0.2f, PlayMode.StopSameLayer);
							}
							
							if (animation[currentAnimation].normalizedTime >= 0.9f)
							{
								animationStarted = false;
								// The int overload excludes the upper bound, so this yields 0 or
								// 1: idle again or walk, with even odds.
								state = Random.Range(0, 2);
							}
						
					break;
					
					case 1:	//walk
							float angle = Vector3.Angle((walkPoints[walkIndex].position - transform.position), transform.forward);
							if (angle > 90 && angle < 270)
							{
								state = 6;	//need to change orientation before start to walk
								animationStarted = false;
							}
							else
							{
								if (!animationStarted)
								{
									agent.SetDestination(walkPoints[walkIndex].position);
									animationStarted = true;
									
									currentAnimation = walkPose[Random.Range(0, walkPose.Length)];
									animation.CrossFade(currentAnimation, 0.2f, PlayMode.StopSameLayer);
								}
								else
								{	
									// Within 5 units counts as arrived: the agent stops, the
									// animal idles, and the route moves on to the next point.
									if (Vector3.Distance(transform.position, agent.destination) <= 5)
									{
										animationStarted = false;
										agent.Stop();
										state = 0;
										
										walkIndex++;
										if (walkIndex >= walkPoints.Length)
											walkIndex = 0;
									}
								}
							}
					break;
					
					case 2:	//look
							// Look ends either when its clip reads 0 again or at 90% progress;
							// both paths start the run and the run music.
							if (animationStarted && animation[currentAnimation].normalizedTime == 0)
							{
								animationStarted = false;
								state = 3;
								GameObject.Find("GamePlayControl").GetComponent<GamePlayScript>().ActivateRun();
							}
							
							if (!animationStarted)
							{
								animationStarted = true;
								
								currentAnimation = lookPose[Random.Range(0, lookPose.Length)];
								animation[currentAnimation].normalizedTime = 0.025f; 
								animation.CrossFade(currentAnimation, 0.5f, PlayMode.StopSameLayer);
							}
							else
							{
								if (animation[currentAnimation].normalizedTime >= 0.9f)
								{
									animationStarted = false;
									state = 3;
									GameObject.Find("GamePlayControl").GetComponent<GamePlayScript>().ActivateRun();
								}
							}
					break;
					
					
					case 3:	//run
							
							if (!animationStarted)
							{
								animationStarted = true;
								
								currentAnimation = runPose[Random.Range(0, runPose.Length)];
								animation.CrossFade(currentAnimation, 0.2f, PlayMode.StopSameLayer);
								
								agent.SetDestination(runningPoints[runIndex].position);
							}
							else
							{
								// For any pose other than runPose[0], a fresh run clip and
								// destination are set each time the clip starts again from 0.
								if (currentAnimation != runPose[0] && animation[currentAnimation].normalizedTime == 0) //if it is not the big deer then we check is the animation stared from begining cause of the to-random testing selection
									animationStarted = false;
							}
							
							if (Vector3.Distance(transform.position, runningPoints[runIndex].position) <= 5)
							{
								// A point carrying FinalPoint means the animal escaped: the level
								// is lost unless it is already cleared, over or paused, or
								// Gun.allowShoot is false. The animal is removed either way.
								if (runningPoints[runIndex].GetComponent<FinalPoint>() != null)	//the last run point 
								{
									if (!GamePlayScript.levelClear && !GamePlayScript.gameOver && !GamePlayScript.pause)
										if (Gun.allowShoot)
											GamePlayScript.gameOver = true;
									
									Destroy(gameObject);
								}
								else
								{
									runIndex++;
									if (runIndex >= runningPoints.Length)
									{
										Destroy(gameObject);
									}
									else
									{
											agent.SetDestination(runningPoints[runIndex].position);	
									}
								}
							}
							
					break;
					
					case 4:	//a non mortal shot received
							if (animationStarted && animation[currentAnimation].normalizedTime == 0)
							{
								animationStarted = false;
								state = 3;
							}
							
							if (!animationStarted)
							{
								
								agent.Stop();
								animationStarted = true;
								
								currentAnimation = shotPose[Random.Range(0, shotPose.Length)];
								animation[currentAnimation].normalizedTime = 0.025f; 
								animation.CrossFade(currentAnimation, 0.2f,  PlayMode.StopSameLayer);
							}
							else
							{
								if (animation[currentAnimation].normalizedTime >= 0.9f)
								{
									animationStarted = false;
									
									state = 3;
								}
							}
					break;
					
					case 5:	//death
							if (!animationStarted)
							{
								animationStarted = true;
								
								currentAnimation = deathPose[Random.Range(0, deathPose.Length)];
								
								animation.CrossFade(currentAnimation, 0.2f, PlayMode.StopSameLayer);		
							}
							else
							{
								// The fall sound plays once, when the death clip passes 62%; fell
								// keeps it from repeating.
								if (animation[currentAnimation].normalizedTime >= 0.62f && !fell)
								{
									audio.PlayOneShot(fallFX);
									fell = true;
								}
							}
					
					break;
					
					case 6:
							float angle1 = Vector3.Angle((walkPoints[walkIndex].position - transform.position), transform.forward);
							// A waypoint on the left counts from 360 down, so up to 180 turns right,
							// above it turns left, and within 45 degrees either side counts as facing it.
							if (Vector3.Cross(transform.forward, walkPoints[walkIndex].position - transform.position).y < 0)
								angle1 = 360 - angle1;
							if ((angle1 <= 45 && angle1 >= 0) || (angle1 >= 315 && angle1 <= 360))
							{
								if (!run)
								{
									state = 1;	
									animationStarted = false;
								}
								else
								{
									state = 3;	
									animationStarted = false;
								}

							}
							else
							{
								
								// The turn clip is picked once per turn: 45 to 180 degrees takes a
								// right-turn pose, anything else a left one, matching the rotation
								// sign below.
								if (!animationStarted)
								{
									animationStarted = true;
									if (angle1 > 45 && angle1 <= 180)
									{
										currentAnimation = turnRightPose[Random.Range(0, turnRightPose.Length)];
										animation.CrossFade(currentAnimation, 0.2f, PlayMode.StopSameLayer);
									}
									else
									{
										currentAnimation = turnLeftPose[Random.Range(0, turnLeftPose.Length)];
										animation.CrossFade(currentAnimation, 0.2f, PlayMode.StopSameLayer);
									}
								}
								
								if (animationStarted)
								{
									if (angle1 > 45 && angle1 <= 180)
									{
										// Turns at 20 degrees per second, whatever the frame rate.
										transform.Rotate(new Vector3(0, 20 * Time.deltaTime, 0));
									}
									else
									{
										transform.Rotate(new Vector3(0, -20 * Time.deltaTime, 0));
									}
								}
							}

					break;
					
					case 7:	//run death
							// GotHit has already set the clip for this state, so it only waits for
							// 62% to play the fall sound.
							if (animation[currentAnimation].normalizedTime >= 0.62f && !fell)
							{
									audio.PlayOneShot(fallFX);
									fell = true;
							}
					break;
	
		}
	
	}
	
	/// <summary>
	/// Reads health but never lowers it, so the caller must update health before calling. shot
	/// becomes floating text, and shotPoint is matched against "Head" and "Body".
	/// </summary>
	public void GotHit(string shot, string shotPoint)
	{
		// Any hit releases the shared freeze, so every animal moves again.
		stop = false;
		
		if (health > 0)
		{
			Invoke("Cry", 1.0f);
			
			GameObject.Find("GamePlayControl").GetComponent<GamePlayScript>().ActivateRun();
			
			if (!run)
			{
				animationStarted = false;
				state = 4;				//animal state 4: non mortal shot received
				run = true;
				
				agent.speed = runningSpeed;
				
			}
		}
		else
		{
			//death
			audio.PlayOneShot(dieFX);
			
			// A calm animal dies in place with its agent off at once; a running one coasts for a
			// second until StopAgent halts it, while its death clip plays.
			if (!run)
			{
				state = 5;	//animal state 5: death state
				animationStarted = false;
				run = true;
				
				agent.enabled = false;
			}
			else
			{
				Invoke("StopAgent", 1);
				state = 7;	//death during running state
				animationStarted = false;
				
				// The fixed index 1 means deathPose needs at least two entries.
				currentAnimation = deathPose[1];
				animation.CrossFade(currentAnimation, 0.5f, PlayMode.StopSameLayer);

				run = true;
			}
			
			//testing if it is the target, are headshot and bodyshot possible?
			if (thisIsTarget)
			{
				// With both shots allowed, any kill counts; with only one allowed, the kill counts
				// only if shotPoint matches it; with neither allowed, it never counts. Example:
				// headShot false and bodyShot true, so a "Head" kill leaves targetNumber
				// unchanged.
				if (headShot && bodyShot)
					GamePlayScript.targetNumber--;
				else
				{
					if (!headShot && bodyShot)
					{
						if (shotPoint == "Body")
							GamePlayScript.targetNumber--;
					}
					else
					{
						if (headShot && !bodyShot)
						{
							if (shotPoint == "Head")
								GamePlayScript.targetNumber--;
						}
					}
				}
			}
			
			//to avoid hit of slain animals
			myHead.enabled = false;
			myBody.enabled = false;
			
			// The int overload gives a delay of 7 to 10 whole seconds.
			Destroy(gameObject, Random.Range(7,11));
		}
		
		
		// Runs for every hit, fatal or not: the text appears at a random point under canvas and is
		// removed after 1.5 seconds.
		Transform tPoint = shotTextPoints[Random.Range(0, shotTextPoints.Length)];
		
		GameObject f = (GameObject) Instantiate(shotText, tPoint.position, tPoint.rotation); 
		f.GetComponent<Text>().text = shot;
		f.transform.parent = canvas.transform;
		
		Destroy(f, 1.5f);
		
		
	}
	
	void Cry()
	{
		audio.PlayOneShot(cryFX);
	}
	
	
	public void DirectRunState()
	{
		directRun = true;
	}
	
	
	public void Stop()
	{
		stopPosition = transform.position; //save current position
		
		agent.Stop();
		agent.speed = 0;
		
		 stop = true;
		
		animation[currentAnimation].speed = 0;
	}
	
	void StopAgent()
	{
		agent.Stop();
		agent.enabled = false;
	}
}
