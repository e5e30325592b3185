using UnityEngine;
using UnityEngine.UI;

public class DazbogHealthScript : MonoBehaviour {
	public Image HealthBar;
	public GameObject FullHealthBar;
	public float AmountHealth;
	public bool IsDead;
	public bool IsVurnable;
	public float Health = 500;

	// Use this for initialization
	void Start () {
		// Starts invulnerable, so both damage methods do nothing until IsVurnable is set true.
		IsVurnable = false;
		AmountHealth = HealthBar.fillAmount;
	}
	
	public void DamageTaken()
	{
		if(IsVurnable){
			Health -= 50;
			// Ten normal hits of 50 empty 500 health and a full bar together: 10 x 0.1 = 1.
			AmountHealth -= 0.1F;
			HealthBar.fillAmount = AmountHealth;

			if(Health <= 0){
				FullHealthBar.gameObject.SetActive(false);
				IsDead = true;
			}
		}
	}

	public void DamageTakenFromPowAttack()
	{
		if(IsVurnable){
			Health -= 150;
			// Powerful hits remove 150 of 500 health and 0.3 of the bar each; four of them reach
			// zero.
			AmountHealth -= 0.3F;
			HealthBar.fillAmount = AmountHealth;
			
			if(Health <= 0){
				
				FullHealthBar.gameObject.SetActive(false);
				IsDead = true;
			}
		}
		
	}
}
