using UnityEngine;

public class MoveForward : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// This moves 10 units per second along local forward, whatever the frame rate.
		transform.Translate (Vector3.forward * Time.deltaTime * 10);

	}
}
