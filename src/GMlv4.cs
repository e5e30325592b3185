using UnityEngine;

public class GMlv4 : MonoBehaviour 
{

	public ZahakCinematicLevel_2 ZahakCinematic2;
	public GameObject[] Enemies = new GameObject[20];       //An array to store all the enemies found in the scene
	private PlayerMovement pMov;
	
	public GameObject Zahak;
	public GameObject ZakCam2;
	
	private ButtonsScript Bscripts;
	public GameObject ButtonScriptsGameobject;

	public GameObject Barrier1;
	public GameObject Barrier2;
	public GameObject Barrier3;

	// Use this for initialization
	void Start () 
	{
		Bscripts = ButtonScriptsGameobject.GetComponent<ButtonsScript> (); //Level 4 script
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Uses last frame's enemy list; it is refreshed further down in Update.
		if(Enemies.Length <=14)
		{
			Barrier1.SetActive(false);
		}
		if(Enemies.Length <= 5)
		{
			Barrier2.SetActive(false);
		}

		if(Bscripts.OnPause)       //Level 4 script
		{
			Time.timeScale = 0f;
		}
		
		else if(!Bscripts.OnPause)
		{
			Time.timeScale = 1f;
		}
		
		Enemies = GameObject.FindGameObjectsWithTag("Enemy");   //Level 4
		// With no "Enemy" objects left this runs every frame, re-enabling the camera and
		// ZahakCinematicLevel_2.
		if(Enemies.Length <= 0)
		{
			ZakCam2.SetActive(true);
			ZahakCinematic2 = Zahak.GetComponent<ZahakCinematicLevel_2>();
			ZahakCinematic2.enabled = true;
		}
		
	}
}
