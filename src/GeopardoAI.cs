/*
 * Runs a stationary boss that fights only while the player is inside its trigger collider. Each
 * physics step in that collider turns it toward the player and pulses one of four attack bools at
 * random. FixedUpdate deals boss damage once per attack. Once GeopardoHealthScript reports death,
 * it plays the death animation, drops a coin just before removal and disables itself.
 */
using UnityEngine;
using System.Collections;

public class GeopardoAI : MonoBehaviour {

public Animator Anim;
public GameObject playerTarget;
	public bool Triggered;
	//----------------------------
	private int counter;
	private float attackRoll;
	private GeopardoHealthScript GHScript;
	private PlayerAttributes pAttributes;
	public GameObject Coin100prefab;
	public GameObject ParticleEffect;

	// Use this for initialization
	void Start ()
	{
		pAttributes = playerTarget.GetComponent<PlayerAttributes>();
		Anim = GetComponent<Animator>();
		GHScript = GetComponent<GeopardoHealthScript>();
	}
	
	IEnumerator SpawnCoin()
	{
		yield return new WaitForSeconds(2.95F);
		Instantiate(Coin100prefab, transform.position, Quaternion.identity);
	}
	
	/// <summary>
	/// Death switches the script off, so the coin spawn and Destroy are started once.
	/// </summary>
	void FixedUpdate ()
	{
		if(GHScript.IsDead){
			Anim.SetBool("CanAttack1", false);
			Anim.SetBool("CanAttack2", false);
			Anim.SetBool("CanAttack3", false);
			Anim.SetBool("CanAttack4", false);
			Anim.SetBool("CanDie", true);

			StartCoroutine("SpawnCoin");
			Destroy(gameObject, 3F);
			enabled = false;
		}

		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle")){
			counter = 0;
		}
		// Triggered must also be set, so an attack that plays out after the player has left deals
		// nothing; counter resets in Idle, so only the first step of each attack calls
		// TakeDamageFromBoss.
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack4"))
		{
			if(Triggered){
				counter ++;
				if(counter == 1){
					Debug.Log("Geopardo Hitting");
					pAttributes.TakeDamageFromBoss();
				}
			}
		}
	}

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Triggered = true;
		}
	}

	void OnTriggerStay(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Triggered = true;
			transform.LookAt(Other.gameObject.transform);

		// The float roll covers 0 to 20 in four bands of five, one per attack, and a roll of
		// exactly 20 falls in the last band; each bool is cleared 0.1 seconds later by its reset
		// coroutine.
		attackRoll = Random.Range(0F, 20F);
		if(attackRoll < 5){
			Anim.SetBool("CanAttack1", true);
			StartCoroutine("ResetAttack1");
		}
		else if(attackRoll >= 5 && attackRoll < 10){
			Anim.SetBool("CanAttack2", true);
			StartCoroutine("ResetAttack2");
		}
		else if(attackRoll >= 10 && attackRoll < 15){
			Anim.SetBool("CanAttack3", true);
			StartCoroutine("ResetAttack3");
		}
		else if (attackRoll >= 15){
			Anim.SetBool("CanAttack4", true);
			StartCoroutine("ResetAttack4");
		}
		}
	}

	IEnumerator ResetAttack1()
	{
		yield return new WaitForSeconds(0.1F);
		Anim.SetBool("CanAttack1", false);
	}
	
	IEnumerator ResetAttack2()
	{
		yield return new WaitForSeconds(0.1F);
		Anim.SetBool("CanAttack2", false);
	}
	
	IEnumerator ResetAttack3()
	{
		yield return new WaitForSeconds(0.1F);
		Anim.SetBool("CanAttack3", false);
	}
	
	IEnumerator ResetAttack4()
	{
		yield return new WaitForSeconds(0.1F);
		Anim.SetBool("CanAttack4", false);
	}
	
	void OnTriggerExit(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Triggered = false;
		}
	}
}
