using UnityEngine;

/// <summary>
/// The hunter's rifle on the FPSCamera object: shows the gun chosen in the menu, turns with the
/// calibrated tilt and fires along its forward.
/// </summary>
public class Gun : MonoBehaviour {
	
	/// <summary>
	/// True from the start of each hunt until a shot reaches an animal.
	/// </summary>
	public static bool allowShoot;
	public GameObject[] guns;
	public GameObject bullet;
	public GUIStyle fireButton;
	public float turnSpeed = 30;
	
	void Start ()
	{
		allowShoot = true;
		fireButton.fontSize = (Screen.width * 50) / 1000;
		
		// Only the model saved by the menu's SELECT is shown.
		for (int i = 0; i < guns.Length; i++)
			guns[i].SetActive(i == PlayerPrefs.GetInt("Gun"));
	}
	
	void Update ()
	{
		// Tilting right turns right and tilting up raises the aim, faster the further it leans.
		Vector3 tilt = AccelerometerCalibrator.CalliberatedInput;
		Vector3 aim = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(aim.x - tilt.y * turnSpeed * Time.deltaTime, aim.y + tilt.x * turnSpeed * Time.deltaTime, 0);
	}
	
	void OnGUI ()
	{
		if (!allowShoot || GamePlayScript.pause || GamePlayScript.levelClear || GamePlayScript.gameOver || bearreached.gameOver1)
			return;
		
		if (GUI.Button(new Rect(Screen.width * 0.8f, Screen.height * 0.55f, Screen.width * 0.15f, Screen.height * 0.25f), "FIRE", fireButton))
			Fire();
	}
	
	void Fire ()
	{
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.forward, out hit) && (hit.collider.tag == "Head" || hit.collider.tag == "Body"))
		{
			allowShoot = false;
			
			// GotHit counts a kill only when health is already 0 or less.
			AnimalBehavior animal = hit.transform.root.GetComponent<AnimalBehavior>();
			animal.health = 0;
			animal.Stop();
			
			GameObject b = (GameObject) Instantiate(bullet, transform.position, Quaternion.LookRotation(hit.point - transform.position));
			b.GetComponent<SniperBulletACam>().SetTarget(hit);
		}
		else
		{
			// A miss alarms every animal in the scene.
			AnimalBehavior.gunFire = true;
		}
	}
}
