using UnityEngine;

public class velocityMinimizer : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		rigidbody.velocity = rigidbody.velocity.normalized;



	}

	void off()
	{
		// Physics is suspended for 0.3 seconds, then on() restores it.
		rigidbody.isKinematic = true;
		Invoke("on",0.3f);

	}

	void on()
	{

		rigidbody.isKinematic = false;
	}


}
