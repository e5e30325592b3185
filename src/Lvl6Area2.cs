/*
 * On the first Player entry, shows six spawn effects and activates the six enemies a second later.
 * Half a second after that, it hides the effects and sets HasAttacked on each enemy.
 */
using UnityEngine;
using System.Collections;

public class Lvl6Area2 : MonoBehaviour 
{
	private EnemyLv6AI EnemyAI;
	public GameObject[] EnemyList = new GameObject[6];
	public GameObject[] ParticleEffect = new GameObject[6];
	public bool IsActive;
	
	void OnTriggerEnter(Collider Other) //Level 6 script
	{
		// IsActive latches on the first Player entry, so later entries do nothing.
		if(!IsActive)
		{
			if(Other.gameObject.tag == "Player")
			{
				IsActive = true;
				
				for(int i = 0; i < 6; i++)
				{
					ParticleEffect[i].SetActive(true);
					StartCoroutine(SpawnEnemies());
				}
			}
		}
	}
	
	IEnumerator SpawnEnemies()
	{
		yield return new WaitForSeconds(1f);//Level 6 script
		for(int i = 0; i < 6; i++)
		{
			EnemyList[i].SetActive(true);
			StartCoroutine(StartAttack());
		}
	}
	
	IEnumerator StartAttack()
	{
		yield return new WaitForSeconds(0.5f);
		for(int i = 0; i < 6; i++)
		{
			ParticleEffect[i].SetActive(false);
			EnemyAI = EnemyList[i].GetComponent<EnemyLv6AI>();
			EnemyAI.HasAttacked = true;
		}
	}
}
