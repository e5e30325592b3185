/*
 * Drives a soldier that walks a loop of patrol points until it first meets the player, then chases
 * and attacks. Reaching a Navigation trigger advances the index a that Patrolling reads. The
 * Player trigger sets KatiyaEncountred and Triggered, and FixedUpdate turns those flags into agent
 * movement and animator bools. Damage is dealt once per attack between Idle visits, and
 * EnemyHealth.IsDead ends it with a death animation, a coin and removal after three seconds.
 */
using UnityEngine;
using System.Collections;

public class SoldierAI : MonoBehaviour
{
	public Animator anim;
	public NavMeshAgent navAgent;
	public GameObject Playertarget;
	private EnemyHealth EHealth;
	public GameObject CoinPrefab;
	private PlayerAttributes pAttributes;
	public bool KatiyaEncountred;
	public bool Triggered;
	//------------------------------
	public int a;
	public int b;
	private int counter;
	public bool CanNavigate;
	/// <summary>
	/// Six slots, matching the 0 to 5 range that OnTriggerEnter keeps a in; Patrolling only moves
	/// the agent while CanNavigate is set.
	/// </summary>
	public Transform[] PatrolPoint = new Transform[6];

	// Use this for initialization
	void Start ()
	{
		pAttributes = Playertarget.GetComponent<PlayerAttributes>();
		anim = GetComponent<Animator>();
		navAgent = GetComponent<NavMeshAgent>();
		KatiyaEncountred = false;
		Triggered = false;
		EHealth = GetComponent<EnemyHealth>();
	}

	void Patrolling()
	{
		if(CanNavigate){
			anim.SetBool("CanWalk", true);
			navAgent.SetDestination(PatrolPoint[a].transform.position);
			navAgent.speed = 1;
		}
	}


	void FixedUpdate ()
	{
		// Nothing in this class clears KatiyaEncountred, so once the player is met the soldier
		// never returns to patrolling.
		if(KatiyaEncountred)
		{
			anim.SetBool("CanWalk", false);
			anim.SetBool("CanJog", true);
			navAgent.SetDestination(Playertarget.transform.position);
			navAgent.speed = 2;
		}
		else
		{
			anim.SetBool("CanWalk", true);
			anim.SetBool("CanJog", false);
			Patrolling();
		}


		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Idle")){
			counter = 0;
		}


		if(Triggered && KatiyaEncountred){
			
			navAgent.Stop();
			anim.SetBool("CanJog", false);
		}
		
		// With the player outside the trigger, this later block sets speed to 2.5, overriding the
		// 2 set above in the same step; inside the trigger the agent is stopped instead.
		if(!Triggered && KatiyaEncountred){
			
			navAgent.Resume();
			navAgent.SetDestination(Playertarget.transform.position);
			navAgent.speed = 2.5F;
			
		}
		
		if(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2")){
			
			transform.LookAt(Playertarget.transform.position);
		}

		// Death runs once: the script then switches itself off, so the agent it destroyed is not
		// used again and only one coin is started.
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

	IEnumerator SpawnCoin()
	{
		yield return new WaitForSeconds(2.95F);
		Instantiate(CoinPrefab, transform.position, Quaternion.identity);
	}
	
	void OnTriggerEnter(Collider Other)
	{
			if(Other.gameObject.tag == "Navigation"){
				// Each Navigation trigger advances the patrol index and wraps it, so a at 5 goes
				// back to 0 and points 0 to 5 are visited in order.
				if(a < 5){
					a++;
				}
				else{
					a = 0;
				}
			}
		
		if(Other.gameObject.tag == "Player")
		{
			KatiyaEncountred = true;
			Triggered = true;
			anim.SetBool("CanWalk", false);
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

			// counter is zeroed in Idle by FixedUpdate, so only the first trigger step of each
			// attack damages the player.
			if(anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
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
