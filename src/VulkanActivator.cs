/*
 * Turns a VulkanAI's chase on while the player stands in this trigger zone and off when they
 * leave; on entry the assigned vai is also enabled.
 */
using UnityEngine;

public class VulkanActivator : MonoBehaviour
{
	public GameObject PlayerTarget;
	public VulkanAI vai;
	public GameObject Vulkan;

	void Start ()
	{
		
	}

	void OnTriggerEnter(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			vai.enabled = true;
			vai = Vulkan.GetComponent<VulkanAI>();
			vai.CanChase = true;
		}		
	}
	void OnTriggerExit(Collider Other)
	{
		if(Other.gameObject.tag == "Player")
		{
			vai = Vulkan.GetComponent<VulkanAI>();
			vai.CanChase = false;
		}		
	}
}
