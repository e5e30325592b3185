using UnityEngine;
using UnityEngine.UI;

public class VulkanHealthScript : MonoBehaviour {
	public Image HealthBar;
	public GameObject FullHealthBar;
	public float AmountHealth;
	public bool IsDead;
	public float Health = 400;

	// Use this for initialization
	void Start () {
		AmountHealth = HealthBar.fillAmount;
	}
	
	public void DamageTaken()
	{
		Health -= 50;
		// Eight normal hits of 50 empty 400 health and the bar: 8 x 0.125 = 1.
		AmountHealth -= 0.125F;
		HealthBar.fillAmount = AmountHealth;
		
		if(Health <= 0){
			FullHealthBar.gameObject.SetActive(false);
			IsDead = true;
		}
	}
	public void DamageTakenFromPowAttack()
	{
		Health -= 150;
		// Powerful hits remove 150 of 400 health and 0.375 of the bar each; three of them reach
		// zero.
		AmountHealth -= 0.375F;
		HealthBar.fillAmount = AmountHealth;
		
		if(Health <= 0){
			FullHealthBar.gameObject.SetActive(false);
			IsDead = true;
		}
		
	}
}
