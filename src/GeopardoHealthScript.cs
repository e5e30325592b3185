/*
 * Tracks the boss's 500 health and its bar fill separately. Normal hits take 50 and 0.1 of the
 * bar, so ten kill, while powerful hits take 150, so four are needed. Reaching zero hides the bar
 * and sets IsDead.
 */
using UnityEngine;
using UnityEngine.UI;

public class GeopardoHealthScript : MonoBehaviour {
	public Image HealthBar;
	public GameObject FullHealthBar;
	public float AmountHealth;
	public bool IsDead;
	public float Health = 500;

	// Use this for initialization
	void Start () {
		AmountHealth = HealthBar.fillAmount;
	}
	
	public void DamageTaken()
	{
		Health -= 50;
		AmountHealth -= 0.1F;
		HealthBar.fillAmount = AmountHealth;

		if(Health <= 0){
			FullHealthBar.gameObject.SetActive(false);
			IsDead = true;
		}
	}
	public void DamageTakenFromPowAttack()
	{
		Health -= 150;
		AmountHealth -= 0.3030303F;
		HealthBar.fillAmount = AmountHealth;
		
		if(Health <= 0){
			FullHealthBar.gameObject.SetActive(false);
			IsDead = true;
		}
		
	}
}
