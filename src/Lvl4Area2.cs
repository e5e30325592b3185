/*
 * When a Player-tagged object enters, the first four Soldiers' Enemy2AI components get HasAttacked
 * set.
 */
using UnityEngine;

public class Lvl4Area2 : MonoBehaviour 
{
	public GameObject[] Soldiers = new GameObject[4];
	public Enemy2AI soldierai;

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			for(int i = 0; i < 4; i++)
			{
				soldierai = Soldiers[i].GetComponent<Enemy2AI>();
				soldierai.HasAttacked = true;
			}
		}
	}
}
