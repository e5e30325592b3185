using UnityEngine;

/// <summary>
/// Starts loading a build index as soon as this object starts, without waiting for input.
/// </summary>
public class LoadPlayScene : MonoBehaviour {

	public int SceneNumber;

	// Use this for initialization
	void Start () {
		Application.LoadLevelAsync(SceneNumber);
	}

}
