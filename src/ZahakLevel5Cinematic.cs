/*
 * Runs a level-ending sequence: Start moves the player to PlayerPos, blocks its movement and shows
 * Cam2, then a coroutine chain plays the effects. Counted from when a chain starts, Particle1
 * shows at 1 s. At 2 s, Particle2 shows while the three player parts and Particle1 hide. Particle2
 * stops at 7 s, and the transition window appears at 8 s.
 */
using UnityEngine;
using System.Collections;

public class ZahakLevel5Cinematic : MonoBehaviour 
{
	public GameObject Cam2;
	public GameObject Player;

	public Transform PlayerPos;
	public GameObject PlayerPart1, PlayerPart2, PlayerPart3;

	public GameObject Particle1;
	public GameObject Particle2;

	private Animator Anim;

	public GameObject TransitionWindow;    //Level 5 Script

	private PlayerMovement patt;

	// Use this for initialization
	void Start () 
	{

		patt = Player.GetComponent<PlayerMovement>();
		Player.gameObject.transform.position = PlayerPos.position;
		patt.IsBlocking = true;
		Cam2.SetActive(true);





		Anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs every frame, so each frame starts its own chain on that timeline.
		Anim.SetBool ("CanAttack2", true);
		StartCoroutine (StartParticle1 ());
	}
	
	IEnumerator StartParticle1()
	{
		yield return new WaitForSeconds (1f);
		Particle1.SetActive (true);
		StartCoroutine (StartParticle2 ());
	}
	
	IEnumerator StartParticle2()
	{
		yield return new WaitForSeconds (1f);
		Particle2.SetActive (true);
		PlayerPart1.SetActive (false);
		PlayerPart2.SetActive (false);
		PlayerPart3.SetActive (false);
		Particle1.SetActive (false);

		StartCoroutine (StopParticle2 ());
	}
	
	IEnumerator StopParticle2()
	{
		yield return new WaitForSeconds (5f);    //Level 5
		Particle2.SetActive (false);
		StartCoroutine (StartNextScene ());
	}

	IEnumerator StartNextScene()
	{
		yield return new WaitForSeconds(1f);
		TransitionWindow.SetActive (true);
	}
}
