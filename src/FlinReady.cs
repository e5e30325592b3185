using UnityEngine;

/// <summary>
/// Trigger zone that switches on the Flin object the first time the player walks in; it never turns
/// it off.
/// </summary>
public class FlinReady : MonoBehaviour {
	// object activated when the player reaches this zone
	public GameObject Flin;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter(Collider Other)
	{
		//TRUE BY BOXCOLLIDER BLOCK OF FLIN IF THE TAG IS PLAYER
		if(Other.gameObject.tag == "Player")
		{
			//ACTIVATE FLIN
			Flin.SetActive(true);
		}
	}
}
