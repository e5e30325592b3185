/*
 * While the player is inside this trigger, Dazbog chases and the tagged soldiers, good soldiers
 * and bad soldiers are all switched to attack. Leaving switches each of these flags back off. The
 * soldier list comes from a per-frame tag search; the other two arrays come from the inspector.
 */
using UnityEngine;

public class PlayerTriggerArea2 : MonoBehaviour 
{
	public GameObject Dazbog;
	
	public GameObject[] DazbogSoldier = new GameObject[10];
	private Dazbog_Soldiers Dsoldiers;
	private DazbogAI DazAI;

	public GameObject[] GoodEnemy = new GameObject[2];
	public GameObject[] badEnemy = new GameObject[2];
	private Good_SoldierAI GoodAI;
	private Enemy2AI BadAI;
	void Update () 
	{
		// FindGameObjectsWithTag returns only active objects, so soldiers that are inactive when
		// the player enters or exits are not switched. This also overwrites any inspector entries
		// every frame.
		DazbogSoldier = GameObject.FindGameObjectsWithTag("EnemyLevel2");
	}

	void OnTriggerEnter(Collider Other)    //level 3 script
	{
		if(Other.gameObject.tag == "Player")
		{
			DazAI = Dazbog.GetComponent<DazbogAI>();
			DazAI.CanChase = true;

			for(int i = 0; i < DazbogSoldier.Length; i++)
			{
				Dsoldiers = DazbogSoldier[i].GetComponent<Dazbog_Soldiers>();
				Dsoldiers.AttackKatya = true;
			}

			for(int i = 0; i < GoodEnemy.Length; i++)
			{
				GoodAI = GoodEnemy[i].GetComponent<Good_SoldierAI>();
				GoodAI.ifAttcked = true;
			}
			for(int i = 0; i < badEnemy.Length; i++)
			{
				BadAI = badEnemy[i].GetComponent<Enemy2AI>();
				BadAI.HasAttacked = true;
			}
		}
	}

	/// <summary>
	/// Mirrors entry with false, using the soldier list as found on the latest frame.
	/// </summary>
	void OnTriggerExit(Collider Other)    //level 3 script
	{
		if(Other.gameObject.tag == "Player")
		{
			DazAI = Dazbog.GetComponent<DazbogAI>();
			DazAI.CanChase = false;

			for(int i = 0; i < DazbogSoldier.Length; i++)
			{
				Dsoldiers = DazbogSoldier[i].GetComponent<Dazbog_Soldiers>();
				Dsoldiers.AttackKatya = false;
			}

			for(int i = 0; i < GoodEnemy.Length; i++)
			{
				GoodAI = GoodEnemy[i].GetComponent<Good_SoldierAI>();
				GoodAI.ifAttcked = false;
			}
			for(int i = 0; i < badEnemy.Length; i++)
			{
				BadAI = badEnemy[i].GetComponent<Enemy2AI>();
				BadAI.HasAttacked = false;
			}
		}
	}
}
