/*
 * Starts a camera tour, at most once, when the player enters this trigger.
 */
using UnityEngine;

public class StartTour : MonoBehaviour {

	/// <summary>
	/// While true, Flow1ActivatorScript keeps player control off; StopTour or the skip button
	/// clears it.
	/// </summary>
	public static bool IsRunning;
	public GameObject TourCamera;
	public GameObject TourLine;
	public GameObject PlayerControlCanvas;
	public GameObject CinematicCanvas;

	public static bool CinematicPlayed;
		
	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player" && CinematicPlayed == false)
		{
			IsRunning = true;
			CinematicPlayed = true;
			TourCamera.SetActive(true);
			TourLine.SetActive(true);
			CinematicCanvas.SetActive(true);
		}
	}

}
