/*
 * Runs a four-item upgrade carousel in which each upgrade is bought once and recorded as a flag of
 * 1 in PlayerPrefs. Update reloads the balance and flags every frame, and Updation shows the
 * selected item with its ring neighbours and cost. StoreShop allows buying only when the balance
 * covers the price and the flag is not 1. Buy spends the coins and sets the flag, and LeftMove and
 * RightMove cycle shopItemNumber through 0 to 3.
 */
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
public class NewUpgradeScript : MonoBehaviour
{
	public Text coinText;

	[SerializeField]
	int coinNumber;

	public Text CostText;

	public Text ChargeAmount;

	public GameObject Buy_Active;

	public GameObject Buy_Deactive;


	string ChestCost = "Cost : 10000";

	string ArmCost = "Cost : 10000";

	string LegsCost = "Cost : 10000";

	string SwordCost = "Cost : 20000";

	[SerializeField]
	Image Chest;

	[SerializeField]
	Image Arm;

	[SerializeField]
	Image Legs;

	[SerializeField]
	Image Sword;


	[SerializeField]
	Image PreviousChest;

	[SerializeField]
	Image PreviousArm;

	[SerializeField]
	Image PreviousLegs;

	[SerializeField]
	Image PreviousSword;

	[SerializeField]
	Image NextChest;

	[SerializeField]
	Image NextArm;

	[SerializeField]
	Image NextLegs;

	[SerializeField]
	Image NextSword;

	/// <summary>
	/// 0 Chest, 1 Arm, 2 Legs, 3 Sword; the previous item of 0 is Sword, and the next item of 3 is
	/// Chest.
	/// </summary>
	public int shopItemNumber;

	public GameObject ToBeDisabled1;
	public GameObject ToBeDisabled2;

	int Count;

	/// <summary>
	/// Ownership flags: 1 means bought. Any other value, including the 0 that GetInt returns for a
	/// missing key, means not bought. Legs uses the "Leg" key.
	/// </summary>
	public int ChestUpgraded;
	public int ArmUpgraded;
	public int legUpgraded;
	public int SwordUpgraded;



	// Use this for initialization
	void Start()
	{
		// Both objects are switched off once at start; nothing in this class turns them back on.
		ToBeDisabled1.SetActive (false);
		ToBeDisabled2.SetActive (false);
		coinText.text = StoreDetails.CoinsNumber.ToString ();

		coinNumber = PlayerPrefs.GetInt ("Coin");

		ChestUpgraded = PlayerPrefs.GetInt ("Chest");
		ArmUpgraded = PlayerPrefs.GetInt ("Arm");
		legUpgraded = PlayerPrefs.GetInt ("Leg");
		SwordUpgraded = PlayerPrefs.GetInt ("Sword");
	}

	/// <summary>
	/// Each case enables three images and disables the other nine. ChargeAmount is never written
	/// here, so it keeps whatever text it already had.
	/// </summary>
	void Updation()
	{
		switch (shopItemNumber) {
		case 0:

			Chest.enabled = true;
			PreviousSword.enabled = true;
			NextArm.enabled = true;
			CostText.text = ChestCost;



			Arm.enabled = false;
			Legs.enabled = false;
			Sword.enabled = false;
			PreviousArm.enabled = false;
			PreviousLegs.enabled = false;
			PreviousChest.enabled = false;
			NextLegs.enabled = false;
			NextSword.enabled = false;
			NextChest.enabled = false;
			break;
		case 1:
			Arm.enabled = true;
			PreviousChest.enabled = true;
			NextLegs.enabled = true;

			CostText.text = ArmCost;


			Chest.enabled = false;
			Legs.enabled = false;
			Sword.enabled = false;
			PreviousSword.enabled = false;
			PreviousLegs.enabled = false;
			PreviousArm.enabled = false;

			NextArm.enabled = false;
			NextSword.enabled = false;
			NextChest.enabled = false;
			break;
		case 2:
			Legs.enabled = true;
			PreviousArm.enabled = true;
			NextSword.enabled = true;

			CostText.text = LegsCost;


			Arm.enabled = false;
			Chest.enabled = false;
			Sword.enabled = false;
			PreviousSword.enabled = false;
			PreviousLegs.enabled = false;
			PreviousChest.enabled = false;
			NextLegs.enabled = false;
			NextArm.enabled = false;
			NextChest.enabled = false;
			break;
		case 3:
			Sword.enabled = true;
			PreviousLegs.enabled = true;
			NextChest.enabled = true;

			CostText.text = SwordCost;


			Arm.enabled = false;
			Legs.enabled = false;
			Chest.enabled = false;
			PreviousSword.enabled = false;
			PreviousArm.enabled = false;
			PreviousChest.enabled = false;
			NextLegs.enabled = false;
			NextSword.enabled = false;
			NextArm.enabled = false;
			break;

		}

	}

	/// <summary>
	/// Sets the selected flag to 1 and subtracts the price without checking the balance or the
	/// flag; those checks are in StoreShop's button choice. Example: 25000 coins with Sword
	/// selected leave 5000 coins and store Sword as 1.
	/// </summary>
	public void Buy()
	{
		switch(shopItemNumber)
		{
		case 0:
			ChestUpgraded=1;
			coinNumber -= 10000;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("Chest", ChestUpgraded);
			break;
		case 1:
			ArmUpgraded=1;
			coinNumber -= 10000;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("Arm", ArmUpgraded);
			break;
		case 2:
			legUpgraded = 1;
			coinNumber -= 10000;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("Leg", legUpgraded);
			break;
		case 3:
			SwordUpgraded = 1;
			coinNumber -= 20000;
			PlayerPrefs.SetInt ("Coin", coinNumber);
			PlayerPrefs.SetInt ("Sword", SwordUpgraded );
			break;
		}

	}	

	public void Back()
	{

	}

	/// <summary>
	/// Both conditions must hold. For example, with 15000 coins and Arm already 1, Buy_Deactive is
	/// shown for Arm even though the balance covers 10000.
	/// </summary>
	void StoreShop()
	{
		switch (shopItemNumber) 
		{
		case 0:
			if (coinNumber >= 10000 && ChestUpgraded!=1) 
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
			if (coinNumber >= 10000 && ArmUpgraded != 1)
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
			if (coinNumber >= 10000 && legUpgraded != 1) 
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
			if (coinNumber >= 20000 && SwordUpgraded!= 1) 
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
		// Going below 0 wraps to 3, the last upgrade.
		shopItemNumber--;

		if (shopItemNumber < 0)
		{
			shopItemNumber = 3;

		}
	}

	public void RightMove()
	{
		// Going past 3 wraps to 0.
		shopItemNumber++;
		if (shopItemNumber >= 4) {
			shopItemNumber = 0;
		}
	}

	/// <summary>
	/// Same per-frame reload as the shop: PlayerPrefs holds the state, and an A or D press shows on
	/// the next frame.
	/// </summary>
	void Update()
	{
		coinNumber = PlayerPrefs.GetInt ("Coin");

		coinText.text = PlayerPrefs.GetInt ("Coin").ToString ();

		ChestUpgraded = PlayerPrefs.GetInt ("Chest");
		ArmUpgraded = PlayerPrefs.GetInt ("Arm");
		legUpgraded = PlayerPrefs.GetInt ("Leg");
		SwordUpgraded= PlayerPrefs.GetInt ("Sword");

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
