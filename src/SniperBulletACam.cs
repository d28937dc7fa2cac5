/*
 * Plays a slow-motion bullet shot. Start disables the FPS and gun cameras and divides the time
 * scale by 50, then Update eases time back up while the bullet spins and adds up the distance it
 * travels. Near the hit point it detaches myCam, swings it toward the target and slows time toward
 * 0.5. Once the travelled distance reaches the raycast distance, it spawns blood, reports a head
 * or body hit to AnimalBehavior and schedules setBack, which restores normal time and sets the
 * level-clear or game-over flag.
 */
using UnityEngine;

public class SniperBulletACam : MonoBehaviour {
	public GameObject myCam;
	public GameObject bloodEffect;
	public AudioClip hitFX;
	private Camera FPSMain;
	private Camera gunView;
	private Vector3 rotationAngle;
	private Vector3 camLerpPos;
	private Vector3 previousPos;
	private Vector3 currentPos;
	private float initialMaxDeltaTime;
	private float distanceCovered;
	private RaycastHit target;
	private bool stopCam;
	private bool targetHit;
	private bool stopTimeLerp;
	void Start () {
		previousPos=transform.position;
		currentPos=transform.position;
		// Awake runs before Start, so both cameras have already been found when they are disabled
		// here.
		FPSMain.enabled=false;
		gunView.enabled=false;
		stopTimeLerp=false;
		camLerpPos=Vector3.zero;
		stopCam=false;
		targetHit=false;
		rotationAngle=new Vector3(0,0,360);
		Time.timeScale/=50f;
		// fixedDeltaTime tracks timeScale, so physics keeps 50 steps per real second: from 1,
		// timeScale becomes 0.02 and fixedDeltaTime 0.0004.
		Time.fixedDeltaTime=0.02f*Time.timeScale;
		// The starting maximumDeltaTime is kept so later steps can scale it by timeScale.
		initialMaxDeltaTime=Time.maximumDeltaTime;
		Time.maximumDeltaTime/=70f;
	}
	void Awake () {
		FPSMain=GameObject.Find("FPSCamera").camera;
		gunView=GameObject.Find("GunView").camera;
	}
	void Update () {
		currentPos=transform.position;
		distanceCovered+=Vector3.Distance(currentPos,previousPos);
		if(!stopCam&&!stopTimeLerp){
			// Until the bullet nears the target, time eases back up toward a scale of 3.5.
			Time.timeScale=Mathf.Lerp(Time.timeScale,3.5f,Time.deltaTime*0.8f);
			Time.fixedDeltaTime=0.02f*Time.timeScale;
			Time.maximumDeltaTime=Time.timeScale*initialMaxDeltaTime;
		}
		transform.Rotate(rotationAngle*Time.deltaTime*0.75f);
		// Within 7.5 units of the hit point, myCam is detached so it stops following the bullet,
		// then slides toward a point 4 up and 5 along world Z while turning to face the target.
		if(Vector3.Distance(transform.position,target.point)<=7.5f&&!stopCam){
			stopCam=true;
			myCam.transform.parent=null;
			camLerpPos=myCam.transform.position+new Vector3(0,4,5);
		}
		if(stopCam){
			if(!stopTimeLerp){
				Time.timeScale=Mathf.Lerp(Time.timeScale,0.5f,Time.deltaTime*5f);
				Time.fixedDeltaTime=0.02f*Time.timeScale;
				Time.maximumDeltaTime=Time.timeScale*initialMaxDeltaTime;
			}
			myCam.transform.rotation=Quaternion.Slerp(myCam.transform.rotation,Quaternion.LookRotation(target.transform.position-myCam.transform.position),Time.deltaTime);
			myCam.transform.position=Vector3.Slerp(myCam.transform.position,camLerpPos,Time.deltaTime);
		}
		// The hit registers when the travelled distance reaches the raycast's distance, and
		// targetHit keeps it to a single run. Invoke's 3.5 second delay counts scaled time.
		if(distanceCovered>=target.distance&&!targetHit){
			audio.PlayOneShot(hitFX);
			Invoke("setBack",3.5f);
			targetHit=true;
			GameObject exp=(GameObject)Instantiate(bloodEffect,transform.root.position,transform.root.rotation);
			exp.transform.parent=target.transform;
			string shot;
			if(target.collider.tag=="Head"){
				shot="Head Shot";
			}
			else{
				shot="Body Shot";
			}
			if(shot=="Head Shot"){
				target.transform.root.GetComponent<AnimalBehavior>().GotHit(shot,"Head");
			}
			else{
				target.transform.root.GetComponent<AnimalBehavior>().GotHit(shot,"Body");
			}
			Destroy(exp,2.0f);
		}
		previousPos=transform.position;
	}
	void setBack(){
		stopTimeLerp=true;
		Time.timeScale=1;
		Time.fixedDeltaTime=0.02f*Time.timeScale;
		Time.maximumDeltaTime=Time.timeScale*initialMaxDeltaTime;
		// The level clears only when the struck collider's tag matches the shot type
		// AnimalBehavior reports; any other result ends the game.
		if(target.transform.root.GetComponent<AnimalBehavior>().headShot&&target.collider.tag=="Head"){
			GamePlayScript.levelClear=true;
		}
		else if(target.transform.root.GetComponent<AnimalBehavior>().bodyShot&&target.collider.tag=="Body"){
			GamePlayScript.levelClear=true;
		}
		else{
			GamePlayScript.gameOver=true;
		}
	}
	/// <summary>
	/// Update reads this hit from its first frame, so it must be set before then.
	/// </summary>
	public void SetTarget(RaycastHit hit){
		target=hit;
	}
}
