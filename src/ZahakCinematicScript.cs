/*
 * Moves Zahak in a scripted scene. Start places him at Position1, and every frame his NavMeshAgent
 * is sent toward Position2, with the walk animation turned on while the static CanWalk flag is
 * set.
 */
using UnityEngine;
using UnityEngine.UI;


public class ZahakCinematicScript : MonoBehaviour {

	public GameObject Zahak;
	public GameObject PlayerKatya;

	public Camera ZakCam;
	public Transform Position1;
	public Transform Position2;
	public Animator ZakAnim;
	public NavMeshAgent Zaknav;
	public static bool CanWalk;
	// Use this for initialization
	void Start () {
		CanWalk = true;
		ZakAnim = Zahak.GetComponent<Animator>();
		Zaknav = Zahak.GetComponent<NavMeshAgent>();
		Zahak.transform.position = Position1.position;
	}
	
	// Update is called once per frame
	void Update () {

		if(CanWalk)
		{
			ZakAnim.SetBool("CanWalk" , true);
		}
		Zaknav.SetDestination(Position2.position);
	}
	

}
