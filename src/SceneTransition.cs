using UnityEngine;
using UnityEngine.UI;

public class SceneTransition : MonoBehaviour 
{
	public int SceneNumber;
	public Color value;
	private Image A1;
	// Use this for initialization
	void Start () 
	{
		A1 = GetComponent<Image>();
		// Copies the image colour so alpha can be raised each frame from wherever the image
		// starts.
		value = A1.color;
		// just changes the value of A value of the color so that it would not have to reload the scene everytime
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Alpha rises 0.5 per second, so a fade from alpha 0 reaches 1 in about 2 seconds.
		value.a += 0.5f * Time.deltaTime;    // increase the color value.
		A1.color = value;

		// Saved progress only moves forward: "Level" is written only when the stored level is
		// lower than this scene's.
		if(value.a >= 1f)            // once the color value is reached, it loads the scene
		{
			if(Application.loadedLevelName == "Lvl2" && LevelChecking.level < 2)
			{
				PlayerPrefs.SetInt("Level", 2);
			}

			if(Application.loadedLevelName == "Lvl4" && LevelChecking.level < 4)
			{
				PlayerPrefs.SetInt("Level", 4);
			}

			if(Application.loadedLevelName == "Lvl5" && LevelChecking.level < 5)
			{
				PlayerPrefs.SetInt("Level", 5);
			}

			// Runs on every frame once alpha reaches 1, until the new scene replaces this one.
			Application.LoadLevel(SceneNumber);
		}
	
	}
}
