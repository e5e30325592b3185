/*
 * Stores the boss's health and mirrors it as a UI fill amount. Each damage method lowers both in
 * step and sets IsDead at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class FlinHealthScript : MonoBehaviour
{
    public Image HealthBar;

    public float Health = 1000f;

    public float AmountHealth;

    public bool IsDead = false;
	
	void Start ()
    {
        AmountHealth = HealthBar.fillAmount;
    }
	

    public void DamageTaken()
    {
        Debug.Log("Damage taken");
        Health -= 100f;
        AmountHealth -= 0.1f;
        HealthBar.fillAmount = AmountHealth;

        if (Health <= 0)
        {
            HealthBar.gameObject.SetActive(false);
            Debug.Log("Flin Died");
            IsDead = true;
        }
    }
    public void DamageTakenFromPow()
    {
        // A power hit equals three normal hits: 300 health and 0.3 fill. From 1000, four power
        // hits (1200) are lethal, as are ten normal hits.
        Health -= 300f;
        AmountHealth -= 0.3f;
        HealthBar.fillAmount = AmountHealth;

        if (Health <= 0)
        {
            HealthBar.gameObject.SetActive(false);
            IsDead = true;
        }
    }
}
