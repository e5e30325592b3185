/*
 * Runs an upgrade screen with four one-time purchases (shield, arm, sword and leg), storing
 * ownership as 1 under PlayerPrefs keys and the balance under "Coin". Start hides the four
 * upgraded markers and loads the flags and the balance. On every frame, Update reloads the
 * balance, and Upgradation sets each row's active or inactive image and shows the marker of each
 * owned upgrade. Each Clicked method skips an upgrade that is owned or unaffordable; otherwise it
 * subtracts the price, sets the flag and saves both.
 */
using UnityEngine;
using UnityEngine.UI;

public class UpgradeScript : MonoBehaviour
{

    public Text CoinCount;
    public int CoinsCount;
    /// <summary>
    /// Ownership flags, where only the value 1 counts as bought. The shield flag is saved and
    /// loaded under the key "Sheild".
    /// </summary>
    public int IsSheildBought;
    public int IsArmBought;
    public int IsSwordBought;
    public int IsLegBought;

    //=====================
    [SerializeField]
    Image SheildUpgradeActive;
    [SerializeField]
    Image SheildUpgradeDeActive;

    [SerializeField]
    Image ArmUpgradeActive;
    [SerializeField]
    Image ArmUpgradeDeActive;

    [SerializeField]
    Image SwordUpgradeActive;
    [SerializeField]
    Image SwordUpgradeDeActive;
    
    [SerializeField]
    Image LegUpgradeActive;
    [SerializeField]
    Image LegUpgradeDeActive;
    //=======================
    public Image ChestUpgraded;
    public Image ArmUpgraded;
    public Image LegUpgraged;
    public Image SwordUpgraded;

    // Start is called before the first frame update
    void Start()
    {
        // Hidden before the flags load; the first Update shows the ones that are owned.
        ChestUpgraded.enabled = false;
        ArmUpgraded.enabled = false;
        LegUpgraged.enabled = false;
        SwordUpgraded.enabled = false;
        CoinCount.text = PlayerPrefs.GetInt("Coin").ToString();
        CoinsCount = PlayerPrefs.GetInt("Coin");
        IsSheildBought = PlayerPrefs.GetInt("Sheild");
        IsArmBought = PlayerPrefs.GetInt("Arm");
        IsSwordBought = PlayerPrefs.GetInt("Sword");
        IsLegBought = PlayerPrefs.GetInt("Leg");
    }

    // Update is called once per frame
    void Update()
    {   
        // Reloaded before Upgradation so the affordability images use the stored balance.
        CoinsCount = PlayerPrefs.GetInt("Coin");
        CoinCount.text = PlayerPrefs.GetInt("Coin").ToString();
        Upgradation();
    }
    public void ClickedShieldUpgrade()
    {
        // Subtracts from the locally cached CoinsCount. Update re-reads "Coin" every frame, so any
        // coin change made elsewhere shows up before the next click. An owned or unaffordable
        // upgrade is not charged.
        if(IsSheildBought == 1 || CoinsCount < 10000)
            return;
        CoinsCount = CoinsCount - 10000;
        IsSheildBought = 1;
        PlayerPrefs.SetInt("Sheild",IsSheildBought);
        PlayerPrefs.SetInt("Coin",CoinsCount);
    }

    public void ClickedArmUpgrade()
    {
        // Same guard as the shield: an owned upgrade, or one with fewer than 10000 coins, returns
        // without a charge.
        if(IsArmBought == 1 || CoinsCount < 10000)
            return;
        CoinsCount = CoinsCount - 10000;
        IsArmBought = 1;
        PlayerPrefs.SetInt("Arm",IsArmBought);
        PlayerPrefs.SetInt("Coin",CoinsCount);
    }
    public void ClickedSwordUpgrade()
    {
        // The sword needs 20000 coins. For example, 19999 coins returns here, while 20000 coins
        // leaves a balance of 0.
        if(IsSwordBought == 1 || CoinsCount < 20000)
            return;
        CoinsCount = CoinsCount - 20000;
        IsSwordBought = 1;
        PlayerPrefs.SetInt("Sword",IsSwordBought);
        PlayerPrefs.SetInt("Coin",CoinsCount);
    }
    public void ClickedLegUpgrade()
    {
        if(IsLegBought == 1 || CoinsCount < 10000)
            return;
        CoinsCount = CoinsCount - 10000;
        IsLegBought = 1;
        PlayerPrefs.SetInt("Leg",IsLegBought);
        PlayerPrefs.SetInt("Coin",CoinsCount);
    }

    void Upgradation()
    {
        if(IsSheildBought != 1)
        {
            // Exactly 10000 coins covers the price and shows the active image.
            if(CoinsCount >= 10000)
            {
                SheildUpgradeActive.enabled = true;
                SheildUpgradeDeActive.enabled = false;
            }
            else
            {
                SheildUpgradeActive.enabled = false;
                SheildUpgradeDeActive.enabled = true;
            }
        }
        else
        {
            // An owned upgrade shows its marker and the inactive image whatever the balance is.
            ChestUpgraded.enabled = true;
            SheildUpgradeActive.enabled = false;
            SheildUpgradeDeActive.enabled = true;
        }
        //===================
        if(IsArmBought != 1)
        {
            if(CoinsCount >= 10000)
            {
                ArmUpgradeActive.enabled = true;
                ArmUpgradeDeActive.enabled = false;
            }
            else
            {
                ArmUpgradeActive.enabled = false;
                ArmUpgradeDeActive.enabled = true;
            }
        }
        else
        {
            ArmUpgraded.enabled = true;
            ArmUpgradeActive.enabled = false;
            ArmUpgradeDeActive .enabled = true;
        }
        //=========
        if(IsSwordBought != 1)
        {
            if(CoinsCount >= 20000)
            {
                SwordUpgradeActive.enabled = true;
                SwordUpgradeDeActive.enabled = false;
            }
            else
            {
                SwordUpgradeActive.enabled = false;
                SwordUpgradeDeActive.enabled = true;
            }
        }
        else
        {
            SwordUpgraded.enabled = true;
            SwordUpgradeActive.enabled = false;
            SwordUpgradeDeActive .enabled = true;
        }
        //=====
        if(IsLegBought != 1)
        {
            if(CoinsCount >= 10000)
            {
                LegUpgradeActive.enabled = true;
                LegUpgradeDeActive.enabled = false;
            }
            else
            {
                LegUpgradeActive.enabled = false;
                LegUpgradeDeActive.enabled = true;
            }
        }
        else
        {
            LegUpgraged.enabled = true;
            LegUpgradeActive.enabled = false;
            LegUpgradeDeActive .enabled = true;
        }

    }
}
