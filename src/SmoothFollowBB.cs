/*
 * Moves a chase camera behind the object tagged Player. LateUpdate places the camera from eased
 * distance, height and tilt values, and Update cycles through three preset views and eases toward
 * the chosen one. A view change comes from tapping an on-screen button region or pressing C, and
 * the button texture swaps to a larger rectangle while it is being touched.
 */
using UnityEngine;

public class SmoothFollowBB : MonoBehaviour
{
	public float distance = 15f;

	public float height = 1f;

	private Transform target;

	public Texture2D camButtonT;

	private Rect camRect;

	private Rect camRectP;

	private Rect camRectN;

	private float dist;

	private float ht;

	private float angle;

	private float lerpDist;

	private float lerpHeight;

	private float lerpAngle;

	private int camPos;

	private void Awake()
	{
		target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	private void Start()
	{
		camRectN = new Rect(Screen.width * 0.8f, Screen.height * 0.1f, Screen.width * 0.1f, Screen.width * 0.1f);
		// Larger rectangle drawn while a touch is over the button.
		camRectP = new Rect(Screen.width * 0.7875f, Screen.height * 0.0875f, Screen.width * 0.125f, Screen.width * 0.125f);
		camRect = camRectN;
		dist = distance;
		ht = height;
		camPos = 0;
		angle = 6f;
		lerpDist = dist;
		lerpHeight = ht;
		lerpAngle = angle;
	}

	private void LateUpdate()
	{
		if (!target)
		{
			Destroy(gameObject);
			return;
		}
		// Places the camera lerpDist behind and lerpHeight above the target, aims at it, then
		// subtracts lerpAngle from the pitch and copies the target's yaw.
		transform.position = target.position - target.forward * lerpDist + Vector3.up * lerpHeight;
		transform.LookAt(target);
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x - lerpAngle, target.localEulerAngles.y, transform.localEulerAngles.z);
	}

	private void Update()
	{
		foreach (Touch current in Input.touches)
		{
			// Touch y counts from the bottom of the screen and GUI rects count from the top, so y
			// is flipped. With several touches, the last one in the list decides the button's
			// look.
			Vector2 position = new Vector2(current.position.x, Screen.height - current.position.y);
			if (camRect.Contains(position))
			{
				camRect = camRectP;
				if (current.phase == TouchPhase.Ended)
				{
					camPos++;
				}
			}
			else
			{
				camRect = camRectN;
			}
		}
		if (Input.touchCount == 0)
		{
			camRect = camRectN;
		}
		if (Input.GetKeyDown(KeyCode.C))
		{
			camPos++;
		}
		// The view index cycles 0, 1, 2 and back to 0.
		if (camPos >= 3)
		{
			camPos = 0;
		}
		switch (camPos)
		{
		case 0:
			ht = height;
			dist = distance;
			angle = 0f;
			break;
		case 1:
			ht = 4f;
			dist = 10f;
			angle = 0f;
			break;
		case 2:
			ht = 10f;
			dist = 0.5f;
			angle = 0f;
			break;
		}
		// Each frame closes deltaTime*2 of the remaining gap; at 60 fps that is about 3%.
		lerpDist = Mathf.Lerp(lerpDist, dist, Time.deltaTime * 2f);
		lerpHeight = Mathf.Lerp(lerpHeight, ht, Time.deltaTime * 2f);
		lerpAngle = Mathf.Lerp(lerpAngle, angle, Time.deltaTime * 2f);
	}

	private void OnGUI()
	{
		GUI.DrawTexture(camRect, camButtonT);
		GUI.Label(new Rect(Screen.width * 0.35f, Screen.height * 0.5f, Screen.width * 0.3f, Screen.width * 0.3f), "" + transform.forward);
	}
}
