using UnityEngine;

/// <summary>
/// Level 8 manager: once PlayCinematic2 is set (by the player at half health or by Aswathama's
/// death) it switches on the second cinematic. Pause stops time as in the other levels.
/// </summary>
public class GMLevel8 : MonoBehaviour 
{
	public static bool PlayCinematic2;

	public GameObject Cinematic2;

	public GameObject ButtonScriptGameObject;
	private ButtonsScript BScript;

	void Start () 
	{
		// The flag is static, so it is cleared when the level starts and a replay does not open
		// with the cinematic.
		PlayCinematic2 = false;
		BScript = ButtonScriptGameObject.GetComponent<ButtonsScript> ();
	}
	
	void Update () 
	{
		if(BScript.OnPause)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
		}

		if(PlayCinematic2)
		{
			Cinematic2.SetActive(true);
		}
	}
}
