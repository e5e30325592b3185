/*
 * Switches on a camera and an effect object, sets CanAttack2 on the Animator fetched in Start, and
 * destroys this object four seconds later.
 */
using UnityEngine;
public class DazbogCinematioc : MonoBehaviour {
	public GameObject DazbogCamera;
	public Animator Anim;
	public GameObject ppeff;

	// Use this for initialization
	void Start () {
		Anim = GetComponent<Animator> ();
	}
	
	public void StartCinematic()
	{
		DazbogCamera.SetActive (true);
		Anim.SetBool ("CanAttack2", true);
		ppeff.SetActive (true);
		Destroy(gameObject, 4F);
	}
}
