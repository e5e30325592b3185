/*
 * Runs a six-item shop carousel whose coin balance and owned counts live in PlayerPrefs. Each
 * frame Update reloads the balance and counts, Updation shows the selected item with its two ring
 * neighbours, its cost and its count, and StoreShop chooses which of the two buy-button objects is
 * active. LeftMove and RightMove, called from the A and D keys or from outside, step
 * shopItemNumber around the ring 0 to 5. Buy spends coins and writes the new values to
 * PlayerPrefs, so the next frame's reload picks them up.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
public class NewShopScript : MonoBehaviour
{
	public Text coinText;

	[SerializeField]
	int coinNumber;

	public Text CostText;

	public Text ChargeAmount;

	/// <summary>
	/// Buy_Active and Buy_Deactive are shown one at a time; for items 0 to 5, StoreShop activates
	/// exactly one of them each frame.
	/// </summary>
	public GameObject Buy_Active;

	public GameObject Buy_Deactive;


	/// <summary>
	/// Display strings for the six items. The same numbers are repeated as literals in Buy and
	/// StoreShop, so a price change has to be made in all three places to stay consistent.
	/// </summary>
	string HealthCost = "Cost : 100";

	string EnergyCost = "Cost : 70";

	string WhiteGemCost = "Cost : 500";

	string YellowGemCost = "Cost : 1000";

	string GreenGemCost = "Cost : 5000";

	string BlueGemCost = "Cost : 10000";

	[SerializeField]
	Image PicHealth;

	[SerializeField]
	Image PicEnergy;

	[SerializeField]
	Image PicWhiteGem;

	[SerializeField]
	Image PicYellowGem;

	[SerializeField]
	Image PicGreenGem;

	[SerializeField]
	Image PicBlueGem;

	[SerializeField]
	Image PreviousHealth;

	[SerializeField]
	Image PreviousEnergy;

	[SerializeField]
	Image PreviousWhiteGem;

	[SerializeField]
	Image PreviousYellowGem;

	[SerializeField]
	Image PreviousGreenGem;

	[SerializeField]
	Image PreviousBlueGem;

	[SerializeField]
	Image NextHealth;

	[SerializeField]
	Image NextEnergy;

	[SerializeField]
	Image NextWhiteGem;

	[SerializeField]
	Image NextYellowGem;

	[SerializeField]
	Image NextGreenGem;

	[SerializeField]
	Image NextBlueGem;
	/// <summary>
	/// Index of the selected item: 0 Health, 1 Energy, 2 WhiteGem, 3 YellowGem, 4 GreenGem, 5
	/// BlueGem, matching the cases in Updation, Buy and StoreShop. A value outside 0 to 5 matches
	/// no case, so those three switches do nothing.
	/// </summary>
	public int shopItemNumber;

	public float MinSwipeDistance;

	public Vector2 StartPos;

	int Count;

	/// <summary>
	/// Owned counts per item, loaded from PlayerPrefs. Energy is stored under the "Mana" key; each
	/// of the others uses a key named after its item.
	/// </summary>
	public int HealthCharge;
	public int EnergyCharge;
	public int WhiteGemCharge;
	public int YellowGemCharge;
	public int GreenGemCharge;
	public int BlueGemCharge;



	// Use this for initialization
	void Start()
	{
		// Update replaces this text with the stored "Coin" value every frame.
		coinText.text = StoreDetails.CoinsNumber.ToString ();

		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so with no saved data the
		// balance and every count start at zero.
		coinNumber = PlayerPrefs.GetInt ("Coin");

		HealthCharge = PlayerPrefs.GetInt ("Health");
		EnergyCharge = PlayerPrefs.GetInt ("Mana");
		WhiteGemCharge = PlayerPrefs.GetInt ("WhiteGem");
		YellowGemCharge = PlayerPrefs.GetInt ("YellowGem");
		GreenGemCharge = PlayerPrefs.GetInt ("GreenGem");
		BlueGemCharge = PlayerPrefs.GetInt ("BlueGem");
	}

	/// <summary>
	/// Each case enables the selected item's picture plus the previous and next items' pictures,
	/// then disables the other fifteen images, so nothing from the last selection stays visible.
	/// The ring wraps: item 0 shows BlueGem as previous, and item 5 shows Health as next.
	/// </summary>
	void Updation()
	{
		switch (shopItemNumber) {
		case 0:

			PicHealth.enabled = true;
			PreviousBlueGem.enabled = true;
			NextEnergy.enabled = true;
			CostText.text = HealthCost;
			ChargeAmount.text = HealthCharge.ToString ();


			PicEnergy.enabled = false;
			PicBlueGem.enabled = false;


			PicWhiteGem.enabled = false;
			PicYellowGem.enabled = false;
			PicGreenGem.enabled = false;
			PreviousEnergy.enabled = false;
			PreviousGreenGem.enabled = false;
			PreviousHealth.enabled = false;
			PreviousWhiteGem.enabled = false;
			PreviousYellowGem.enabled = false;
			NextBlueGem.enabled = false;
			NextHealth.enabled = false;
			NextWhiteGem.enabled = false;
			NextYellowGem.enabled = false;
			NextGreenGem.enabled = false;
			break;
		case 1:
			PicEnergy.enabled = true;
			PreviousHealth.enabled = true;
			NextWhiteGem.enabled = true;

			CostText.text = EnergyCost;
			ChargeAmount.text = EnergyCharge.ToString ();


			PicHealth.enabled = false;
			PicBlueGem.enabled = false;
		

			PicWhiteGem.enabled = false;
			PicYellowGem.enabled = false;
			PicGreenGem.enabled = false;
			PreviousEnergy.enabled = false;
			PreviousGreenGem.enabled = false;

			PreviousBlueGem.enabled = false;

			PreviousWhiteGem.enabled = false;
			PreviousYellowGem.enabled = false;
		
			NextBlueGem.enabled = false;
			NextHealth.enabled = false;
		
			NextEnergy.enabled = false;
			NextYellowGem.enabled = false;
			NextGreenGem.enabled = false;
			break;
		case 2:
			PicWhiteGem.enabled = true;
			PreviousEnergy.enabled = true;
			NextYellowGem.enabled = true;

			CostText.text = WhiteGemCost;
			ChargeAmount.text = WhiteGemCharge.ToString ();


			PicEnergy.enabled = false;
			PicBlueGem.enabled = false;
			PicHealth.enabled = false;
			PicYellowGem.enabled = false;
			PicGreenGem.enabled = false;
			PreviousBlueGem.enabled = false;
			PreviousGreenGem.enabled = false;
			PreviousHealth.enabled = false;
			PreviousWhiteGem.enabled = false;
			PreviousYellowGem.enabled = false;
			NextBlueGem.enabled = false;
			NextHealth.enabled = false;
			NextWhiteGem.enabled = false;
			NextEnergy.enabled = false;
			NextGreenGem.enabled = false;
			break;
		case 3:
			PicYellowGem.enabled = true;
			PreviousWhiteGem.enabled = true;
			NextGreenGem.enabled = true;

			CostText.text = YellowGemCost;
			ChargeAmount.text = YellowGemCharge.ToString ();


			PicEnergy.enabled = false;
			PicBlueGem.enabled = false;
			PicWhiteGem.enabled = false;
			PicHealth.enabled = false;
			PicGreenGem.enabled = false;
			PreviousEnergy.enabled = false;
			PreviousGreenGem.enabled = false;
			PreviousHealth.enabled = false;
			PreviousBlueGem.enabled = false;
			PreviousYellowGem.enabled = false;
			NextBlueGem.enabled = false;
			NextHealth.enabled = false;
			NextWhiteGem.enabled = false;
			NextYellowGem.enabled = false;
			NextEnergy.enabled = false;
			break;
		case 4:
			PicGreenGem.enabled = true;
			PreviousYellowGem.enabled = true;
			NextBlueGem.enabled = true;

			CostText.text = GreenGemCost;
			ChargeAmount.text = GreenGemCharge.ToString ();


			PicEnergy.enabled = false;
			PicBlueGem.enabled = false;
			PicWhiteGem.enabled = false;
			PicYellowGem.enabled = false;
			PicHealth.enabled = false;
			PreviousEnergy.enabled = false;
			PreviousGreenGem.enabled = false;
			PreviousHealth.enabled = false;
			PreviousWhiteGem.enabled = false;
			PreviousBlueGem.enabled = false;
			NextEnergy.enabled = false;
			NextHealth.enabled = false;
			NextWhiteGem.enabled = false;
			NextYellowGem.enabled = false;
			NextGreenGem.enabled = false;
			break;
		case 5:
			PicBlueGem.enabled = true;
			PreviousGreenGem.enabled = true;
			NextHealth.enabled = true;

			CostText.text = BlueGemCost;
			ChargeAmount.text = BlueGemCharge.ToString ();


			PicEnergy.enabled = false;
			PicHealth.enabled = false;
			PicWhiteGem.enabled = false;
			PicYellowGem.enabled = false;
			PicGreenGem.enabled = false;
			PreviousEnergy.enabled = false;
			PreviousBlueGem.enabled = false;
			PreviousHealth.enabled = false;
			PreviousWhiteGem.enabled = false;
			PreviousYellowGem.enabled = false;
			NextBlueGem.enabled = false;
			NextEnergy.enabled = false;
			NextWhiteGem.enabled = false;
			NextYellowGem.enabled = false;
			NextGreenGem.enabled = false;
			break;

		}
	
	}

	/// <summary>
	/// Adds one to the selected item's count, subtracts its price and saves both values. No balance
	/// check is made here; the affordability test is in StoreShop. Example: with 250 coins, 3
	/// Health and item 0 selected, the result is 150 coins and 4 Health.
	/// </summary>
	public void Buy()
	{
		switch(shopItemNumber)
		{
		case 0:
			HealthCharge++;
			coinNumber -= 100;
			// Saving matters because Update overwrites coinNumber and the counts from PlayerPrefs
			// on the next frame.
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("Health", HealthCharge);
			break;
		case 1:
			EnergyCharge++;
			coinNumber -= 70;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("Mana", EnergyCharge);
			break;
		case 2:
			WhiteGemCharge++;
			coinNumber -= 500;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("WhiteGem", WhiteGemCharge);
			break;
		case 3:
			YellowGemCharge++;
			coinNumber -= 1000;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("YellowGem", YellowGemCharge);
			break;
		case 4:
			GreenGemCharge++;
			coinNumber -= 5000;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("GreenGem", GreenGemCharge);
			break;
		case 5:
			BlueGemCharge++;
			coinNumber -= 10000;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("BlueGem", BlueGemCharge);
			break;
		}

	}	
		
	public void Back()
	{
		
	}

	/// <summary>
	/// Activates Buy_Active when coinNumber is at least the selected price, and Buy_Deactive
	/// otherwise. The test is &gt;=, so an exact balance is enough. Example: 70 coins allows Energy
	/// (item 1) but not Health (item 0, price 100).
	/// </summary>
	void StoreShop()
	{
		switch (shopItemNumber) 
		{
		case 0:
			if (coinNumber >= 100) 
			{
				Buy_Active.SetActive (true);
				Buy_Deactive.SetActive (false);
			} 
			else
			{
				Buy_Active.SetActive (false);
				Buy_Deactive.SetActive (true);
			}
			break;

		case 1:
			if (coinNumber >= 70) 
			{
				Buy_Active.SetActive (true);
				Buy_Deactive.SetActive (false);
			} 
			else
			{
				Buy_Active.SetActive (false);
				Buy_Deactive.SetActive (true);
			}
			break;
		case 2:
			if (coinNumber >= 500) 
			{
				Buy_Active.SetActive (true);
				Buy_Deactive.SetActive (false);
			} 
			else
			{
				Buy_Active.SetActive (false);
				Buy_Deactive.SetActive (true);
			}
			break;
		case 3:
			if (coinNumber >= 1000) 
			{
				Buy_Active.SetActive (true);
				Buy_Deactive.SetActive (false);
			} 
			else
			{
				Buy_Active.SetActive (false);
				Buy_Deactive.SetActive (true);
			}
			break;
		case 4:
			if (coinNumber >= 5000) 
			{
				Buy_Active.SetActive (true);
				Buy_Deactive.SetActive (false);
			} 
			else
			{
				Buy_Active.SetActive (false);
				Buy_Deactive.SetActive (true);
			}
			break;
		case 5:
			if (coinNumber >= 10000) 
			{
				Buy_Active.SetActive (true);
				Buy_Deactive.SetActive (false);
			} 
			else
			{
				Buy_Active.SetActive (false);
				Buy_Deactive.SetActive (true);
			}
			break;
		}
	}

	public void LeftMove()
	{
		// Wraps at the left end: from 0 it becomes -1, which is reset to 5.
		shopItemNumber--;

		if (shopItemNumber < 0)
		{
			shopItemNumber = 5;

		}
	}

	public void RightMove()
	{
		// Wraps at the right end: from 5 it becomes 6, which is reset to 0.
		shopItemNumber++;
		if (shopItemNumber >= 6) {
			shopItemNumber = 0;
		}
	}

	/// <summary>
	/// Reloads state before drawing so the display matches PlayerPrefs. Keys are read after
	/// Updation and StoreShop, so an A or D press shows on the following frame.
	/// </summary>
	void Update()
	{
		coinNumber = PlayerPrefs.GetInt ("Coin");

		coinText.text = PlayerPrefs.GetInt ("Coin").ToString ();
		HealthCharge = PlayerPrefs.GetInt ("Health");
		EnergyCharge = PlayerPrefs.GetInt ("Mana");
		WhiteGemCharge = PlayerPrefs.GetInt ("WhiteGem");
		YellowGemCharge = PlayerPrefs.GetInt ("YellowGem");
		GreenGemCharge =PlayerPrefs.GetInt ("GreenGem");
		BlueGemCharge = PlayerPrefs.GetInt ("BlueGem");

		Updation ();
		StoreShop ();

		if (Input.GetKeyDown (KeyCode.A)) 
		{
			LeftMove ();
		}
		if (Input.GetKeyDown (KeyCode.D)) 
		{
			RightMove ();
		}
	}


}
