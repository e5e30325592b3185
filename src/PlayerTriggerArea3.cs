/*
 * Switches the good soldiers' ifAttcked and the bad soldiers' HasAttacked on while a Player-tagged
 * object is inside this trigger, and off when it leaves.
 */
using UnityEngine;

public class PlayerTriggerArea3 : MonoBehaviour 
{

	public GameObject[] GoodEnemy = new GameObject[1];
	public GameObject[] badEnemy = new GameObject[1];
	private Good_SoldierAI GoodAI;
	private Enemy2AI BadAI;

	void OnTriggerEnter(Collider Other)    //level 3 script
	{
		if(Other.gameObject.tag == "Player")
		{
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
	/// Clears the same flags set on entry, looping over the full inspector arrays, which default to
	/// one soldier each.
	/// </summary>
	void OnTriggerExit(Collider Other)    //level 3 script
	{
		if(Other.gameObject.tag == "Player")
		{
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
