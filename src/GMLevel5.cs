using UnityEngine;

public class GMLevel5 : MonoBehaviour
{
	public GameObject[] Enemies = new GameObject[16];       //An array to store all the enemies found in the scene
	
	private ButtonsScript Bscripts;
	public GameObject ButtonScriptsGameobject;

	public GameObject Barrier1;
	public GameObject Barrier2;
	public GameObject Barrier3;

	// Use this for initialization
	void Start ()
	{
		Bscripts = ButtonScriptsGameobject.GetComponent<ButtonsScript> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Uses last frame's enemy list; it is refreshed at the end of Update.
		if(Enemies.Length <= 9)
		{
			Barrier1.SetActive(false);
		}
		if(Enemies.Length <= 0)
		{
			Barrier2.SetActive(false);
		}

		if(Bscripts.OnPause)                 //Level 5
		{
			Time.timeScale = 0f;
		}
		
		else if(!Bscripts.OnPause)
		{
			Time.timeScale = 1f;
		}

		Enemies = GameObject.FindGameObjectsWithTag("Enemy");  //Level 5 

	}
}
