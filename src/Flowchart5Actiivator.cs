using UnityEngine;

/// <summary>
/// End zone that saves level progress and then loads the next scene.
/// </summary>
public class Flowchart5Actiivator : MonoBehaviour 
{
	public int sceneNumber;//SCENE NUMBER TO BE PASSED ON EVERY SCENE

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")//IF PLAYER TRIGGERED ZONE
		{
			//IF LEVEL ONE AND LEVEL 1 DONE , THEN LEVEL 1 WILL BE GIVEN
			if(Application.loadedLevelName == "Lvl1" && LevelChecking.level < 1)
			{
				PlayerPrefs.SetInt("Level", 1);
			}
			if(Application.loadedLevelName == "Lvl3" && LevelChecking.level < 3)
			{
				PlayerPrefs.SetInt("Level", 3);
			}
			// sceneNumber is a build settings index and is set per scene in the inspector.
			Application.LoadLevel(sceneNumber); //LOAD NEW SCENE
		}
	}
}
