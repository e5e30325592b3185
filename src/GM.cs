using UnityEngine;

/// <summary>
/// Level manager: counts both enemy sides, picks the hero side from the first two deaths, runs the
/// matching flowchart and opens barriers.
/// </summary>
public class GM : MonoBehaviour {
	//GOODENEMY ARRAY OF GAMEOBJECT GOOD ENEMIEY
	[SerializeField]
	private GameObject[] GoodEnemy;
	//BAD ENEMY ARRAY OF GAMEOBJECT BAD ENEMY
	[SerializeField]
	private GameObject[] BadEnemy;
    //good enemy count
	public int CountGoodEnemy;
    //BAD ENEMY COUNT
	public int CountBadEnemy;
	//INITIAL BAD ENMY COUNT AS WELL
	public int InitalbadEnemy;
	//TO CHECK DIFFERENCE HOW MANY ENEMY DIED
	public int BadEnemyDifference;
	//TO CHECK DIFFERENCE HOW MANY ENEMY DIED
	public int GoodEnemyDifference;
	//INITIAL STARTING GOOD ENEMY COUNTS
	public int InitialgoodEnemy;
	//FLOWCHART2 GOOD ENEMY WHEN BAD ENEMY IS CHOSEN
	[SerializeField] private GameObject FlowChart2_1;
	//FLOWCHART2 BAD ENEMY WHEN GOOD ENEMY IS CHOSEN
	[SerializeField] private GameObject FlowChart2_2;
	//FLOWCHART FLOWCHART THE 5TH ONE USE TO CHECK GAME WIN OR LOSE
	[SerializeField] private GameObject FlowChart5;
	//FLIN BARRIER
	[SerializeField] private GameObject FlinnsBarrier;
	//STAGE COMPELTE BARRIER
	[SerializeField] private GameObject StageBarrier;
	//UI SCRIPT USE TO CHECK FOR PAUSE
	[SerializeField] private ButtonsScript BScript;
	//UI GAMEOBJECT
	[SerializeField] private GameObject ButtonScriptGameObject;
	//BARRIER1
	[SerializeField] private GameObject Barrier1;
	//BARRIER 2
	[SerializeField] private GameObject Barrier2;
	//ANIMATOR
	[SerializeField] private Animator Anim;
	//PLAYER CONTROL IS TIED TO FLOWCHART 1
	[SerializeField] private GameObject PlayerController;
	//HERO TYPE CHOSEN CLICKED BAD OR GOOD
	public string HeroType;
	//VILLAIN COLOR CHOSEN
	public string VillainType;
	
	// Use this z *FOR THE FIRST LEVEL ONLY FOR LEVEL 2 THERE IS NO CHOSEN ENEMY*SCRIPT ONLY*
	void Start ()
	{
		//TO SET THE DEVICE FROM NOT SLEEPING AS VIDEO NOT PLAYING
		Screen.sleepTimeout = -1;
		//GETS COUNT OF GOOD ENEMY AND BAD ENEMY
		CheckEnemyNumber();
		//SIZE OF MAX GOOD ENEMYS
		InitialgoodEnemy = GoodEnemy.Length;
		//SAME
		InitalbadEnemy =  BadEnemy.Length;
		//GET REFERENCE TO BUTTONSCRIPT ON INITIALISE
		BScript = ButtonScriptGameObject.GetComponent<ButtonsScript>();
	}

	/// <summary>
	/// Refreshes both lists from tags each call; destroyed enemies drop out, so the counts are the
	/// enemies still alive.
	/// </summary>
	void CheckEnemyNumber()
	{
		//FIND GAMEOBJECT WITHTAG TO FIND AND ASSET
		GoodEnemy = GameObject.FindGameObjectsWithTag("GoodEnemy");
		//FIND GAMEOBJECTWITHTAG TO FIND AND ASSET
		BadEnemy = GameObject.FindGameObjectsWithTag("BadEnemy");

		//CONTINOUSLY SETS THE COUNT VALUE * THIS IS TO KEEP TRACK OF TOATL VALUE WITHOUT MANUALLY DOING ANYTHING*
		//COULD HAVE USED ONLYTHIS , BUT WAS USING THEESE TO CHECK DIFFERENCES ETC
		CountGoodEnemy = GoodEnemy.Length;
		CountBadEnemy = BadEnemy.Length;
	}

	//TO CHECK IF BILU HAS BECON NULL
	public void CheckBiluStatus()
	{
		//IF FOUND NO BILU GAMEOBJECT WITHTAG BILU THEN DEACTIAVTE BARRER THAT REQUIRES BILU TO KILL ALL ENEMIES FIRST
		if(GameObject.FindGameObjectWithTag("Bilu") == null)
		{
			// Barriers are only switched off here, never back on, so once Bilu is gone the stage
			// stays open.
			StageBarrier.SetActive(false);
		}
	}
	//SAME AS ABOVE , BUT FOR FLIN
	public void CheckFlinStatus()
	{
		//IF NO FIND NULL , FLIN IA ALIVE , DONT DEACTIVATE FLIN BARRIER
		if(GameObject.FindGameObjectWithTag("Flin") == null)
		{
			// Unlike the stage barrier, this one follows Flin's presence both ways every frame.
			FlinnsBarrier.SetActive(false);
		}
		else
		{
			//IF FLIN STILL ALIVE THEN set BARRIER ACTIVE
			FlinnsBarrier.SetActive(true);
		}
	}


