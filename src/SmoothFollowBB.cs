using System;
using UnityEngine;

/// <summary>
/// Chase camera behind the Player with three views cycled by a touch button or the C key.
/// </summary>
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
		this.target = GameObject.FindGameObjectWithTag("Player").transform;
	}

	private void Start()
	{
		this.camRectN = new Rect((float)Screen.width * 0.8f, (float)Screen.height * 0.1f, (float)Screen.width * 0.1f, (float)Screen.width * 0.1f);
		this.camRectP = new Rect((float)Screen.width * 0.7875f, (float)Screen.height * 0.0875f, (float)Screen.width * 0.125f, (float)Screen.width * 0.125f);
		this.camRect = this.camRectN;
		this.dist = this.distance;
		this.ht = this.height;
		this.camPos = 0;
		this.angle = 6f;
		this.lerpDist = this.dist;
		this.lerpHeight = this.ht;
		this.lerpAngle = this.angle;
	}

	private void LateUpdate()
	{
		// With no target the camera destroys itself rather than follow nothing.
		if (!this.target)
		{
			UnityEngine.Object.Destroy(base.gameObject);
			return;
		}
		// Places the camera lerpDist behind and lerpHeight above the target, then copies the
		// target's yaw and tilts by lerpAngle.
		base.transform.position = this.target.position - this.target.forward * this.lerpDist + Vector3.up * this.lerpHeight;
		base.transform.LookAt(this.target);
		base.transform.localEulerAngles = new Vector3(base.transform.localEulerAngles.x - this.lerpAngle, this.target.localEulerAngles.y, base.transform.localEulerAngles.z);
	}

	private void Update()
	{
		foreach (Touch current in Input.touches)
		{
			// Touch y is flipped because IMGUI rectangles count from the top of the screen.
			Vector2 position = new Vector2(current.position.x, (float)Screen.height - current.position.y);
			if (this.camRect.Contains(position))
			{
				// The pressed rectangle is slightly larger, giving a visual press state; a view
				// change happens only when the touch ends inside it.
				this.camRect = this.camRectP;
				if (current.phase == TouchPhase.Ended)
				{
					this.camPos++;
				}
			}
			else
			{
				this.camRect = this.camRectN;
			}
		}
		if (Input.touchCount == 0)
		{
			this.camRect = this.camRectN;
		}
		if (Input.GetKeyDown(KeyCode.C))
		{
			this.camPos++;
		}
		// Wraps the view index back to 0 after view 2.
		if (this.camPos >= 3)
		{
			this.camPos = 0;
		}
		switch (this.camPos)
		{
		case 0:
			this.ht = this.height;
			this.dist = this.distance;
			this.angle = 0f;
			break;
		case 1:
			this.ht = 4f;
			this.dist = 10f;
			this.angle = 0f;
			break;
		case 2:
			this.ht = 10f;
			this.dist = 0.5f;
			this.angle = 0f;
			break;
		}
		// Eases toward the target values at rate deltaTime*2, so view changes glide instead of
		// snap.
		this.lerpDist = Mathf.Lerp(this.lerpDist, this.dist, Time.deltaTime * 2f);
		this.lerpHeight = Mathf.Lerp(this.lerpHeight, this.ht, Time.deltaTime * 2f);
		this.lerpAngle = Mathf.Lerp(this.lerpAngle, this.angle, Time.deltaTime * 2f);
	}

	private void OnGUI()
	{
		GUI.DrawTexture(this.camRect, this.camButtonT);
		GUI.Label(new Rect((float)Screen.width * 0.35f, (float)Screen.height * 0.5f, (float)Screen.width * 0.3f, (float)Screen.width * 0.3f), string.Concat(new object[]
		{
			string.Empty,
			base.transform.forward,
			string.Empty
		}));
	}
}
