/*
 * Starts a camera tour, at most once, when the player enters this trigger, turning on the tour
 * camera, line and cinematic canvas.
 */
using UnityEngine;

public class StartTourLv2 : MonoBehaviour {


	public static bool IsRunning;
	public GameObject TourCamera;
	public GameObject TourLine;
	public GameObject PlayerControlCanvas;
	public GameObject CinematicCanvas;
	
	/// <summary>
	/// Static, so it stays set when the scene reloads and blocks a replay.
	/// </summary>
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
