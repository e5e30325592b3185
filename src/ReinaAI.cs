/*
 * Drives an enemy that chases the player on its NavMeshAgent while CanChase is set and fights
 * while the player is inside its trigger collider. Update settles movement first, then attack
 * pulses, then once-per-attack damage, then death. The trigger callbacks set Triggered and pick
 * Attack1 or Attack2 at random. Death, read from EnemyHealth, plays the death animation, drops a
 * coin just before the object is removed and disables the script.
 */
using UnityEngine;
using System.Collections;

public class ReinaAI : MonoBehaviour
{
		public GameObject PlayerTarget;
		public Animator Anim;
		public NavMeshAgent NavAgent;
		public bool CanChase;
		public bool Triggered;
		//-------------------
		private int attackRoll;
		public EnemyHealth RHscript;
		private int counter;
		public GameObject Coin50prefab;
		private PlayerAttributes pAttributes;
		
		// Use this for initialization
		void Start ()
		{
				pAttributes = PlayerTarget.GetComponent<PlayerAttributes> ();
				RHscript = GetComponent<EnemyHealth> ();
				Anim = GetComponent<Animator> ();
				NavAgent = GetComponent<NavMeshAgent> ();
				Triggered = false;
				CanChase = false;
		}
	
		void Update ()
		{
				float dist = Mathf.Abs (Vector3.Distance (transform.position, PlayerTarget.transform.position));

				// Beyond 2 units the agent is switched off while an attack plays, so the enemy
				// holds still until the attack ends; within 2 units its enabled state is left as
				// it was.
				if (dist > 2) {
						if (Anim.GetCurrentAnimatorStateInfo (0).IsName ("Attack1")
								|| Anim.GetCurrentAnimatorStateInfo (0).IsName ("Attack2")) {
								NavAgent.enabled = false;
						} else {
								NavAgent.enabled = true;
						}
				}
				if (CanChase == false) {
						Anim.SetBool ("CanJog", false);
						NavAgent.Stop ();
				}
				if (CanChase && Triggered == false) {
						Anim.SetBool ("CanJog", true);
						NavAgent.Resume ();
						NavAgent.SetDestination (PlayerTarget.transform.position);
						NavAgent.speed = 3;
				}
				// While the player stays in range, CanAttack2 is set again every frame, and each
				// frame starts another reset coroutine that clears it 0.1 seconds later.
				if (Triggered) {
						Anim.SetBool ("CanJog", false);
						Anim.SetBool ("CanAttack2", true);
						StartCoroutine ("ResetAttack2");
				}
		
				if (Anim.GetCurrentAnimatorStateInfo (0).IsName ("Idle")) {
						counter = 0;
				}
		
				if (Anim.GetCurrentAnimatorStateInfo (0).IsName ("Attack1")
						|| Anim.GetCurrentAnimatorStateInfo (0).IsName ("Attack2")) {

						// counter is zeroed in Idle, so only the first frame of each attack deals
						// soldier damage to the player.
						counter++;
						if (counter == 1) {
								pAttributes.TakeDamageFromSoldier ();
						}
				}
		
				// Death switches the script off, so SpawnCoin and Destroy are started once and the
				// destroyed agent is not used again.
				if (RHscript.IsDead) {
						Destroy (NavAgent);
						Anim.SetBool ("CanRun", false);
						Anim.SetBool ("CanAttack2", false);
						Anim.SetBool ("CanAttack1", false);
			
						Anim.SetBool ("CanDie", true);
						StartCoroutine ("SpawnCoin");
						Destroy (gameObject, 3F);
						enabled = false;
				}
		}
	
		IEnumerator SpawnCoin ()
		{
				yield return new WaitForSeconds (2.9F);
				Instantiate (Coin50prefab, transform.position, Quaternion.identity);
		}
	
		void OnTriggerEnter (Collider Other)
		{
				if (Other.gameObject.tag == "Player") {
						Triggered = true;
						NavAgent.Stop ();
						Anim.SetBool ("CanJog", false);
						Anim.SetBool ("CanAttack2", true);
			
						StartCoroutine ("ResetAttack2");
				}
		}
	
		IEnumerator ResetAttack2 ()
		{
				yield return new WaitForSeconds (0.1F);
				Anim.SetBool ("CanAttack2", false);
		}
		IEnumerator ResetAttack1 ()
		{
				yield return new WaitForSeconds (0.1F);
				Anim.SetBool ("CanAttack1", false);
		}
	
		void OnTriggerStay (Collider Other)
		{
				if (Other.gameObject.tag == "Player") {
						Triggered = true;
						// attackRoll is 0 to 9; below 5 picks Attack1, otherwise Attack2.
						attackRoll = Random.Range (0, 10);
			
						if (attackRoll < 5) {
								Anim.SetBool ("CanAttack1", true);
								StartCoroutine ("ResetAttack1");
						} else {
								Anim.SetBool ("CanAttack2", true);
								StartCoroutine ("ResetAttack2");
						}
				}
		}
	
		void OnTriggerExit (Collider Other)
		{
				// The IsDead check keeps this from resuming the agent that death destroyed, since
				// trigger messages still reach a disabled script.
				if (Other.gameObject.tag == "Player" && !RHscript.IsDead) {
						NavAgent.Resume ();
						Triggered = false;
						Anim.SetBool ("CanJog", true);
				}
		}
}
