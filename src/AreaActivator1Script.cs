using UnityEngine;

/// <summary>
/// Tells its three soldiers whether the player is inside this area, on entry and on exit.
/// </summary>
public class AreaActivator1Script : MonoBehaviour {
	
	
	public SoldierAI soldierai;
	public GameObject[] Soldiers = new GameObject[3];
	

	void OnTriggerEnter(Collider Other)//WHEN PLAYER HITS THIS COLLIDER
	{
		if(Other.gameObject.tag == "Player")
		{//ENCOUNTERED BOOL IN SOLDIERAI TRUE
			// Fixed count of 3; Soldiers needs three objects carrying SoldierAI or this throws.
			for(int i = 0; i < 3 ; i++)
			{
				soldierai = Soldiers[i].GetComponent<SoldierAI>();
				soldierai.KatiyaEncountred = true;
			}
		}
	}
	void OnTriggerExit(Collider Other)//WHEN PLAYER HITS THIS COLLIDER
	{
		if(Other.gameObject.tag == "Player")
		{//ENCOUNTERED BOOL IN SOLDIERAI FAKSE
			// Exit clears the flag for the same soldiers, so presence follows the player both
			// ways.
			for (int i = 0; i < 3; i++)
			{
				soldierai = Soldiers[i].GetComponent<SoldierAI>();
				soldierai.KatiyaEncountred = false;
			}
		}
	}

}
