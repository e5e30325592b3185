using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Refills player health while the player stands inside this trigger.
/// </summary>
public class FountainOfH : MonoBehaviour {

	public GameObject Player;//PLAYER REFERENCE , FOR GET COMPONENT
	public Image PlayerHealthBar;//THE UI OF HP , OFF AND ON HEF MANA
	public Image PlayerEnergyBar;

	/// <summary>
	/// Taken from Player in Start, so Player must be assigned and carry PlayerAttributes.
	/// </summary>
	private PlayerAttributes pAtt;//PLAYERATTRIBUTE , CONVERTED
	private float LocalHealth;//USES TO CHECK IF THE PLAYER IN THE ZONE IS MAX
	private float LocalAmountHealth;
	
	private float localEnergy;//SAME BUT FOR MANA
	private float LocalAmountEnergy;
		
	// Use this for initialization
	void Start () 
	{
		pAtt = Player.GetComponent<PlayerAttributes>();//PLAYERATTRIBUTE FROM GETCOMP , GETIN THE REF OF CS PLAYER FOR USE

	}
	void OnTriggerEnter(Collider Other)
	{
		//IF THE PLAYER ENTERED THE TRIGGED BOX COLLIDER
		if(Other.gameObject.tag == "Player")
		{
			//TEMPORARY CHECKS OG CURRENT HEALTH AND AMOUNT ON HEALTH
			LocalHealth = pAtt.Health;
			// The refill starts from the amount held on entry; later changes are overwritten each
			// frame while inside.
			LocalAmountHealth = pAtt.AmountHealth;

		}
	}

	void OnTriggerStay(Collider Other)
	{
		//WHILE HE IS IN THE ZONE
		if(Other.gameObject.tag == "Player")
		{
			//INCREASE HP TO THE PLAYER
			LocalAmountHealth += 0.2f *Time.deltaTime;
			pAtt.AssignHealth(LocalAmountHealth);
		}

	}
}
