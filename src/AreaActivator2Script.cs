using UnityEngine;

/// <summary>
/// Same area trigger as the first activator, with its own three soldiers.
/// </summary>
public class AreaActivator2Script : MonoBehaviour {
	
	
	
	public SoldierAI soldierai;

	public GameObject[] Soldiers = new GameObject[3];
	
	void OnTriggerEnter(Collider Other)//WHEN PLAYER HITS THIS COLLIDER
	{
		if(Other.gameObject.tag == "Player")
		{
			// Fixed 3, so the array must keep three SoldierAI holders.
			for (int i = 0; i < 3; i++)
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
			// Leaving the area clears the encounter flag for the same three soldiers.
			for (int i = 0; i < 3; i++)
			{
				soldierai = Soldiers[i].GetComponent<SoldierAI>();
				soldierai.KatiyaEncountred = false;
			}
		}
	}
	
}
