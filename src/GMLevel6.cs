/*
 * Drops barriers and shows the exit portal as the static kill count passes fixed thresholds, and
 * sets time scale to 0 or 1 from the pause flag.
 */
using UnityEngine;

public class GMLevel6 : MonoBehaviour 
{
	public int EnemiesCount;
	/// <summary>
	/// Static, so one count is shared by all instances; it is never reset here.
	/// </summary>
	public static int EnemiesKilledCount;

	public GameObject Barrier1;
	public GameObject Barrier2;
	public GameObject Barrier3;

	public GameObject NextLevelPortal;

	public GameObject ButtonScriptGameObject;
	private ButtonsScript BScript;
	
	// Use this for initialization
	void Start () 
	{
		BScript = ButtonScriptGameObject.GetComponent<ButtonsScript> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		EnemiesCount = EnemiesKilledCount;

		if(BScript.OnPause)                      //Level 6
		{
			Time.timeScale = 0f;
		}
		
		if(!BScript.OnPause)
		{
			Time.timeScale = 1f;
		}
	
		// For example, at 22 kills Barrier1 and Barrier2 are down and Barrier3 is still up.
		if(EnemiesKilledCount >= 4) 
		{
			Barrier1.SetActive(false);
		}

		if(EnemiesKilledCount >= 22)
		{
			Barrier2.SetActive(false);
		}

		if(EnemiesKilledCount >= 31)
		{
			Barrier3.SetActive(false);
		}

		if(EnemiesKilledCount >= 32)
		{
			NextLevelPortal.SetActive(true);
		}
	}
}
