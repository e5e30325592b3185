using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Deals one round of normal damage to every listed enemy when a tagged enemy enters while Attack1
/// plays.
/// </summary>
public class KatyaDamageScript : MonoBehaviour {

	
	public List<GameObject> enemiesInTrigger = new List<GameObject>();
	public Animator Anim;
	private NavMeshAgent NavAgent;

	private int counter;

	private EnemyHealth EHealth;
	// Use this for initialization
	void Start () {
	
		Anim = GetComponent<Animator>();

	}

	void Update () {
		// Idle rearms the hit for the next Attack1.
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
		{
			counter = 0;
		}
	}

	void OnTriggerEnter( Collider Other)
	{
		if(Other.gameObject.tag == "BadEnemy" || Other.gameObject.tag == "GoodEnemy")
		{
			Debug.Log("Entered");
			if(Anim.GetCurrentAnimatorStateInfo(0).IsName("Attack1"))
			{
				// The counter limits damage to the first qualifying entry of each attack; Idle resets
				// it.
				counter ++;
				if(counter == 1)
				{
					for(int x = 0 ; x < enemiesInTrigger.Count ; x++)
					{
						Debug.Log("Damage Taken");
						transform.LookAt(enemiesInTrigger[x].transform.position);
						EHealth = enemiesInTrigger[x].gameObject.GetComponent<EnemyHealth>();
						EHealth.DamageTaken();
					}

				}
			}
		}
	}
}
