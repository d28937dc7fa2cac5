using UnityEngine;

/// <summary>
/// Used as a marker: a run point carrying this component is the escape point checked in
/// AnimalBehavior.
/// </summary>
public class FinalPoint : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
