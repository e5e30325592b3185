/*
 * Turns this object each frame to face the main camera.
 */
using UnityEngine;

public class healthBarlooking : MonoBehaviour {

	void Start () {
	
	}

	void Update () {

		transform.LookAt(Camera.main.transform);
	
	}
}
