/*
 * Tracks boss health and mirrors it on a filled UI image. The damage methods lower both values and
 * set IsDead for the AI script to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class BiluHealthScript : MonoBehaviour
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
        // From 1000, ten normal hits reach zero. Each hit also removes 0.1 of fill, so a full bar
        // empties at the same moment.
        Health -= 100f;
        AmountHealth -= 0.1f;
        HealthBar.fillAmount = AmountHealth;

        if (Health <= 0)
        {
            HealthBar.gameObject.SetActive(false);
            IsDead = true;
        }
    }

    public void DamageTakenFromPow()
    {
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
