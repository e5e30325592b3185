/*
 * Drives an enemy that runs at the player while CanChase is on, a flag VulkanActivator toggles
 * from its own trigger zone. This enemy's trigger collider sets Triggered, which stops the chase
 * and makes it attack. FixedUpdate turns these flags into agent and animator state, deals damage
 * once per attack and handles death reported by VulkanHealthScript.
 */
using UnityEngine;
using System.Collections;

public class VulkanAI : MonoBehaviour
{
	public GameObject PlayerTarget;
	public Animator Anim;
	public NavMeshAgent NavAgent;
	public bool CanChase;
	public bool Triggered;
	//-------------------
	private int attackRoll;
	public VulkanHealthScript VHscript;
	private int counter;
	private PlayerAttributes pAttributes;
	public GameObject Coin50prefab;

	// Use this for initialization
	void Start ()
	{
		pAttributes = PlayerTarget.GetComponent<PlayerAttributes>();
		VHscript = GetComponent<VulkanHealthScript>();
		Anim = GetComponent<Animator>();
		NavAgent = GetComponent<NavMeshAgent>();
		Triggered = false;
		CanChase = false;
	}

	void FixedUpdate ()
	{
		// With CanChase off the agent is halted whatever else holds; with it on, the chase at
		// speed 3 runs only while the player is outside the trigger.
		if(CanChase == false){
			Anim.SetBool("CanRun", false);
			NavAgent.Stop();
		}
		if(CanChase && Triggered == false){
			Anim.SetBool("CanRun", true);
			NavAgent.Resume();
			NavAgent.SetDestination(PlayerTarget.transform.position);
			NavAgent.speed = 3;
		}
		// CanAttack2 is set every step while Triggered; the reset coroutines started by the
		// trigger callbacks clear it 0.1 seconds later.
		if(Triggered){
			Anim.SetBool("CanRun", false);
			Anim.SetBool("CanAttack2", true);
		}

		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle")){
			counter = 0;
		}

		// During either attack the enemy faces the player, and counter, zeroed in Idle, lets only
		// the first step of each attack deal damage.
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
		{
			transform.LookAt(PlayerTarget.transform);
			counter ++;
				if(counter == 1){
					pAttributes.TakeDamageFromSoldier();
				}
		}

		// Death switches the script off, so SpawnCoin and Destroy are started once and the
		// destroyed agent is not used again.
		if(VHscript.IsDead){
			Destroy(NavAgent);
			Anim.SetBool("CanRun", false);
			Anim.SetBool("CanAttack2", false);
			Anim.SetBool("CanAttack1", false);

			Anim.SetBool("CanDie", true);
			StartCoroutine("SpawnCoin");
			Destroy(gameObject, 3F);
			enabled = false;
		}
	}

	IEnumerator SpawnCoin()
	{
		yield return new WaitForSeconds(2.9F);
		Instantiate(Coin50prefab, transform.position, Quaternion.identity);
	}
	
	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Triggered = true;
			NavAgent.Stop();
			Anim.SetBool("CanRun", false);
			Anim.SetBool("CanAttack2", true);
			
			StartCoroutine("ResetAttack2");
		}
	}
	
	IEnumerator ResetAttack2()
	{
		yield return new WaitForSeconds(0.1F);
		Anim.SetBool("CanAttack2", false);
	}
	IEnumerator ResetAttack1()
	{
		yield return new WaitForSeconds(0.1F);
		Anim.SetBool("CanAttack1", false);
	}
	
	void OnTriggerStay(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Triggered = true;
			// attackRoll is 0 to 9, splitting evenly between Attack1 and Attack2.
			attackRoll = Random.Range(0, 10);
			
			if(attackRoll < 5){
				Anim.SetBool("CanAttack1", true);
				StartCoroutine("ResetAttack1");
			}
			else
			{
				Anim.SetBool("CanAttack2", true);
				StartCoroutine("ResetAttack2");
			}
		}
	}
	
	void OnTriggerExit(Collider Other)
	{
		// The IsDead check keeps the destroyed agent from being resumed, as trigger messages still
		// arrive after the script disables itself.
		if(Other.gameObject.tag == "Player" && !VHscript.IsDead)
		{
			NavAgent.Resume();
			Triggered = false;
			Anim.SetBool("CanRun", true);
		}
	}
}
