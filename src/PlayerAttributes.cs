/*
 * Keeps the player's health and power as UI bar fill amounts, with AmountHealth and AmountPower
 * holding the values. Damage methods lower health unless PlayerMovement reports blocking, and set
 * IsDead once health reaches zero. PowerHit spends a quarter of power, which Update slowly
 * refills. The refill methods spend charges stored in PlayerPrefs, and Update also drives the
 * low-value regen icons and the take-hit sound.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerAttributes : MonoBehaviour {
	
	public GameObject HealthImageRegen;
	public GameObject EnergyImageRegen;

	private PlayerMovement pMov;
	public Animator Anim;
	public Image HealthBar;
	public float Health;
	public Image PowerBar;
	public float Power;
	public float AmountHealth;
	public float AmountPower;
	public bool IsDead;
	public bool CanPowerHit;
	public AudioClip TakeHit;
	public AudioSource AudioPlayer;

	/// <summary>
	/// Counts frames spent in the TakeHit state so the hit sound plays on the first one only. Only
	/// ResetHit sets it back to 0.
	/// </summary>
	private int takeHitFrames;
	// Use this for initialization
	void Start () {
		AudioPlayer = GetComponent<AudioSource>();
		AmountHealth = HealthBar.fillAmount;
		AmountPower = PowerBar.fillAmount;
		Anim = GetComponent<Animator>();
		IsDead = false;
		CanPowerHit = true;
		pMov = GetComponent<PlayerMovement>();
	}

	void ShowRegens()
	{

		if (AmountHealth < 0.2f)
		{
			HealthImageRegen.SetActive(true);
		}
		else
		{
			HealthImageRegen.SetActive(false);
		}

		if(AmountPower < 0.25f)
		{
			EnergyImageRegen.SetActive(true);
		}
		else
		{
			EnergyImageRegen.SetActive(false);
		}

	}
	// Update is called once per frame
	void Update () {

		if(Application.loadedLevelName == "Lvl8" && AmountHealth <= 0.5f)
		{
			GMLevel8.PlayCinematic2 = true;
		}

		ShowRegens();
		if(Anim.GetCurrentAnimatorStateInfo(0).IsName("TakeHit"))
		{
			takeHitFrames++;
			if(takeHitFrames == 1)
			{
				AudioPlayer.PlayOneShot(TakeHit);
				
			}
		}
		// At 0.0125 per second, an empty bar refills in 80 seconds and reaches the 0.25 power-hit
		// threshold after 20.
		PowerBar.fillAmount += 0.0125f * Time.deltaTime;
		AmountPower = PowerBar.fillAmount;

		if(AmountPower > 0.25f)
		{
			CanPowerHit = true;

		}
	}

	public void TakeDamageFromSoldier()
	{
		if(!pMov.IsBlocking)
		{
			// Each soldier hit takes 0.05, so a full bar lasts 20 soldier hits. Boss hits take
			// 0.1, so a full bar lasts 10.
			AmountHealth -= 0.05f;
			HealthBar.fillAmount = AmountHealth;
			
			if(AmountHealth <= 0)
			{
				IsDead = true;
			}
		}
	}
	
	
	public void TakeDamageFromBoss()
	{
		if(!pMov.IsBlocking)
		{
			AmountHealth -= 0.1f;
			StartCoroutine(TakeHitAnimation());
			HealthBar.fillAmount = AmountHealth;
			if(AmountHealth <= 0)
			{
				
				IsDead = true;
			}
		}
	}

	IEnumerator TakeHitAnimation()
	{
		yield return new WaitForSeconds(2.2f);
		Anim.SetBool("CanTakeHit", true);
		HealthBar.fillAmount = AmountHealth;

		if(AmountHealth <= 0)
		{
			IsDead = true;
		}
		StartCoroutine(ResetHit());
	}

	IEnumerator ResetHit()
	{
		yield return new WaitForSeconds(0.1f);
		Anim.SetBool("CanTakeHit", false);
		takeHitFrames = 0 ;
	}

	public void PowerHit()
	{
		AmountPower -= 0.25f;
		PowerBar.fillAmount = AmountPower;
		// For example, 0.4 drops to 0.15, which disables power hits until Update's refill passes
		// 0.25 again.
		if(AmountPower < 0.25f)
		{
			CanPowerHit = false;
		}
	}

	public void AssignHealth(float HealthAmount)
	{
		HealthBar.fillAmount = HealthAmount;
		// Reading the value back from the bar keeps AmountHealth within the 0 to 1 range that
		// Image.fillAmount clamps to.
		AmountHealth = HealthBar.fillAmount;
	}

	public void AssignMana(float ManaAmount)
	{
		PowerBar.fillAmount = ManaAmount;
		AmountPower = PowerBar.fillAmount;
	}

	public void RefillHealth()
	{
		int charges = PlayerPrefs.GetInt("Health");
		if(charges > 0)
		{
			AmountHealth = 1;
			HealthBar.fillAmount = AmountHealth;
			charges--;
			PlayerPrefs.SetInt("Health" , charges);
		}

	}

	public void RefillMana()
	{
		int charges  = PlayerPrefs.GetInt("Mana");
		if(charges > 0)
		{
			AmountPower = 1;
			PowerBar.fillAmount = AmountPower;
			charges--;
			PlayerPrefs.SetInt("Mana" , charges);
		}
	}
	
}
