/*
 * A trigger volume that, when the player enters, raises the boss's jog flag and CanNavigate, which
 * starts the chase in BiluAIScript.Update.
 */
using UnityEngine;

public class BiluActivator : MonoBehaviour
{
    private BiluAIScript bAIScript;

    public GameObject Bilu;
    // Use this for initialization
    void Start()
    {
        bAIScript = Bilu.GetComponent<BiluAIScript>();
    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            bAIScript.anim.SetBool("CanJog", true);
            bAIScript.CanNavigate = true;
        }
    }
}
