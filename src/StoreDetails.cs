using UnityEngine;

/// <summary>
/// The coin total that pickups add to and the shops spend. It is the saved "Coin" value, so every
/// screen that writes "Coin" through PlayerPrefs stays in step with it.
/// </summary>
public class StoreDetails : MonoBehaviour
{
	public static int CoinsNumber
	{
		get { return PlayerPrefs.GetInt("Coin"); }
		set { PlayerPrefs.SetInt("Coin", value); }
	}
}
