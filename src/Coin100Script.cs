using UnityEngine;


/// <summary>
/// Pickup worth 100 coins; the new total is saved at once so it survives a scene change.
/// </summary>
public class Coin100Script : MonoBehaviour {

	
	
	// Use this for initialization
	void Start () {
		
	}

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{//DESTROY SELF ONCE HIT BY PLAYER && UPDATE COIN NUMBER
			
			// The static total and the saved "Coin" key are kept equal by writing both together.
			StoreDetails.CoinsNumber += 100;
			PlayerPrefs.SetInt("Coin", StoreDetails.CoinsNumber);
			Destroy (gameObject);
		}
	}
}
