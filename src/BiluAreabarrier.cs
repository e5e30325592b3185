/*
 * Activates the three assigned barrier objects whenever a Player-tagged collider enters this
 * trigger; nothing here deactivates them.
 */
using UnityEngine;

public class BiluAreabarrier : MonoBehaviour
{
 public GameObject Barrier1;
 public GameObject Barrier2;
 public GameObject Barrier3;
    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            Barrier1.SetActive(true);
            Barrier2.SetActive(true);
            Barrier3.SetActive(true);

        }
    }
}
