using UnityEngine;

/// <summary>
/// Starts the first cinematic flowchart and, every frame, decides whether the player joystick is
/// allowed.
/// </summary>
public class Flow1ActivatorScript : MonoBehaviour 
{ 

	public GameObject FlowChart1;//REFRENCED OF FLOWCHART 1 THE CINEMATIC
	public GameObject PlayerController;//REFRENCE OF PLAYER CONTROL FOR PLAYER JOYSTICK
	public ButtonsScript Bscript;
	public GameObject Buttonscript;

	// Use this for initialization
	void Start () 
	{
		//SHOULD BE IN AWAKE() BUT SCREWS THE INSTANTIATE PLAYER CLASSES ETC , CALLS OR CONTROLS THE BOTTON SCRIPT
		Bscript = Buttonscript.GetComponent<ButtonsScript> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//IF CS FOUND A GAMEOBJECT WITH TAG FLOWCHART1 , EVEN IF ITS DEACVIATED BY THIS SCRIPT
		if (GameObject.FindGameObjectWithTag ("FlowChart1") != null && FlowChart1.gameObject.GetComponent<Fungus.Flowchart> ().GetBooleanVariable ("Flow1Ended") == false || StartTour.IsRunning == true) 
		{
			//THEN THE PLAYER CONTROL WILL REMAN FALSE
			PlayerController.SetActive (false);
		}
		else
		{
			PlayerController.SetActive (true);
		}
		//IF ON PAUSE THEN DISABLE PLAYER CONTROL
		if (Bscript.OnPause == true) 
		{
			PlayerController.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider Other)
	{
		//IF COLLIDER ON BACKGROUND TAG CALLED PLAYER ENTERS THEN SET THE FLOWCHART TO TRUE
		if(Other.gameObject.tag == "Player")
		{
			FlowChart1.SetActive(true);
		}
	}
}
