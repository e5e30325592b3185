/*
 * Runs a swipe-driven shop in which a SwipeControl's currentValue picks one of six items: 0
 * health, 1 mana, then white, yellow, green and blue gems. Start loads the coin balance and the
 * owned counts from PlayerPrefs. On every frame, Update reloads the balance, Updation shows the
 * selected item's price and count and sets a can't-buy overlay, and the coin label is refreshed.
 * OnBuyPressed adds one of the selected item, subtracts its price and saves both keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class UltraShopScript : MonoBehaviour
{   
    public Text CoinText;
    public int CoinNumber;

    public int HealthCharge;
    public int EnergyCharge;
    public int WhiteGemCharge;
    public int GreenGemCharge;
    public int YellowGemCharge;
    public int BlueGemCharge;

    /// <summary>
    /// Price of the selected item, set as fixed text in each Updation case.
    /// </summary>
    public Text CostText;
    public Text ChargeAmount;
    /// <summary>
    /// Assigned in Start from SwipeControlShop, so Updation and OnBuyPressed rely on Start having
    /// run and on that object carrying a SwipeControl.
    /// </summary>
    SwipeControl SControl;
    public GameObject SwipeControlShop;
    /// <summary>
    /// Overlay that is enabled when the balance is below the selected item's price.
    /// </summary>
    public RawImage CantBuyButton;
    
    // Start is called before the first frame update
    void Start()
    {
        // The coin total is read here and again every frame, so changes made by other screens
        // are picked up before the next purchase.
        CoinNumber = PlayerPrefs.GetInt("Coin");

        HealthCharge = PlayerPrefs.GetInt("Health");
        EnergyCharge = PlayerPrefs.GetInt("Mana");
        WhiteGemCharge = PlayerPrefs.GetInt("WhiteGem");
        YellowGemCharge = PlayerPrefs.GetInt("YellowGem");
        GreenGemCharge = PlayerPrefs.GetInt("GreenGem");
        BlueGemCharge = PlayerPrefs.GetInt("BlueGem");

        SControl = SwipeControlShop.GetComponent<SwipeControl>();
    }

    /// <summary>
    /// Called from Update after the balance reload. A currentValue outside 0 to 5 matches no case
    /// and leaves the texts and overlay as they were.
    /// </summary>
    void Updation()
    {
        switch (SControl.currentValue)
        {
            case 0:
                CostText.text = "100";
                ChargeAmount.text = HealthCharge.ToString();
                // Coins that cover the price hide the can't-buy overlay. For example, with 100
                // coins Health can be bought.
                if(CoinNumber>=100)
                {
                    CantBuyButton.enabled = false;
                }
                else
                {
                    CantBuyButton.enabled = true;
                }
                break;  

            case 1:
                CostText.text = "70";
                ChargeAmount.text = EnergyCharge.ToString();
                if(CoinNumber>=70)
                {
                    CantBuyButton.enabled = false;
                }
                else
                {
                    CantBuyButton.enabled = true;
                }
                break;

            case 2:
                CostText.text = "500";
                ChargeAmount.text = WhiteGemCharge.ToString();
                if(CoinNumber >= 500)
                {
                    CantBuyButton.enabled = false;
                }
                else
                {
                    CantBuyButton.enabled = true;
                }
                break;
                    
            case 3:
                CostText.text = "1000";
                ChargeAmount.text = YellowGemCharge.ToString();
                if(CoinNumber >= 1000)
                {
                    CantBuyButton.enabled = false;
                }
                else
                {
                    CantBuyButton.enabled = true;
                }
                break;
            // Cases 4 and 5 show 5000 and 10000. OnBuyPressed charges the same amounts for the
            // same cases, and the two switches must stay matched.
            case 4:
                CostText.text = "5000";
                ChargeAmount.text = GreenGemCharge.ToString();
                if( CoinNumber >= 5000)
                {
                    CantBuyButton.enabled = false;
                }
                else
                {
                    CantBuyButton.enabled = true;
                }
                break;
            case 5:
                CostText.text = "10000";
                ChargeAmount.text = BlueGemCharge.ToString();
                if(CoinNumber >= 10000)
                {
                    CantBuyButton.enabled = false;
                }
                else
                {
                    CantBuyButton.enabled = true;
                }
                break;

        
        }
    }

  

    /// <summary>
    /// Each case must charge the same price that the matching Updation case checks. For example, at
    /// 600 coins with case 2 selected, one press stores 100 coins and one more white gem.
    /// </summary>
    public void OnBuyPressed()
    {
        switch (SControl.currentValue)
        {
            case 0:
                HealthCharge++;
                CoinNumber = CoinNumber - 100;
                // Saved at once because Update overwrites CoinNumber from this key on the next
                // frame.
                PlayerPrefs.SetInt("Coin", CoinNumber);
                PlayerPrefs.SetInt("Health",HealthCharge);
                break;

            case 1:
                EnergyCharge++;
                CoinNumber = CoinNumber -70;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("Mana",EnergyCharge);
                break;
            
            case 2:
                WhiteGemCharge++;
                CoinNumber = CoinNumber -500;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("WhiteGem",WhiteGemCharge);
                break;

            case 3:
                YellowGemCharge++;
                CoinNumber = CoinNumber -1000;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("YellowGem",YellowGemCharge);
                break;

            case 4:
                GreenGemCharge++;
                CoinNumber = CoinNumber - 5000;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("GreenGem",GreenGemCharge);
                break;

            case 5:
                BlueGemCharge++;
                CoinNumber = CoinNumber -10000;
                PlayerPrefs.SetInt("Coin",CoinNumber);
                PlayerPrefs.SetInt("BlueGem",BlueGemCharge);
                break;    
        }
    }
    // Update is called once per frame
    void Update()
    {   
        // Reloaded first so Updation compares prices against the stored balance, including changes
        // made since the last frame.
        CoinNumber = PlayerPrefs.GetInt("Coin");
        Updation();
        CoinText.text = CoinNumber.ToString();
    }
}
