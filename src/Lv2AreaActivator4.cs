/*
 * When a Player-tagged object enters, sets Activator1, raises the barrier and turns on AttackKatya
 * for the four DazbogSoldier entries, each carrying a Dazbog_Soldiers component.
 */
using UnityEngine;

public class Lv2AreaActivator4 : MonoBehaviour
{
	public GameObject Barrier;
	public bool Activator1;

	public GameObject[] DazbogSoldier = new GameObject[4];

	private Dazbog_Soldiers dsoldiers;


	void Start () //Level 2 Script
	{
		Activator1 = false;
		
	}
	
	void OnTriggerEnter(Collider Other)      // For level 2
	{
		if(Other.gameObject.tag == "Player")
		{
			Activator1 = true;
			Barrier.SetActive(true);

			for(int i = 0; i < 4; i++)
			{
				dsoldiers = DazbogSoldier[i].GetComponent<Dazbog_Soldiers>();
				dsoldiers.AttackKatya = true;
			}
		}
		
	}
}
