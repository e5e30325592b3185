using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using ChartboostSDK;

/// <summary>
/// Owns the pause flag that other scripts read each frame to freeze time and player control; also
/// drives the menu, reset and exit buttons.
/// </summary>
public class ButtonsScript : MonoBehaviour
{
	[SerializeField]
	private GameObject PauseMenu;

	[SerializeField]
	private GameObject NormalCanvas;

	[SerializeField]
	private GameObject ExitCanvas;

	[SerializeField]
	private GameObject CinematicCanvas;

	[SerializeField]
	private GameObject TourCamera;
	public bool OnPause;

	void OnEnable()
	{   
	  // Caches an interstitial on every enable so the show calls on pause and on returning to the
	  // menu have an ad ready.
	  Chartboost.cacheInterstitial( CBLocation.Default );
	}

	void Start()
	{
	}

	//YOU CAN USE THIS TO MAKE A MAIN BUTTON THAT RELOADS MAIN LEVEL
	public void GotoManinMenu()
	{
		Chartboost.showInterstitial(CBLocation.Default);
		// Loads by scene name, so the main menu scene must keep this exact name in the build
		// settings.
		Application.LoadLevel("NewMainMenu");
	}

	//USE TO RESET GAME
	public void ResetGame()
	{
		// Deletes every saved key, including coins, gems and the unlocked level.
		PlayerPrefs.DeleteAll();
	}

	//USE TO CALL THE PAUSE MENU, RESTART MENU ETC
	public void OnPauseMenu()
	{
		Chartboost.showInterstitial(CBLocation.Default);
		// The flag is set before the canvases swap; scripts that poll it stop time and player
		// control on their next Update.
		OnPause = true;
		NormalCanvas.SetActive (false);
		PauseMenu.SetActive (true);
	}
	//USE TO DISABLE THE CALLED ONE, IF ANY WAS CALLED
	public void OffPauseMenu()
	{
		PauseMenu.SetActive (false);
		NormalCanvas.SetActive (true);
		OnPause = false;
	}

	//USE THISTO RESTART LEVEARSCENE
	public void ResetButton()
	{
		// Reloads the current scene by build index; static flags such as the tour flags are not
		// reset by a reload.
		Application.LoadLevel(Application.loadedLevel);
	}

	//QUIT THE APPLICATION
	public void QuitLevel()
	{
		Application.Quit();
	}

	//SCENE NUMBER TO GO TO, BUILD SETTING
	public void NextBackScene(int SceneNum)
	{
		// SceneNum is a build settings index, not a scene name.
		Application.LoadLevel(SceneNum);

	}



	//ONLY FOR QUIT BUTTON IN MAIN MENU LEVEL
	public void On1stExitClick()
	{
		ExitCanvas.SetActive (true);
	}


	public void OnSkipPressed()
	{
		CinematicCanvas.SetActive(false);
		TourCamera.SetActive (false);
		// Clears the static tour flag so the flowchart activator hands player control back.
		StartTour.IsRunning = false;
	}
	public void ExitNoClicked()
	{
		ExitCanvas.SetActive(false); 
	}
}
