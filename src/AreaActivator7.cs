using UnityEngine;

/// <summary>
/// Area trigger for five soldiers, flagged on entry and cleared on exit.
/// </summary>
public class AreaActivator7 : MonoBehaviour {
	public SoldierAI soldierai;
	
	public GameObject[] Soldiers = new GameObject[5];
	
	void OnTriggerEnter(Collider Other)//WHEN PLAYER HITS THIS COLLIDER
	{
		if(Other.gameObject.tag == "Player")
		{
			// Fixed count of 5 must match the Soldiers array filled in the inspector.
			for (int i = 0; i < 5; i++)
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
			// Exit mirrors entry, so soldiers only act while the player is inside.
			for (int i = 0; i < 5; i++)
			{
				soldierai = Soldiers[i].GetComponent<SoldierAI>();
				soldierai.KatiyaEncountred = false;
			}
		}
	}
}
