/*
 * Walks the character toward Position1 with its NavMeshAgent while the walk animation plays and
 * the cinematic camera's field of view swings between 30 and 9. Entering a trigger tagged
 * Navigation ends walking and shows FlowChart1.
 */
using UnityEngine;

public class AswathamaCinematic : MonoBehaviour {

	Animator Anim;
	NavMeshAgent NavAgent;
	public Transform Position1;
	public bool CanWalk;
	public Camera CinematicCam;
	public GameObject FlowChart1;
	public bool Cinematic;
	public float x;

	void  Start (){
		CinematicCam.fieldOfView = 10;
		CanWalk = true;
		Cinematic = true;
		Anim = GetComponent<Animator> ();
		Anim.speed = 1.2f;
		NavAgent = GetComponent<NavMeshAgent> ();
	}

	void Update (){
		
		if (CanWalk) {
			Anim.SetBool ("CanWalk", true);
			if (Cinematic) {
				// Field of view rises by one degree per second, so going from 10 to 30 takes about
				// 20 seconds.
				x = CinematicCam.fieldOfView + Time.deltaTime;
				CinematicCam.fieldOfView = x;
				if (CinematicCam.fieldOfView >= 30) {
					Cinematic = false;
				}
			}
			
			// The field of view also steps back down in the frame that reaches 30.
			if (!Cinematic) {
				x = CinematicCam.fieldOfView - Time.deltaTime;
				CinematicCam.fieldOfView = x;
				if (CinematicCam.fieldOfView <= 9) {
					Cinematic = true;
				}
			}
                
			
		}
		
		if (!CanWalk)
          {
              Anim.SetBool("CanWalk", false);
          }
		
		NavAgent.SetDestination (Position1.position);
		
	}

	void OnTriggerEnter(Collider Other){
		
		if (Other.gameObject.tag == "Navigation") {
			CanWalk = false;
			NavAgent.Stop ();
			FlowChart1.SetActive (true);
		}
	
	}

}
