using UnityEngine;

/// <summary>
/// Trigger that sets its two soldiers to attack and follow the player once the player enters the
/// area.
/// </summary>
public class GoodSoldierArea : MonoBehaviour {


	private Good_SoldierAI good_SoldierAI;//TO TAKE ACCESS TO THE SOLDER AI CLASS
	public NavMeshAgent Nav;//NAV AGENT
	public GameObject target;

	public GameObject[] Enemies1 = new GameObject[2];//TOTAL GOOD ENEMIES OFF THE GROUNP
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider Other)
	{
		//IF PLAYER GOT TOO GLOSE , GET REF TO THE SCRIPT AND IF AREA COLLIDER PLAYER HONED IN UNLOCKS
		//THE GOOD AI
		if(Other.gameObject.tag == "Player")
		{
			//ALL THE COUNT LEFT
			for(int i = 0; i < 2 ; i++)
			{
				//SKIP SOLDIERS ALREADY REMOVED
				if(Enemies1[i] == null)
					continue;
				//CACHCHING THE SOLIDERS
				good_SoldierAI = Enemies1[i].GetComponent<Good_SoldierAI>();
				//ENABLE TO CALL BY THE MAIN COLLIDER CLASS
				good_SoldierAI.ifAttcked = true;
				//FOLLOW PLAYER
				good_SoldierAI.EnemyFollowPlayer();
				
			}
		}
	}
}
