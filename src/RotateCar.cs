/*
 * Spins the object about its Y axis by a fixed step each frame.
 */
using UnityEngine;

public class RotateCar : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		transform.Rotate(0f, 0.099999994f, 0f);
	}
}
