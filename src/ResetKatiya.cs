using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Death screen controller: shows saved currencies and lets the player revive for 5 white gems or
/// give up.
/// </summary>
public class ResetKatiya : MonoBehaviour{
	
	public int WhiteGemCount;//TO STORE LOCAL WHITE GEM
	public int CoinsCount;//TO STORE LOCAL COINS
	public int YellowGemCount;//TO LOCALLY STORE YELLOWGEM
	public int BlueGemCount;//TO LOCALLYS TORE BLUE GEM
	
	
	//UITEXT TO STORE AND SHOW CURRENT WHITE , COIN , YELLOW , BLUE GEM
	public Text CurrentWG;
	public Text CurrentCoin;
	public Text CurrentYG;
	public Text CurrentBG;

	public GameObject NormalCanvas;//references, and IMPORTA
	public GameObject PlayerPrefab;
	public PlayerMovement PMovement;
	public PlayerAttributes PAttribute;
	public GameObject FindPlayer;

	public GameObject DeathCanvas;
	public Button Revive;//TOUCHABLE
	public Image ButtonDeactive;//SHOULD BE DEACTIVATED IF NOT 5
	public Button Death;//TOUCHABLE

	public static bool Revived;

	// Use this for initialization
	void Start () 
	{
		// GetInt returns 0 for a missing key, so a fresh save shows zero of everything.
		WhiteGemCount = PlayerPrefs.GetInt("WhiteGem");//OVERALL ACCOUT

		CoinsCount = PlayerPrefs.GetInt("Coin");//OVERALL
		YellowGemCount = PlayerPrefs.GetInt("YellowGem");
		BlueGemCount = PlayerPrefs.GetInt("BlueGem");

	
		PMovement = FindPlayer.GetComponent<PlayerMovement>();
		PAttribute = FindPlayer.GetComponent<PlayerAttributes>();
	
		
		// Revive stays off until Update finds the player dead with at least 5 white gems.
		Revive.enabled = false;
		Death.enabled = true;
		Revived = true;

	}
	
	/// <summary>
	/// Restores full health and mana, then spends 5 white gems and saves the new count.
	/// </summary>
	public void RevivePlayer()
	{
		Revived = true;
		DeathCanvas.SetActive(false);
		NormalCanvas.SetActive(true);

		PMovement.Anim.SetBool("CanDie", false);
		PAttribute.AssignHealth(1.0f);
		PAttribute.AssignMana(1.0f);
		
		// Only reachable when the button was enabled, which needs 5 or more gems, so the count
		// does not go below 0 here.
		WhiteGemCount -= 5;
		PlayerPrefs.SetInt("WhiteGem", WhiteGemCount);
		
		PAttribute.IsDead = false;
	}

	public void DiePlayer()
	{
		Revived = false;
		// Clears IsDead so Update stops reopening the death canvas.
		PAttribute.IsDead = false;
		Debug.Log("Player Will Die");
		DeathCanvas.SetActive(false);
	}
	// Update is called once per frame
	void Update () 
	{
		// With no tagged player left the game returns to build index 0.
		if(GameObject.FindGameObjectWithTag("Player") == null)
		{
			Application.LoadLevel(0);
		}

		// Counts are read once in Start, so gems or coins saved elsewhere afterward do not show
		// here; the spend in RevivePlayer does.
		CurrentWG.text = WhiteGemCount.ToString();
		CurrentCoin.text = CoinsCount.ToString();
		CurrentYG.text = YellowGemCount.ToString();
		CurrentBG.text = BlueGemCount.ToString();
		
		if(PAttribute.IsDead == true)
		{
			NormalCanvas.SetActive(false);//NORMAL CANVAS OFF WITH BUTTONS ETC
			DeathCanvas.SetActive(true);//DEAR CANVAS ON WITH OPTIONS
			//IF WHITEGEM IS >= 5 YES ELSE FALSE**
			if(WhiteGemCount >= 5)
			{
				// ButtonDeactive overlays the revive button and is shown only when the player
				// cannot pay.
				Revive.enabled = true;
				ButtonDeactive.enabled = false;
			}
			else
			{
				Revive.enabled = false;
				ButtonDeactive.enabled = true;
			}
		}
	}   
}
