/*
 * Each frame it publishes device acceleration minus a baseline captured by Calliberate, so the
 * pose held at calibration reads as zero.
 */
using UnityEngine;


public class AccelerometerCalibrator : MonoBehaviour {
	
	
	static Vector3 FirstInput;
	public static Vector3 CalliberatedInput;
	
	void Start ()
	{
		FirstInput  = Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
		CalliberatedInput = 	Input.acceleration - FirstInput ;		
	}
	
	public static void Calliberate ()
	{
		FirstInput = Input.acceleration;	
	}
}
