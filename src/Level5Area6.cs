/*
 * Raises Barrier3 when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class Level5Area6 : MonoBehaviour 
{
	public GameObject Barrier3;

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Barrier3.SetActive(true);
		}
	}
}
