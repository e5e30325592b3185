using UnityEngine;

/// <summary>
/// The saved progress ("Level") that the level end scripts compare against, so saved progress only
/// moves forward.
/// </summary>
public class LevelChecking : MonoBehaviour
{
	public static int level
	{
		get { return PlayerPrefs.GetInt("Level"); }
	}
}
