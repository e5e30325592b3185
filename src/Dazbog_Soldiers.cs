/*
 * Drives a soldier that stands still until AttackKatya is set, then chases the player with its
 * NavMeshAgent. While the player is inside its trigger collider, Triggered halts the agent and
 * attack bools are pulsed at random. Leaving the collider resumes the chase. Damage is dealt once
 * per attack, counted between visits to Idle, and EnemyHealth.IsDead ends it with a death
 * animation, a coin and removal.
 */
using UnityEngine;
using System.Collections;

public class Dazbog_Soldiers : MonoBehaviour {

public Animator anim;
public NavMeshAgent navAgent;
public GameObject Playertarget;
private EnemyHealth EHealth;
public GameObject CoinPrefab;
	private PlayerAttributes pAttributes;
public bool AttackKatya;
	public bool Triggered;
	//------------------------------
	public int a;
	public int b;
	private int counter;



	// Use this for initialization
	void Start ()
	{
		pAttributes = Playertarget.GetComponent<PlayerAttributes>();
		anim = GetComponent<Animator>();
		navAgent = GetComponent<NavMeshAgent>();
		// The agent starts halted, so the soldier holds its place until AttackKatya is set.
		navAgent.Stop();
		Triggered = false;
		EHealth = GetComponent<EnemyHealth>();
	}
	
	void Update ()
	{
		if(AttackKatya){
			navAgent.Resume ();
				anim.SetBool ("CanJog", true);
				navAgent.SetDestination (Playertarget.transform.position);
				navAgent.speed = 2.5F;
		}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Idle")){
			counter = 0;
		}


// This runs after the chase block above, so when the player is in range the Stop here overrides
// the Resume from earlier in the same frame.
if(Triggered && AttackKatya){
	
		navAgent.Stop();
		anim.SetBool("CanJog", false);
	}

	if(!Triggered && AttackKatya){

		navAgent.Resume();
		navAgent.SetDestination(Playertarget.transform.position);
		navAgent.speed = 2.5F;
	
	}

		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2")){
		
			transform.LookAt(Playertarget.transform.position);
		}

		// Death runs once: the script then switches itself off, so the agent it destroyed is not
		// used again and only one SpawnCoin is started.
		if(EHealth.IsDead){
			Destroy(navAgent);
			anim.SetBool("CanAttack1", false);
			anim.SetBool("CanAttack2", false);
			anim.SetBool("CanWalk", false);
			anim.SetBool("CanJog", false);
			anim.SetBool("CanDie", true);
			
			StartCoroutine("SpawnCoin");
			Destroy(gameObject, 3F);
			enabled = false;
		}
	}

	/// <summary>
	/// The 2.95-second wait falls just under the 3-second Destroy, so the coin appears at the
	/// body's position before the object is removed.
	/// </summary>
	IEnumerator SpawnCoin()
	{
		yield return new WaitForSeconds(2.95F);
		Instantiate(CoinPrefab, transform.position, Quaternion.identity);
	}

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Triggered = true;
			anim.SetBool("CanJog", false);
			anim.SetBool("CanAttack1", true);
			
			StartCoroutine("ResetAttack1");
		}
	}

	IEnumerator ResetAttack1()
	{
		yield return new WaitForSeconds(0.1F);
		anim.SetBool("CanAttack1", false);
	}
	
	IEnumerator ResetAttack2()
	{
		yield return new WaitForSeconds(0.1F);
		anim.SetBool("CanAttack2", false);
	}

	void OnTriggerStay(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			if(!EHealth.IsDead){
				Triggered = true;
				anim.SetBool("CanAttack", false);
				anim.SetBool("CanJog", false);
				// b is 0 to 9, so values 0 to 4 pulse Attack1 and 5 to 9 pulse Attack2, each
				// cleared by its reset coroutine 0.1 seconds later.
				b = Random.Range(0, 10);

				if(b < 5){
					anim.SetBool("CanAttack1", true);
					StartCoroutine("ResetAttack1");
				}
				else
				{
					anim.SetBool("CanAttack2", true);
					StartCoroutine("ResetAttack2");
				}
				
			}
			else{
				anim.SetBool("CanDie", true);
			}

			if(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
				// counter rises every physics step spent in an attack state with the player
				// inside, so only the first step deals damage; Update zeroes it in Idle, letting
				// the next attack hit.
				counter ++;
				if(counter == 1){
					pAttributes.TakeDamageFromSoldier();
				}
			}
		}
	}

	void OnTriggerExit(Collider Other)
	{
		
		if(Other.gameObject.tag == "Player" && !EHealth.IsDead)
		{
			Triggered = false;
			navAgent.Resume();
			navAgent.SetDestination(Playertarget.transform.position);
			anim.SetBool("CanJog", true);
		}
	}
}
