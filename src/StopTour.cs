/*
 * Ends the tour when the object tagged TCam reaches this trigger, hiding the camera, line and
 * canvas so player control can return.
 */
using UnityEngine;

public class StopTour : MonoBehaviour {

	public GameObject TourCamera;
	public GameObject TourLine;
	public GameObject PlayerControlCanvas;
	public GameObject CinematicCanvas;
	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "TCam")
		{
			StartTour.IsRunning = false;
			TourCamera.SetActive(false);
			TourLine.SetActive(false);
			CinematicCanvas.SetActive(false);
		}
	}
}
