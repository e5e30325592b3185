using UnityEngine;

public class GMlv3 : MonoBehaviour
{
	public GameObject[] Enemies = new GameObject[15];       //An array to store all the enemies found in the scene
	public GameObject DazCamera;
	public GameObject Cinematics;
	public GameObject DazHealth;
	private EnemyHealth Ehealth;
	public GameObject SoldierPrefab3, SoldierPrefab4, SoldierPrefab5, SoldierPrefab6;

	private ButtonsScript Bscripts;
	public GameObject ButtonScriptsGameobject;
	public GameObject NextLevelPortal;
	public GameObject Barrier1;
	public GameObject Barrier2;
	void Start()
	{
		Bscripts = ButtonScriptsGameobject.GetComponent<ButtonsScript> ();
		Ehealth = DazHealth.GetComponent<EnemyHealth> ();
	}
	// Update is called once per frame
	void Update()
	{
		// Enemies still holds last frame's search here, because it is refreshed further down in
		// Update.
		if(Enemies.Length <=6)
		{
			Barrier1.SetActive(false);
		}
		if(Enemies.Length <=4)
		{
			Barrier2.SetActive(false);
		}
		// Checked after the <=4 test, so with no enemies left Barrier2 ends the frame active
		// again.
		if(Enemies.Length <=0)
		{
			Barrier2.SetActive(true);
		}

		// The portal opens once Dazbog is gone and no "Enemy" objects remain, and stays shut
		// before.
		if(GameObject.FindGameObjectWithTag ("Dazbog") == null && Enemies.Length <= 0)
		{
			NextLevelPortal.SetActive(true);
		}
		else
		{
			NextLevelPortal.SetActive(false);
		}

		// Time scale follows the pause flag every frame, 0 while paused and 1 otherwise.
		if(Bscripts.OnPause)
		{
			Time.timeScale = 0f;
		}
		
		else if(!Bscripts.OnPause)
		{
			Time.timeScale = 1f;
		}

		// Refreshes the live count of "Enemy" objects; the barrier checks above use this on the
		// next frame.
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");
		if(Enemies.Length <= 0) //Checks for the number of enemies left. Once all are destroyed, the cinematic initiates
		{
			DazCamera.SetActive(true);
			Cinematics.SetActive(true);
		}


		// Health thresholds add soldiers in two waves: below 400 two, below 200 two more.
		if(Ehealth.Health < 400f)
		{
			SoldierPrefab3.SetActive(true);
			SoldierPrefab4.SetActive(true);
		}

		if(Ehealth.Health < 200f)
		{
			SoldierPrefab5.SetActive(true);
			SoldierPrefab6.SetActive(true);
		}
	}
}
