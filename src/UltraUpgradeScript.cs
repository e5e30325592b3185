/*
 * Runs a swipe-driven upgrade screen with four one-time upgrades, chosen by a SwipeControl's
 * currentValue: 0 chest, 1 arm, 2 leg and 3 sword. Start loads the balance and the ownership flags
 * from PlayerPrefs, where 1 means owned. On every frame, Update reloads the balance and Updation
 * shows the selected upgrade's label and price, then sets the can't-buy overlay and the upgraded
 * image from ownership and balance. OnBuyPressed marks the selected upgrade as owned, subtracts
 * its price and saves both keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class UltraUpgradeScript : MonoBehaviour
{
    public Text CoinText;
    public int CoinNumber;
    
    /// <summary>
    /// Ownership flags that are 1 when bought. Any other value, including 0 for a key never saved,
    /// counts as not owned.
    /// </summary>
    public int ChestUpgraded;
    public int ArmUpgraded;
    public int legUpgraded;
    public int SwordUpgraded;
    
    /// <summary>
    /// Name labels; Updation activates only the one that matches the selection.
    /// </summary>
    public GameObject ChestText;
    public GameObject ArmText;
    public GameObject LegText;
    public GameObject SwordText;
    public Text CostText;

    /// <summary>
    /// Assigned in Start from SwipeControlUpgrade, which must carry a SwipeControl.
    /// </summary>
    SwipeControl SControl;
    public GameObject SwipeControlUpgrade;


    /// <summary>
    /// Shown for an owned upgrade and for one the balance can't cover.
    /// </summary>
    public RawImage CantBuyButton;
    /// <summary>
    /// Shown only when the selected upgrade is owned.
    /// </summary>
    public Image UpgradedImg;
    
    // Start is called before the first frame update
    void Start()
    {
        CoinNumber = PlayerPrefs.GetInt("Coin");
        // Written once here; Update rewrites the label after each reload.
        CoinText.text = CoinNumber.ToString();
        ChestUpgraded = PlayerPrefs.GetInt("Chest");
        ArmUpgraded = PlayerPrefs.GetInt("Arm");
        legUpgraded = PlayerPrefs.GetInt("Leg");
        SwordUpgraded = PlayerPrefs.GetInt("Sword");
        SControl = SwipeControlUpgrade.GetComponent<SwipeControl>();
    }

   /// <summary>
   /// Called by Update on every frame. A value outside 0 to 3 matches no case and leaves the
   /// previous labels and images on screen.
   /// </summary>
   void Updation()
   {
       switch (SControl.currentValue)
        {
            case 0:
                ChestText.SetActive(true);
                ArmText.SetActive(false);
                LegText.SetActive(false);
                SwordText.SetActive(false);
                CostText.text = "10000";
                if(ChestUpgraded == 1)
                {
                    CantBuyButton.enabled = true;
                    UpgradedImg.enabled = true; 
                }
                else
                {
                    // The overlay is cleared here and then set again by the price check below, so
                    // the check's result is what remains. For example, 9999 coins shows the
                    // overlay and 10000 hides it.
                    CantBuyButton.enabled = false;
                    UpgradedImg.enabled = false;
                    if(CoinNumber >= 10000)
                    {
                        CantBuyButton.enabled = false;
                    }
                    else
                    {
                        CantBuyButton.enabled = true;
                    }
                }
                break;

            case 1:
                ChestText.SetActive(false);
                ArmText.SetActive(true);
                LegText.SetActive(false);
                SwordText.SetActive(false);
                CostText.text = "10000";
                if(ArmUpgraded == 1)
                {
                    CantBuyButton.enabled = true;
                    UpgradedImg.enabled = true;
                }
                else
                {
                    CantBuyButton.enabled = false;
                    UpgradedImg.enabled = false;
                     if(CoinNumber >= 10000)
                    {
                        CantBuyButton.enabled = false;
                    }
                    else
                    {
                        CantBuyButton.enabled = true;
                    }
                }
            break;

            case 2:
                ChestText.SetActive(false);
                ArmText.SetActive(false);
                LegText.SetActive(true);
                SwordText.SetActive(false);
                CostText.text = "10000";
                if(legUpgraded == 1)
                {
                    CantBuyButton.enabled = true;
                    UpgradedImg.enabled = true;
                }
                else
                {
                    CantBuyButton.enabled = false;
                    UpgradedImg.enabled = false;
                     if(CoinNumber >= 10000)
                    {
                        CantBuyButton.enabled = false;
                    }
                    else
                    {
                        CantBuyButton.enabled = true;
                    }
                }
            break;

            case 3:
                ChestText.SetActive(false);
                ArmText.SetActive(false);
                LegText.SetActive(false);
                SwordText.SetActive(true);
                // The sword costs 20000, and OnBuyPressed case 3 charges the same amount.
                CostText.text = "20000";
                if(SwordUpgraded == 1)
                {
                    CantBuyButton.enabled = true;
                    UpgradedImg.enabled = true;
                }
                else
                {
                    CantBuyButton.enabled = false;
                    UpgradedImg.enabled = false;
                    if(CoinNumber >= 20000)
                    {
                        CantBuyButton.enabled = false;
                    }
                    else
                    {
                        CantBuyButton.enabled = true;
                    }
                }
            break;
        }    
   }


    /// <summary>
    /// Public so that the buy button can call it. It has no balance or ownership check, so a
    /// repeat call charges the price again.
    /// </summary>
    public void OnBuyPressed()
    {   
        switch (SControl.currentValue)
        {
            case 0:
                ChestUpgraded = 1;
                CoinNumber = CoinNumber -10000;
                // Saved at once because Update replaces CoinNumber with the stored "Coin" value on
                // every frame.
                PlayerPrefs.SetInt("Coin",CoinNumber);
                // Start reads "Chest" back, so the upgrade still shows as owned in later sessions.
                PlayerPrefs.SetInt("Chest",ChestUpgraded);
            break;

            case 1:
                ArmUpgraded = 1;
                CoinNumber = CoinNumber -10000;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("Arm",ArmUpgraded); 
            break;

            case 2:
                legUpgraded = 1;
                CoinNumber = CoinNumber -10000;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("Leg",legUpgraded);
            break;

            case 3:
                SwordUpgraded = 1;
                CoinNumber = CoinNumber -20000;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("Sword",SwordUpgraded);
            break;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Reloaded before Updation so the overlay reflects the stored balance.
        CoinNumber = PlayerPrefs.GetInt("Coin");
        Updation();
        CoinText.text = CoinNumber.ToString();
    }

}
