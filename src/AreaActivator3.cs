using UnityEngine;

/// <summary>
/// Area trigger for four soldiers, flagged on entry and cleared on exit.
/// </summary>
public class AreaActivator3 : MonoBehaviour {
	public SoldierAI soldierai;
	
	public GameObject[] Soldiers = new GameObject[4];
	
	void OnTriggerEnter(Collider Other)//WHEN PLAYER HITS THIS COLLIDER
	{
		if(Other.gameObject.tag == "Player")
		{
			// Loop length is fixed at 4 and must match the filled Soldiers array.
			for (int i = 0; i < 4; i++)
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
			for (int i = 0; i < 4; i++)
			{
				soldierai = Soldiers[i].GetComponent<SoldierAI>();
				soldierai.KatiyaEncountred = false;
			}
		}
	}
}
