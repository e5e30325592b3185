/*
 * Shows FlowChart2 once any active object tagged KatCamera exists.
 */
using UnityEngine;

public class katdialogue : MonoBehaviour
{
	public GameObject FlowChart2;

	void Update () 
	{
		if(GameObject.FindGameObjectWithTag ("KatCamera") != null)
		{
			FlowChart2.SetActive(true);
		}
	}

}
