/*
 * Toggles between two panels: Start and ShopClicked activate ShopScript and ShopCanvasPart and
 * deactivate the upgrade pair, while UpgradeClicked does the reverse, so exactly one pair is
 * active after any call.
 */
using UnityEngine;

public class NewStoreScript : MonoBehaviour 
{

	public GameObject ShopScript;
	public GameObject UpgradeScript;
	public GameObject ShopCanvasPart;
	public GameObject UpgradeCanvasPart;

	// Use this for initialization
	void Start () 
	{
		ShopScript.SetActive (true);
		ShopCanvasPart.SetActive (true);
		UpgradeScript.SetActive (false);
		UpgradeCanvasPart.SetActive (false);
	}

	public void ShopClicked()
	{
		ShopScript.SetActive (true);
		ShopCanvasPart.SetActive (true);
		UpgradeScript.SetActive (false);
		UpgradeCanvasPart.SetActive (false);
	}

	public void UpgradeClicked()
	{
		ShopScript.SetActive (false);
		ShopCanvasPart.SetActive (false);
		UpgradeScript.SetActive (true);
		UpgradeCanvasPart.SetActive (true);
	}
}
