/*
 * Holds a regular enemy's health and shows it as a UI fill amount scaled by HealthFactor. Both
 * damage methods set IsDead at zero for the AI scripts to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyHealth : MonoBehaviour
{
    public Image HealthBar;

    public GameObject FullHealthBar;

    public float Health = 200f;

    public float AmountHealth;

    public bool IsDead = false;

    public float HealthFactor;
	
	void Start ()
    {
        AmountHealth = HealthBar.fillAmount;
    }
	

    public void DamageTaken()
    {
        Health -= 50f;
        // With HealthFactor 1 and a full bar, four normal hits (4 × 50 = 200) or one power attack
        // empty the health and the fill together.
        AmountHealth -= 0.25f / HealthFactor;
        HealthBar.fillAmount = AmountHealth;

        if (Health <= 0)
        {
            FullHealthBar.gameObject.SetActive(false);
            IsDead = true;
        }
    }

    public void DamageTakenFromPowAttack()
    {
        Health -= 200;
        AmountHealth -= 1 / HealthFactor;
        HealthBar.fillAmount = AmountHealth;

        if (Health <= 0)
        {
            FullHealthBar.gameObject.SetActive(false);
            IsDead = true;
        }

    }
}
