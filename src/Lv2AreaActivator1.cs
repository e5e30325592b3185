/*
 * When an object tagged Player enters this trigger, it sets Activator1 and switches the barrier
 * on.
 */
using UnityEngine;

public class Lv2AreaActivator1 : MonoBehaviour {

	public GameObject Barrier;
	public bool Activator1;
	// Use this for initialization
	void Start () {
		Activator1 = false;
	}

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			Activator1 = true;
			Barrier.SetActive(true);
		}
	}


}
