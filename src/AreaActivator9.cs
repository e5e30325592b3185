using UnityEngine;

/// <summary>
/// Has only empty Start and Update, so attaching it changes nothing.
/// </summary>
public class AreaActivator9 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
