/*
 * Sets HasAttacked on the Enemy2AI of the first three Soldiers when a Player-tagged object enters.
 */
using UnityEngine;

public class Lvl4Area1 : MonoBehaviour
{
	public GameObject[] Soldiers = new GameObject[3];
	public Enemy2AI soldierai;

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			for(int i = 0; i < 3; i++)
			{
				soldierai = Soldiers[i].GetComponent<Enemy2AI>();
				soldierai.HasAttacked = true;
			}
		}
	}
}
