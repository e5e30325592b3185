/*
 * Runs a coin shop screen for health, mana and four gems, keeping the owned counts and the coin
 * balance in PlayerPrefs. Start loads the stored counts. Each public Buy method adds one item,
 * subtracts its price from StoreDetails.CoinsNumber and writes both values back. Update then
 * refreshes each row's count text and swaps its active and inactive images by whether the coins
 * cover the price. A purchase moves coins one way: the buy methods write the "Coin" key from
 * StoreDetails.CoinsNumber, and Update reads that key back into CoinsCount and the coin label.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreScript : MonoBehaviour
{   
    /// <summary>
    /// Label for the coin balance; Update rewrites it from the "Coin" key on every call.
    /// </summary>
    public Text CoinCount;
    /// <summary>
    /// Balance used by the price checks. Update runs the checks before it reloads this value, so
    /// they use the value read on the previous call.
    /// </summary>
    public int CoinsCount;
    //=======================
    [SerializeField]
    Image HealthBuyActive;
    [SerializeField]
    Image HealthBuyDeActive;
    //=======================
    [SerializeField]
    Image ManaBuyActive;
    [SerializeField]
    Image ManaBuyDeActive;
    //=======================
    [SerializeField]
    Image WhiteGemBuyActive;
    [SerializeField]
    Image WhiteGemBuyDeActive;
    //=======================
    [SerializeField]
    Image YellowGemBuyActive;
    [SerializeField]
    Image YellowGemBuyDeActive;
    //=======================
    [SerializeField]
    Image GreenGemBuyActive;
    [SerializeField]
    Image GreenGemBuyDeActive;
    //=======================
    [SerializeField]
    Image BlueGemBuyActive;
    [SerializeField]
    Image BlueGemBuyDeActive;
    //=======================
    
    [SerializeField]
    Text TotalHealth;
    [SerializeField]
    Text TotalEnergy;
    [SerializeField]
    Text TotalWhiteGem;
    [SerializeField]
    Text TotalYellowGem;
    [SerializeField]
    Text TotalGreenGem;
    [SerializeField]
    Text TotalBlueGem;
    //=======================
    public int InitialHealth;
    public int InitalMana;
    public int WGem;
    public int YGem;
    public int GGem;
    public int BGem;



    // Start is called before the first frame update
    void Start()
    {
        // Logs the shared StoreDetails.CoinsNumber, which is the value the buy methods subtract
        // from.
        Debug.Log(StoreDetails.CoinsNumber);
        
        // GetInt returns 0 when "Coin" was never saved, so a first run shows 0 coins.
        CoinCount.text = PlayerPrefs.GetInt("Coin").ToString();
        CoinsCount = PlayerPrefs.GetInt("Coin");
        //===============
        InitialHealth = PlayerPrefs.GetInt("Health");
        InitalMana = PlayerPrefs.GetInt("Mana");
        WGem = PlayerPrefs.GetInt("WhiteGem");
        YGem = PlayerPrefs.GetInt("YellowGem");
        GGem = PlayerPrefs.GetInt("GreenGem");
        BGem = PlayerPrefs.GetInt("BlueGem");
        
    }

    public void BuyHealth() // Health Price = 100
    {
        // Charges StoreDetails.CoinsNumber rather than CoinsCount. For example, 250 stored coins
        // become 150, and saving that to "Coin" is how Update picks up the new balance.
        InitialHealth++;
        StoreDetails.CoinsNumber = StoreDetails.CoinsNumber - 100;
        PlayerPrefs.SetInt("Coin",StoreDetails.CoinsNumber);
        PlayerPrefs.SetInt("Health", InitialHealth);
        // Calling Update directly refreshes the health count text and the coin label at once. The
        // health images still use the balance read before this purchase until the next call.
        Update();
        
    }
    /// <summary>
    /// The mana and gem buy methods follow BuyHealth's steps without the direct Update call, so
    /// their rows refresh on the next frame.
    /// </summary>
    public void BuyMana() // Mana Price = 70
    {
        InitalMana++;
        StoreDetails.CoinsNumber = StoreDetails.CoinsNumber - 70;
        PlayerPrefs.SetInt("Coin",StoreDetails.CoinsNumber);
        PlayerPrefs.SetInt("Mana",InitalMana);
    }
    public void BuyWG() // WG Price = 500
    {
        WGem++;
        StoreDetails.CoinsNumber = StoreDetails.CoinsNumber - 500;
        PlayerPrefs.SetInt("Coin",StoreDetails.CoinsNumber);
        PlayerPrefs.SetInt("WhiteGem",WGem);
    }
    public void BuyYG() // YG Price = 10000
    {
        YGem++; 
        StoreDetails.CoinsNumber = StoreDetails.CoinsNumber - 10000;
        PlayerPrefs.SetInt("Coin",StoreDetails.CoinsNumber);
        PlayerPrefs.SetInt("YellowGem",YGem);
    }
    public void BuyGG() // GG Price = 1000 
    {
        GGem++;
        StoreDetails.CoinsNumber = StoreDetails.CoinsNumber - 1000;
        PlayerPrefs.SetInt("Coin",StoreDetails.CoinsNumber);
        PlayerPrefs.SetInt("GreenGem",GGem);
    }
    public void BuyBG() // BG Price = 50000
    {
        BGem++;
        StoreDetails.CoinsNumber = StoreDetails.CoinsNumber - 50000;
        PlayerPrefs.SetInt("Coin",StoreDetails.CoinsNumber);
        PlayerPrefs.SetInt("BlueGem",BGem);
    }
    // Update is called once per frame
    void Update()
    {   
        // Each Check method writes one row's count and toggles that row's image pair against
        // CoinsCount as it stood before the reload below.
        CheckCoinCount();
        CheckEnergyCount();
        CheckWhiteGemCount();
        CheckYellowGemCount();
        CheckGreenGemCount();
        CheckBlueGemCount();

        // The balance and the label both come from the "Coin" key the buy methods write.
        CoinsCount = PlayerPrefs.GetInt("Coin");
        CoinCount.text = PlayerPrefs.GetInt("Coin").ToString();

    }
    /// <summary>
    /// Coins that cover the price show the active button: exactly 50000 coins can buy the Blue
    /// Gem. Every other check here has the same boundary.
    /// </summary>
    void CheckBlueGemCount()
    {
        TotalBlueGem.text = "x" + BGem.ToString();
        if(CoinsCount >= 50000)
        {
            BlueGemBuyActive.enabled = true;
            BlueGemBuyDeActive.enabled = false;
        }
        else
        {
            BlueGemBuyActive.enabled = false;
            BlueGemBuyDeActive.enabled = true;
        }
    }
    void CheckGreenGemCount()
    {
        TotalGreenGem.text = "x" + GGem.ToString();
        if(CoinsCount >= 1000)
        {
            GreenGemBuyActive.enabled = true;
            GreenGemBuyDeActive.enabled = false;
        }
        else
        {
            GreenGemBuyActive.enabled = false;
            GreenGemBuyDeActive.enabled = true;
        }
    }
    void CheckYellowGemCount()
    {
        TotalYellowGem.text = "x" + YGem.ToString();
        if(CoinsCount >= 10000)
        {
            YellowGemBuyActive.enabled = true;
            YellowGemBuyDeActive.enabled = false;
        }
        else
        {
            YellowGemBuyActive.enabled = false;
            YellowGemBuyDeActive.enabled = true;
        }
    }
    void CheckWhiteGemCount()
    {
        TotalWhiteGem.text = "x" + WGem.ToString();
        if(CoinsCount >= 500)
        {
            WhiteGemBuyActive.enabled = true;
            WhiteGemBuyDeActive.enabled = false;
        }
        else
        {
            WhiteGemBuyActive.enabled = false;
            WhiteGemBuyDeActive.enabled = true;
        }
    }
    /// <summary>
    /// Drives the Mana row through TotalEnergy, InitalMana and the Mana images, with a 70-coin
    /// threshold.
    /// </summary>
    void CheckEnergyCount()
    {
        TotalEnergy.text = "x" + InitalMana.ToString();
        if(CoinsCount >= 70 )
        {
            ManaBuyActive.enabled = true;
            ManaBuyDeActive.enabled = false;
        }
        else
        {
            ManaBuyActive.enabled = false;
            ManaBuyDeActive.enabled = true;
        }
    }
    /// <summary>
    /// Drives the Health row: the count comes from InitialHealth, and the active image shows at 100
    /// coins or more.
    /// </summary>
    void CheckCoinCount()
    {
        TotalHealth.text = "x" + InitialHealth.ToString();
        if(CoinsCount >= 100)
        {
            HealthBuyActive.enabled = true;
            HealthBuyDeActive.enabled = false;
            
        }
        else
        {
            HealthBuyActive.enabled = false;
            HealthBuyDeActive.enabled = true;
            
        }
    }
}
