using UnityEngine;

public class Coin25Script : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Pickup worth 25 coins; on "Lvl6" each pickup also counts as one enemy killed.
	/// </summary>
	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{//DESTROY SELF ONCE HIT BY PLAYER && UPDATE COIN NUMBER

            if (Application.loadedLevelName == "Lvl6")
            {
                // Only in "Lvl6" does a coin raise the kill counter.
                GMLevel6.EnemiesKilledCount++;
            }
			StoreDetails.CoinsNumber += 25;
			PlayerPrefs.SetInt("Coin", StoreDetails.CoinsNumber);
			Destroy (gameObject);
		}
	}
}
