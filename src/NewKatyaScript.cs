using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives jog and the three-step attack chain, and applies hits to every enemy currently listed in
/// the trigger.
/// </summary>
public class NewKatyaScript : MonoBehaviour {

	private Animator Anim;
	private NavMeshAgent NavAgent;
	public bool Triggered;
	public List<GameObject> enemiesInTrigger = new List<GameObject>();

	public int counterAttack1;

	public int counter;
	/// <summary>
	/// Combo step: 1, 2 and 3 select Attack1, Attack2 and Attack3, and each reset coroutine
	/// advances it, wrapping 3 back to 1.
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
	
		if(Triggered == true)
		{
			Anim.SetBool("CanJog" , false);
			// Update starts a new reset coroutine every frame while the step holds, so several of
			// them can finish and advance x in turn.
			if(x == 1)
			{
				Anim.SetBool("CanAttack1", true);
				StartCoroutine(ResetAttack1());
			}
			if(x == 2)
			{
				Anim.SetBool("CanAttack2" , true);
				StartCoroutine(ResetAttack2());
			}

			if(x == 3)
			{
				Anim.SetBool("CanAttack3" , true);
				StartCoroutine(ResetAttack3());
			}
		
		}
	}

	IEnumerator ResetAttack1()
	{
		// Each wait is how long that attack flag stays on before the chain moves on; the full
		// cycle takes about 0.625 + 0.659 + 0.779 = 2.063 s.
		yield return new WaitForSeconds(0.625f);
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
		x = 1;
		Anim.SetBool("CanAttack3" , false);

	}

	void OnTriggerEnter ( Collider Other)
	{
		// Zahak is listed here but not in OnTriggerExit, so leaving a Zahak never clears the list.
		if(Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy" || Other.gameObject.tag == "Bilu" || Other.gameObject.tag == "Flin" ||Other.gameObject.tag == "EnemyLevel2" || Other.gameObject.tag == "Vulkan" || Other.gameObject.tag == "Geopardo" || Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "Enemy" || Other.gameObject.tag == "Zahak")
		{
			Triggered = true;
			// Contains keeps each enemy listed once, so it is hit once per damage pass.
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
	
		}
	}

	/// <summary>
	/// Each tag family fetches its own health component type, so an enemy listed under one tag but
	/// of another type gets a null component from GetComponent.
	/// </summary>
	void OnTriggerStay( Collider Other)
	{

		if(Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "EnemyLevel2" || Other.gameObject.tag == "Enemy" || Other.gameObject.tag == "Zahak")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			// Purges entries for destroyed enemies before damaging, because indexing a destroyed
			// object's transform would throw.
			for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
			{
				if(enemiesInTrigger[x] == null)
				{
					enemiesInTrigger.Remove(enemiesInTrigger[x]);
				}
			}
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2"))
			{
				// The shared counter gates every branch: damage is applied only when it first
				// reaches 1, and nothing in this class resets it.
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						// Turns toward each target in turn, so she ends facing the last one in the
						// list.
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealth = enemiesInTrigger[x].gameObject.GetComponent<EnemyHealth>();
						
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
						EHealth.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}

		if(Other.gameObject.tag == "Geopardo")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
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
						GHScript.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}
		if(Other.gameObject.tag == "Vulkan")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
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
						VHscript.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}
		if(Other.gameObject.tag == "EnemyLevel2")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
			{
				if(enemiesInTrigger[x] == null)
				{
					enemiesInTrigger.Remove(enemiesInTrigger[x]);
				}
			}

			// Soldier and basic enemies also take normal hits during Attack3; the boss branches
			// count only Attack1 and Attack2.
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack2") || Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack3"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealthlv2 = enemiesInTrigger[x].gameObject.GetComponent<EnemySoldierHealth>();
						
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
						EHealthlv2.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}

		if(Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy")
		{
			if(!enemiesInTrigger.Contains(Other.gameObject))
			{
				enemiesInTrigger.Add(Other.gameObject);
			}
			
			for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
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
						EHealth.DamageTakenFromPowAttack();
						
					}
					
				}
			}
		}
		if(Other.gameObject.tag == "Bilu")
		{
			
			// Bilu and Flin skip the add and purge steps, so they are hit only if another trigger
			// event already listed them.
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						BHealth = enemiesInTrigger[x].gameObject.GetComponent<BiluHealthScript>();
						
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
						
						BHealth.DamageTaken();
						
					}
					
				}
			}
		}

		if(Other.gameObject.tag == "Flin")
		{
			
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("PowerAttack"))
			{
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						transform.LookAt(enemiesInTrigger[x].transform.position);
						FHealth = enemiesInTrigger[x].gameObject.GetComponent<FlinHealthScript>();
						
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
						
						FHealth.DamageTaken();
						
					}
					
				}
			}
		}
	}

	void OnTriggerExit ( Collider Other )
	{
		if(Other.gameObject.tag == "GoodEnemy" || Other.gameObject.tag == "BadEnemy" || Other.gameObject.tag == "Bilu" || Other.gameObject.tag == "Flin" ||Other.gameObject.tag == "EnemyLevel2"|| Other.gameObject.tag == "Vulkan"|| Other.gameObject.tag == "Geopardo" || Other.gameObject.tag == "Dazbog" || Other.gameObject.tag == "Enemy")
		{
			// Any tagged enemy leaving clears the whole list, dropping others that are still
			// inside too.
			enemiesInTrigger.Clear();
		}
	}
}
