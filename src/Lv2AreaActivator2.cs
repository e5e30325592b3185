/*
 * Raises its barrier and sets Activator1 once a Player-tagged object enters this trigger.
 */
using UnityEngine;

public class Lv2AreaActivator2 : MonoBehaviour
{
	public GameObject Barrier;
	public bool Activator1;


	void Start ()
	{
		Activator1 = false;
		
	}

	void OnTriggerEnter(Collider Other)      // For level 2
	{
		if(Other.gameObject.tag == "Player")
		{
			Activator1 = true;
			Barrier.SetActive(true);
		}
		
	}


}
