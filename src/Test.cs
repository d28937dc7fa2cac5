/*
 * Sets this object's material color to white at 30% alpha every frame.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	void Start () {
	
	}
	void Update () {
		renderer.material.color=new Color(1,1,1,0.3f);
	}
}
