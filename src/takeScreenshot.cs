using UnityEngine;

public class takeScreenshot : MonoBehaviour {

	int i;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// A capture fires every frame the key is held, and each file is numbered by i.
		if(Input.GetKey (KeyCode.F))
		{

			i++;
			
			Application.CaptureScreenshot("Screenshot" + i + ".png",4);
			
			print ("Screen = " + i);
		}





		}
}
