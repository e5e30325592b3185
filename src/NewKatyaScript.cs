/*
 * Drives the player character's melee attacks. Input axes switch a jog animation on and off.
 * Touching a tagged enemy sets Triggered, and from then on Update cycles three attack animator
 * flags through a timed combo. The trigger callbacks keep enemiesInTrigger, the list of enemies in
 * reach. While the animator is in an attack state, OnTriggerStay picks a health component type
 * from the touching enemy's tag and deals a normal hit or a power hit to every listed enemy. The
 * counter field limits this to once per attack, and Update zeroes it whenever the animator returns
 * to Idle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NewKatyaScript : MonoBehaviour {

	private Animator Anim;
	private NavMeshAgent NavAgent;
	/// <summary>
	/// OnTriggerEnter sets this when a tagged enemy touches. While it is true, Update keeps CanJog
	/// off and runs the combo, and Movement does not clear CanJog itself.
	/// </summary>
	public bool Triggered;
	/// <summary>
	/// Enemies in reach. Each enemy is added at most once. Destroyed entries (null) are removed by
	/// the purge in OnTriggerStay, and OnTriggerExit empties the whole list.
	/// </summary>
	public List<GameObject> enemiesInTrigger = new List<GameObject>();

	public int counterAttack1;

	/// <summary>
	/// Counts OnTriggerStay calls during the current attack state, across all tags. For example,
	/// with three enemies overlapping during one Attack1, the calls take counter to 1, 2 and 3.
	/// Only the first call deals damage, but it damages all three listed enemies.
	/// </summary>
	public int counter;
	/// <summary>
	/// Combo step, from 1 to 3, choosing which attack flag Update raises next. Only the reset
	/// coroutines change it, in the order 1→2→3→1.
	/// </summary>
	public int x = 1;
	private EnemyHealth EHealth;
	private VulkanHealthScript VHscript;
	private GeopardoHealthScript GHScript;
	private DazbogHealthScript DHScript;
	private BiluHealthScript BHealth;
	private FlinHealthScript FHealth;
	private EnemySoldierHealth EHealthlv2;
	void Start()
	{
		Anim = GetComponent<Animator>();
		NavAgent = GetComponent<NavMeshAgent>();
		counterAttack1 = 0;

	}

	void FixedUpdate()
	{
		Movement();
	}

	/// <summary>
	/// Called from FixedUpdate, so the ETCInput axes are polled on the physics step. Any non-zero
	/// axis turns CanJog on. Both axes at zero turn it off only when Triggered is false; when
	/// Triggered is true, Update already forces it off.
	/// </summary>
	void Movement()
	{
		if(ETCInput.GetAxis("Vertical") != 0 || ETCInput.GetAxis("Horizontal") != 0)
		{
			Anim.SetBool("CanJog" , true);

		}
		else if (ETCInput.GetAxis("Vertical") == 0 && ETCInput.GetAxis("Horizontal") == 0 && Triggered == false)
		{
			Anim.SetBool("CanJog" , false);
		}
		
	}
	// Update is called once per frame
	void Update () {
	
		// Idle rearms the one hit per attack that counter allows.
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
		{
			counter = 0;
		}
		// Contact gates the combo: while Triggered is false, no new attack flag is raised.
		if(Triggered == true)
		{
			Anim.SetBool("CanJog" , false);
			// A step's flag and its one reset coroutine start only while the flag is off, so each
			// step advances x once.
			if(x == 1 && !Anim.GetBool("CanAttack1"))
			{
				Anim.SetBool("CanAttack1", true);
				StartCoroutine(ResetAttack1());
			}
			if(x == 2 && !Anim.GetBool("CanAttack2"))
			{
				Anim.SetBool("CanAttack2" , true);
				StartCoroutine(ResetAttack2());
			}

			if(x == 3 && !Anim.GetBool("CanAttack3"))
			{
				Anim.SetBool("CanAttack3" , true);
				StartCoroutine(ResetAttack3());
			}
		
		}
	}

	/// <summary>
	/// Each reset waits a fixed time, then moves x on and lowers its flag. One full pass 1→2→3
	/// takes at least 0.625 + 0.659 + 0.779 = 2.063 seconds before x is back at 1.
	/// </summary>
	IEnumerator ResetAttack1()
	{
		yield return new WaitForSeconds(0.625f);
		// x is advanced before the flag is lowered, so the next Update sees the new step with its
		// own flag still off and raises that flag straight away.
		x = 2;
		Anim.SetBool("CanAttack1" , false);

	}
	
	IEnumerator ResetAttack2()
	{
		yield return new WaitForSeconds(0.659f);
		x = 3;
		Anim.SetBool("CanAttack2" , false);

	}
	
	IEnumerator ResetAttack3()
	{
		yield return new WaitForSeconds(0.779f);
		// Wraps back to the first attack, so the three attacks keep looping while Triggered holds.
		x = 1;
		Anim.SetBool("CanAttack3" , false);

	}

	/// <summary>
	/// Registers a touching enemy with any of the ten listed tags. OnTriggerExit checks the same
	/// ten tags to clear the list.
	/// </summary>
	void OnTriggerEnter ( Collider Other)
	{
		if(Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy" || Other.gameObject.tag == "Bilu" || Other.gameObject.tag == "Flin" ||Other.gameObject.tag == "EnemyLevel2" || Other.gameObject.tag == "Vulkan" || Other.gameObject.tag == "Geopardo" || Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "Enemy" || Other.gameObject.tag == "Zahak")
		{
			Triggered = true;
			// OnTriggerStay also adds enemies, so this Contains check keeps each enemy listed
			// once.
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
	
		}
	}

	/// <summary>
	/// Each tag family fetches its own health component type; listed enemies of another type have
	/// none and are skipped.
	/// </summary>
	void OnTriggerStay( Collider Other)
	{

		// This branch damages listed enemies through EnemyHealth.
		if(Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "EnemyLevel2" || Other.gameObject.tag == "Enemy" || Other.gameObject.tag == "Zahak")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			// Purges entries for destroyed enemies before damaging, because indexing a destroyed
			// object's transform would throw. It runs backward so that removing one skips none.
			for(int x = enemiesInTrigger.Count - 1 ; x >= 0 ; x--)
			{
				if(enemiesInTrigger[x] == null)
				{
					enemiesInTrigger.Remove(enemiesInTrigger[x]);
				}
			}
			// Here only Attack1 and Attack2 count as normal hits. The EnemyLevel2 and
			// GoodEnemy/BadEnemy branches also accept Attack3.
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
				// The shared counter gates every branch: damage is applied only when it first
				// reaches 1, and Idle resets it.
				counter ++;
				if(counter == 1)
				{
					// The loop variable x is a local that hides the combo-step field, so these
					// loops leave the combo untouched.
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						// The character turns toward each target in turn, so it ends up facing the
						// last listed enemy.
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealth = enemiesInTrigger[x].gameObject.GetComponent<EnemyHealth>();
						
						if(EHealth != null)
							EHealth.DamageTaken();
						
					}
					
				}
			}
			
			// PowerAttack applies the power-hit method instead. The animator is in only one state
			// at a time, so at most one of the two blocks runs per call, and both share the same
			// counter.
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealth = enemiesInTrigger[x].gameObject.GetComponent<EnemyHealth>();
						if(EHealth != null)
							EHealth.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}

		// Same steps as above, using GeopardoHealthScript as the health component.
		if(Other.gameObject.tag == "Geopardo")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = enemiesInTrigger.Count - 1 ; x >= 0 ; x--)
			{
				if(enemiesInTrigger[x] == null)
				{
					enemiesInTrigger.Remove(enemiesInTrigger[x]);
				}
			}
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						GHScript = enemiesInTrigger[x].gameObject.GetComponent<GeopardoHealthScript>();
						
						if(GHScript != null)
							GHScript.DamageTaken();
						
					}
					
				}
			}
			
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						GHScript = enemiesInTrigger[x].gameObject.GetComponent<GeopardoHealthScript>();
						if(GHScript != null)
							GHScript.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}
		// Same steps, using VulkanHealthScript.
		if(Other.gameObject.tag == "Vulkan")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = enemiesInTrigger.Count - 1 ; x >= 0 ; x--)
			{
				if(enemiesInTrigger[x] == null)
				{
					enemiesInTrigger.Remove(enemiesInTrigger[x]);
				}
			}
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						VHscript = enemiesInTrigger[x].gameObject.GetComponent<VulkanHealthScript>();
						
						if(VHscript != null)
							VHscript.DamageTaken();
						
					}
					
				}
			}
			
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						VHscript = enemiesInTrigger[x].gameObject.GetComponent<VulkanHealthScript>();
						if(VHscript != null)
							VHscript.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}
		// Uses EnemySoldierHealth, and unlike the Geopardo and Vulkan branches it also hits on
		// Attack3.
		if(Other.gameObject.tag == "EnemyLevel2")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = enemiesInTrigger.Count - 1 ; x >= 0 ; x--)
			{
				if(enemiesInTrigger[x] == null)
				{
					enemiesInTrigger.Remove(enemiesInTrigger[x]);
				}
			}

			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealthlv2 = enemiesInTrigger[x].gameObject.GetComponent<EnemySoldierHealth>();
						
						if(EHealthlv2 != null)
							EHealthlv2.DamageTaken();
						
					}
					
				}
			}
			
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealthlv2 = enemiesInTrigger[x].gameObject.GetComponent<EnemySoldierHealth>();
						if(EHealthlv2 != null)
							EHealthlv2.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}

		// GoodEnemy and BadEnemy go through EnemyHealth and also hit on Attack3.
		if(Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = enemiesInTrigger.Count - 1 ; x >= 0 ; x--)
			{
				if(enemiesInTrigger[x] == null)
				{
					enemiesInTrigger.Remove(enemiesInTrigger[x]);
				}
			}
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealth = enemiesInTrigger[x].gameObject.GetComponent<EnemyHealth>();
						
						if(EHealth != null)
							EHealth.DamageTaken();
						
					}
					
				}
			}
			
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealth = enemiesInTrigger[x].gameObject.GetComponent<EnemyHealth>();
						if(EHealth != null)
							EHealth.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}
		// BiluHealthScript's power hit is DamageTakenFromPow. PowerAttack is tested first here,
		// but the order has no effect because the two states exclude each other.
		if(Other.gameObject.tag == "Bilu")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			// Bilu and Flin skip the purge step.
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						BHealth = enemiesInTrigger[x].gameObject.GetComponent<BiluHealthScript>();
						
						if(BHealth != null)
							BHealth.DamageTakenFromPow();
						
					}
					
				}
			}

			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						BHealth = enemiesInTrigger[x].gameObject.GetComponent<BiluHealthScript>();
						
						if(BHealth != null)
							BHealth.DamageTaken();
						
					}
					
				}
			}
		}

		// Same steps as Bilu, using FlinHealthScript.
		if(Other.gameObject.tag == "Flin")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						FHealth = enemiesInTrigger[x].gameObject.GetComponent<FlinHealthScript>();
						
						if(FHealth != null)
							FHealth.DamageTakenFromPow();
						
					}
					
				}
			}

			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						FHealth = enemiesInTrigger[x].gameObject.GetComponent<FlinHealthScript>();
						
						if(FHealth != null)
							FHealth.DamageTaken();
						
					}
					
				}
			}
		}
	}

	void OnTriggerExit ( Collider Other )
	{
		if(Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy" || Other.gameObject.tag == "Bilu" || Other.gameObject.tag == "Flin" ||Other.gameObject.tag == "EnemyLevel2"|| Other.gameObject.tag == "Vulkan"|| Other.gameObject.tag == "Geopardo" || Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "Enemy" || Other.gameObject.tag == "Zahak")
		{
			// Any tagged enemy leaving clears the whole list; enemies still inside are listed
			// again on their next OnTriggerStay.
			enemiesInTrigger.Clear();
		}
	}
}
