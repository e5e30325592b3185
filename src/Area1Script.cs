/*
 * When a Player-tagged collider enters this trigger, wakes two preset enemies. The group is chosen
 * by the HeroType string of the GM component on gameManager: "Bad Hero" alerts the Enemies1
 * soldiers through Good_SoldierAI, and any other value alerts the Enemies2 soldiers through
 * Enemy2AI.
 */
using UnityEngine;

public class Area1Script : MonoBehaviour
{
    Good_SoldierAI good_SoldierAI;
    GM gm;
    public GameObject gameManager;
    Enemy2AI e2AI;
    public UnityEngine.NavMeshAgent Nav;
    public GameObject target;
    public GameObject[] Enemies1 = new GameObject[2];
    public GameObject[] Enemies2 = new GameObject[2];

    // Use this for initialization
    void Start()
    {
        // gameManager must be assigned before Start runs, because the trigger handler reads gm.
        gm = gameManager.GetComponent<GM>();
    }
    private void Update()
    {
    }

    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            // Both loops read exactly two slots, so each array needs two assigned entries.
            if(gm.HeroType=="Bad Hero")
            {
                for(int a=0;a<2;a++)
                {
                    
                    good_SoldierAI = Enemies1[a].GetComponent<Good_SoldierAI>();
                    good_SoldierAI.anim.SetBool("CanJog", true);
                    good_SoldierAI.ifAttcked = true; // enemy will follow player
                    good_SoldierAI.EnemyFollowPlayer();
                  
                }
                
            }
            else
            {
                for (int b = 0; b < 2; b++)
                {
                    e2AI = Enemies2[b].GetComponent<Enemy2AI>();
                    e2AI.HasAttacked = true;
                    e2AI.Anim.SetBool("CanWalk", true);
                }
            }
            
        }
    }
}
