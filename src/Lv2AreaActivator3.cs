/*
 * Sets Activator1 and raises the barrier when a Player-tagged object enters; Start clears the
 * flag.
 */
using UnityEngine;

public class Lv2AreaActivator3 : MonoBehaviour
{
	public GameObject Barrier;
	public bool Activator1;
	// Use this for initialization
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
