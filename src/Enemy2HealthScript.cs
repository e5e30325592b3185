using UnityEngine;

/// <summary>
/// Health shown by scaling a bar object on x; 300 health maps to a full width of 1.
/// </summary>
public class Enemy2HealthScript : MonoBehaviour
{

    public GameObject HealthBar;

    public float Health = 300f;

    public float AmountHealth;

    public bool IsDead = false;

    void Start()
    {
        AmountHealth = HealthBar.transform.localScale.x;
    }


    public void DamageTaken()
    {
        // Each hit removes 25 of 300 health and the same share of the width, so the bar empties
        // with the twelfth hit, when death comes.
        Health -= 25f;
        AmountHealth -= 25f / 300f;
        HealthBar.transform.localScale = new Vector3(AmountHealth, 1, 1);

        if (Health <= 0)
        {
            HealthBar.gameObject.SetActive(false);
            IsDead = true;
        }
    }
}
