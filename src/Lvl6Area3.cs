/*
 * Spawns twelve enemies in three waves of four. Each wave shows its effects, activates its enemies
 * a second later, and sets HasAttacked half a second after that. Each wave's attack step starts
 * the next wave's particle step, so the waves come strictly in order.
 */
using UnityEngine;
using System.Collections;

public class Lvl6Area3 : MonoBehaviour 
{
	private EnemyLv6AI EnemyAI;
	/// <summary>
	/// Needs at least twelve entries, split 0–3, 4–7 and 8–11 across the three waves.
	/// </summary>
	public GameObject[] EnemyList = new GameObject[12];
	public GameObject[] ParticleEffect = new GameObject[12];
	public bool IsActive;
	
	void OnTriggerEnter(Collider Other) //level 6 script
	{
		if(!IsActive)
		{
			// IsActive latches, so only the first Player entry starts the waves.
			if(Other.gameObject.tag == "Player")
			{
				IsActive = true;
				
				for(int i = 0; i < 4; i++)
				{
					ParticleEffect[i].SetActive(true);
					StartCoroutine(SpawnEnemies1());
				}
			}
		}
	}
	
	IEnumerator SpawnEnemies1()
	{
		yield return new WaitForSeconds(1f);
		for(int i = 0; i < 4; i++)
		{
			EnemyList[i].SetActive(true);
			StartCoroutine(StartAttack1());
		}
	}
	
	IEnumerator StartAttack1()
	{
		yield return new WaitForSeconds(0.5f);
		for(int i = 0; i < 4; i++)
		{
			ParticleEffect[i].SetActive(false);
			EnemyAI = EnemyList[i].GetComponent<EnemyLv6AI>();
			EnemyAI.HasAttacked = true;
			StartCoroutine(StartParticle2()); //level 6 script
		}
	}

	/// <summary>
	/// Wave two, indices 4 to 7, counted from entry: effects at 4.5 s, enemies at 5.5 s, attack at
	/// 6 s.
	/// </summary>
	IEnumerator StartParticle2()
	{
		yield return new WaitForSeconds(3f);
		for(int a = 4; a < 8; a++)
		{
			ParticleEffect[a].SetActive(true);
			StartCoroutine(SpawnEnemies2());
		}
	}

	IEnumerator SpawnEnemies2()
	{
		yield return new WaitForSeconds(1f);
		for(int a = 4; a < 8; a++)
		{
			EnemyList[a].SetActive(true);
			StartCoroutine(StartAttack2());
		}
	}
	
	IEnumerator StartAttack2()
	{
		yield return new WaitForSeconds(0.5f);
		for(int a = 4; a < 8; a++)
		{
			ParticleEffect[a].SetActive(false);
			EnemyAI = EnemyList[a].GetComponent<EnemyLv6AI>();
			EnemyAI.HasAttacked = true;
			StartCoroutine(StartParticle3()); //Level 6 script
		}
	}

	/// <summary>
	/// Wave three, indices 8 to 11, counted from entry: effects at 10 s, enemies at 11 s, attack at
	/// 11.5 s.
	/// </summary>
	IEnumerator StartParticle3()
	{
		yield return new WaitForSeconds(4f);
		for(int b = 8; b < 12; b++)
		{
			ParticleEffect[b].SetActive(true);
			StartCoroutine(SpawnEnemies3());
		}
	}
	
	IEnumerator SpawnEnemies3()
	{
		yield return new WaitForSeconds(1f);
		for(int b = 8; b < 12; b++)
		{
			EnemyList[b].SetActive(true);
			StartCoroutine(StartAttack3());
		}
	}
	
	IEnumerator StartAttack3()
	{
		yield return new WaitForSeconds(0.5f);
		for(int b = 8; b < 12; b++)
		{
			ParticleEffect[b].SetActive(false);
			EnemyAI = EnemyList[b].GetComponent<EnemyLv6AI>();
			EnemyAI.HasAttacked = true;
		}
	}
}
