using UnityEngine;

/// <summary>
/// Pickup worth 50 coins; like the other coins it updates the static total and the saved key
/// together.
/// </summary>
public class Coin50Script : MonoBehaviour {



	
	// Use this for initialization
	void Start () {
		
	}
	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{//DESTROY SELF ONCE HIT BY PLAYER && UPDATE COIN NUMBER
			
			StoreDetails.CoinsNumber += 50;
			PlayerPrefs.SetInt("Coin", StoreDetails.CoinsNumber);
			Destroy (gameObject);
		}
	}

}
