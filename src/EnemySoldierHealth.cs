/*
 * Tracks a soldier's 200 health and its bar. A normal hit takes 50 and a quarter of the bar, so
 * four hits kill, while a powerful hit takes all 200 and the full bar at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemySoldierHealth : MonoBehaviour {
	public Image HealthBar;
	public GameObject FullHealthBar;
	public float AmountHealth;
	public bool IsDead;
	public float Health = 200;

	// Use this for initialization
	void Start () {
		AmountHealth = HealthBar.fillAmount;
	}
	
	public void DamageTaken()
	{
		Health -= 50;
		AmountHealth -= 0.25F;
		HealthBar.fillAmount = AmountHealth;
		
		if(Health <= 0){
			FullHealthBar.gameObject.SetActive(false);
			IsDead = true;
		}
	}

	public void DamageTakenFromPowAttack()
	{
		Health -= 200;
		AmountHealth -= 1;
		HealthBar.fillAmount = AmountHealth;
		
		if(Health <= 0){
			FullHealthBar.gameObject.SetActive(false);
			IsDead = true;
		}
		
	}
}
