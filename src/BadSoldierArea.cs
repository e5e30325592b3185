/*
 * When a Player-tagged collider enters this trigger, alerts up to two Enemy2AI soldiers from
 * Enemies1 by setting HasAttacked and starting their walk animation.
 */
using UnityEngine;

public class BadSoldierArea : MonoBehaviour {

    Enemy2AI e2AI;
    public UnityEngine.NavMeshAgent Nav;
    public GameObject target;
    public GameObject[] Enemies1 = new GameObject[2];
	// Use this for initialization
	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            for (int a = 0; a < 2; a++)
            {
                // Null slots are skipped, so fewer than two soldiers is allowed; the loop still
                // reads two slots.
                if (Enemies1[a] == null)
                    continue;
                e2AI = Enemies1[a].GetComponent<Enemy2AI>();
               e2AI.HasAttacked = true;
                e2AI.Anim.SetBool("CanWalk", true);
            }

        }
    }
}
