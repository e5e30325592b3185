/*
 * When the player enters, shows Zahak and its camera, enables the ZahakCinematicLevel_1 component
 * fetched in Start, and sets IsBlocking on the entering player's movement.
 */
using UnityEngine;

public class Lvl4Area6 : MonoBehaviour 
{
	public GameObject Zahak;
	public GameObject ZakCam1;
	public ZahakCinematicLevel_1 Cinematic1;
	private PlayerMovement Pmov;

	// Use this for initialization
	void Start ()
	{
		Cinematic1 = Zahak.GetComponent<ZahakCinematicLevel_1>();
	}

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Zahak.SetActive(true);
			ZakCam1.SetActive(true);
			Cinematic1.enabled = true;
			Pmov = Other.gameObject.GetComponent<PlayerMovement>();
			Pmov.IsBlocking = true;
		}
	}
}