	void Update () 
	{
		//IF FLOWCHART5 ENDED , GAME SHOULD BE COMPLETED , SHOULD CALL A COMPLETED SCENE
		if(FlowChart5.gameObject.GetComponent<Fungus.Flowchart>().GetBooleanVariable("GameEnded") == true)
		{
			// Build index 6 is loaded as soon as the flowchart variable is true; the rest of
			// Update still runs this frame.
			Application.LoadLevel(6);
		}

		//CHECKING FOR ENEMIES
		CheckFlinStatus();
		CheckBiluStatus();




		//IF PASUED , PAUSE SCENE
		if(BScript.OnPause == true)
		{
			// Time.timeScale 0 stops physics and deltaTime, but Update still runs, so the menus
			// keep working while paused.
			Time.timeScale = 0;
		}
		if (BScript.OnPause == false) 
		{
			Time.timeScale = 1;
		}







		//IF EITHER COUNT OF BAD ENEMY OR GOOD ENEMY GETS DOWN TO 1 , THEN THEY WILL START COVERING LAST MAN
		//BECAUSE WHEN ENEMIES ARE STUCK AND DONT DIE , THEN ALL THE COVERS DIE , WHICH MEANS GAME SHOULD SKIP TO NEXT SCENE
		if (CountGoodEnemy == 1 || CountBadEnemy == 1) 
		{
			// Uses counts from the previous frame, since the refresh happens just after.
			Barrier2.SetActive (false);
		}
		//CHECK FOR ENEMY COUNT
		CheckEnemyNumber ();
		//INITIAL BAD ENEMYENEMY COUNT - REMAINING COUNT = DIFFERENCE OR HOW MANY BAD ENEMIES HAVE DIED
		BadEnemyDifference = InitalbadEnemy - CountBadEnemy;
		//INITIAL GOOD ENEMY COUNT - REMAINING COUNT = DIFFERENCE
		GoodEnemyDifference = InitialgoodEnemy - CountGoodEnemy;

		//JUGDE IF BAD ENEMIES ARE 2 DEAD THEN GOOD ENEMY IS BECOMING THE HERO, UNLESS A SIDE IS CHOSEN
		if (BadEnemyDifference == 2 && HeroType == string.Empty) 
		{
			//GOOD ARE BECOMING BAD AND BAD ARE BECOMING GOOD
			HeroType = "Good Hero";
			VillainType = "Bad";
		}
		//VICEVERSA
		if (GoodEnemyDifference == 2 && HeroType == string.Empty) 
		{
			HeroType = "Bad Hero";
			VillainType = "Good";
		}
		//IF WE HAVE A HERO TYPE ALREADY , KILL BARRIER1 AND CHECK WHICH ENEMY LOOK FOR A WAY TO KILL PLAYER
		if (HeroType != string.Empty)
		{
			//RIDDING ANY POSSIBLE ENEMIES THAT CALLED IN , WHICH IS WHY BARRIER 1 JUST BEFORE ENEMIES
			Barrier1.SetActive(false);//DEACTIVATED
			//CHECK WHICH ONE TO ACTIVATE
			EnemyNavigation ();
		}

	}

	/// <summary>
	/// Runs every frame once a side is chosen, freezing the remaining losing enemies during the
	/// talk and removing them once the flowchart ends.
	/// </summary>
	void EnemyNavigation()
	{
		//FOR GOOD , BAD ENEMIES AREBECOMING OUT OF NOWHERE TO OK THE REMAINING BAD HERO*ALIVE*
		if (HeroType == "Bad Hero") 
		{
			//ACTIVATE THE FIRST FLOWCHART OF SILENT NO WHERE ENEMY
			FlowChart2_2.SetActive(true);
			//FOR ALL THE LEFT BAD ENEMIES , 
			for (int i = 0; i < BadEnemy.Length; i++)
			{
				//WHILE THE FLOWCHART2 IS ACTIVE
				if(GameObject.FindGameObjectWithTag("FlowChart2")!= null)
				{
					//ACTIVATE THE FIRST CHILD
					BadEnemy[i].transform.GetChild(0).gameObject.SetActive(true);
					//STOP THE ANIMATION SO THAT NO FUMBLING WHEN HE TALKS
					BadEnemy[i].GetComponent<Animator>().Stop();
					//STOP THE NAVMESHAGENT SO NO TRANSLATIONZ
					BadEnemy[i].GetComponent<NavMeshAgent> ().Stop();
					//AND STOP PLAYER CONTROL THIS IS TO FREEZE PLAYERS MOMVEMENT
					PlayerController.SetActive(false);//then stop player control
				}
				//ONCE THE 2 FLOW CHARTED EXECUTED
				if(FlowChart2_2.gameObject.GetComponent<Fungus.Flowchart>().GetBooleanVariable("Flow2Ended") == true)
				{
					//DESTROY THE LEFT ONES AFTER A SECOND
					Destroy(BadEnemy[i].gameObject , 1.0f);
					//PLAYER DUAL CONTROLLER ACTIVEATED
					PlayerController.SetActive(true);
				}
			}
		}
		else //IF GOOD HERO WAS CHOSEN , THE VICEVERSA IS TYPE , REST OF SAMES
		{
			// Same flow as the branch above for the other side, keyed on FlowChart2_1.
			FlowChart2_1.SetActive(true);
			
			for (int i = 0; i < GoodEnemy.Length; i++)
			{
				if(GameObject.FindGameObjectWithTag("FlowChart2")!= null)
				{
					GoodEnemy[i].transform.GetChild(0).gameObject.SetActive(true);
					GoodEnemy[i].GetComponent<Animator>().Stop();
					GoodEnemy[i].GetComponent<NavMeshAgent> ().Stop();
					PlayerController.SetActive(false);
				}
				if(FlowChart2_1.gameObject.GetComponent<Fungus.Flowchart>().GetBooleanVariable("Flow2Ended") == true)
				{
					Destroy(GoodEnemy[i].gameObject , 1.0f);
					PlayerController.SetActive(true);
				}
				
			}
		}
	}
}
