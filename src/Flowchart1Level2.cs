using UnityEngine;

/// <summary>
/// Trigger that switches on the level 2 first flowchart when the player enters.
/// </summary>
public class Flowchart1Level2 : MonoBehaviour {

	public GameObject FF1;
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider Other)//WHEN PLAYER HITS THIS COLLIDER
	{
		if(Other.gameObject.tag == "Player")
		{//ACTIVATE THE FLOWCHART
			FF1.SetActive(true);
		}
	}
}
