/*
 * Switches between a shop panel and an upgrade panel. Start shows the shop and leaves the three
 * extra objects as the scene has them. ShopClicked shows ToBeDisabled1 and ToBeDisabled2 with the
 * shop and hides ToBeDisabled3; UpgradeClicked does the reverse.
 */
using UnityEngine;

public class UltraNewStore : MonoBehaviour
{
    public GameObject ShopScript;
    public GameObject UpgradeScript;
    public GameObject ToBeDisabled1;
    public GameObject ToBeDisabled2;
    public GameObject ToBeDisabled3;
    
    // Start is called before the first frame update
    void Start()
    {
        ShopScript.SetActive(true);
        UpgradeScript.SetActive(false);
    }

    public void ShopClicked()
    {
        ShopScript.SetActive(true);
        UpgradeScript.SetActive(false);
        ToBeDisabled1.SetActive(true);
        ToBeDisabled2.SetActive(true);
        ToBeDisabled3.SetActive(false);
    }

    public void UpgradeClicked()
    {
        ShopScript.SetActive(false);
        UpgradeScript.SetActive(true);
        ToBeDisabled1.SetActive(false);
        ToBeDisabled2.SetActive(false);
        ToBeDisabled3.SetActive(true);
    }
}
