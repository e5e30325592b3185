using UnityEngine;
using System.Collections;

/// <summary>
/// Level 2 manager: counts tagged enemies each frame, opens barriers at set thresholds and starts
/// the Dazbog cinematic.
/// </summary>
public class GMlevel2 : MonoBehaviour {
	
	public Fungus.Flowchart Flowchart2;
	public GameObject[] EnemyObject;
	public GameObject[] vulcanObject;
	public GameObject[] GeopardoObject;
	public GameObject[] DazbogObject;
	public GameObject Barrier1;
	public GameObject Barrier2;
	public GameObject Barrier3;
	public GameObject Barrier4;
	public GameObject StageBarrier;
	DazbogCinematioc Dcinema;
	public GameObject Dazbog;
	public GameObject DazbogCamera;
	public GameObject ppeff;
	public GameObject KatCamera;
	public GameObject Transitionscreen;
	ButtonsScript BScript;
	public GameObject ButtonScriptGameobject;
	
	int enemyCount;
	int vulkanCount;
	int geopardoCount;
	int dazbogCount;
	bool cinematicStarted;
	// Use this for initialization
	void Start () 
	{
		BScript = ButtonScriptGameobject.GetComponent<ButtonsScript>();
		// Dazbog must carry DazbogCinematioc or the cinematic call in Update fails.
		Dcinema = Dazbog.GetComponent<DazbogCinematioc>();
		
		//FIND GAMEOBJECT WITH TAG Enemylevel2 OR VULKAN OR GEOPARDO WHEN CALLED
		EnemyObject = GameObject.FindGameObjectsWithTag("EnemyLevel2");
		vulcanObject = GameObject.FindGameObjectsWithTag("Vulkan");
		GeopardoObject = GameObject.FindGameObjectsWithTag("Geopardo");
		DazbogObject = GameObject.FindGameObjectsWithTag("Dazbog");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(BScript.OnPause == true)
		{
			Time.timeScale = 0;
		}
		else
		{
			Time.timeScale = 1;
		}
		
		//WHEN THIS FLOWCHART IS ENDED SHOW THE TRANSITION SCREEN
		if(Flowchart2.GetComponent<Fungus.Flowchart>().GetBooleanVariable("FlowChart2Ended") == true)
		{
			Transitionscreen.SetActive(true);
		}
		
		
		//CONTINOULSY FIND GAMEOBJECT
		DazbogObject = GameObject.FindGameObjectsWithTag ("Dazbog");
		// Refreshed every frame, so destroyed enemies leave the counts.
		EnemyObject = GameObject.FindGameObjectsWithTag("EnemyLevel2");
		vulcanObject = GameObject.FindGameObjectsWithTag("Vulkan");
		GeopardoObject = GameObject.FindGameObjectsWithTag("Geopardo");
		
		//LENGTH OF EACH RESPECTIVE OBJECTS
		geopardoCount = GeopardoObject.Length;
		enemyCount = EnemyObject.Length;
		vulkanCount = vulcanObject.Length;
		dazbogCount = DazbogObject.Length;
		
		//IF ALL VULKAN ARE DEAD
		if(vulkanCount <= 0)
		{
			Barrier3.SetActive(false);
		}
		//IF ENEMY COUNT BECOMES LESS THAN 28
		if(enemyCount <= 28)
		{
			//KILL Barrier
			Barrier1.SetActive(false);
		}
		//IF COUNT LEFT IS 21
		if(enemyCount <= 21)
		{
			//KILL THE OTHER
			Barrier2.SetActive(false);
		}
		//IF ENEMY COUNT LESS THAN 8
		if(enemyCount <= 8)
		{
			//IF GEOPEARDO LEFT COUNT IS LESS
			if(geopardoCount <= 0)
			{
				//LAST BARRIER TOO
				Barrier4.SetActive(false);
			}
			
		}
		//IF ALL ENEMY DEAD, ONCE
		if(enemyCount <= 0 && GameObject.FindGameObjectWithTag("Dazbog") != null && !cinematicStarted)
		{
			cinematicStarted = true;
			//START CINEMATIC
			Dcinema.StartCinematic();
			//SWITCH BACK TO THE PLAYER CAMERA AFTER CINEMATIC
			StartCoroutine(ResetCamera());
		}
		//IF DAZBOD COUNT IS 0
		if(dazbogCount <= 0)
		{
			//DEACTIVATE BARRIER LAST ONE
			StageBarrier.SetActive(false);
			
		}
	}
	
	IEnumerator ResetCamera() 
	{
		// Scaled time, so the wait stops while paused with timeScale at 0.
		yield return new WaitForSeconds (5.0f);
		DazbogCamera.SetActive (false);
		KatCamera.SetActive (true);
	}
}
