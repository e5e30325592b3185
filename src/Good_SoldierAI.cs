/*
 * Drives a patrolling soldier through four methods that Update calls in a fixed order every frame:
 * patrol while the player is out of range, attack while in range, chase once engaged, and tear
 * down after death. The trigger callbacks set triggered and ifAttcked. OnTriggerStay also deals
 * damage and passes death on through enemyCanDie. The first three methods can all touch the agent
 * and animator in the same frame, so their flag tests and their order decide which one wins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Good_SoldierAI : MonoBehaviour
{
    public NavMeshAgent navAgent;

    public Animator anim;

    public Transform[] navigationWayPoint = new Transform[6];

    public GameObject CoinPrefab;

    public GameObject targetPlayer;

    public int i;

    int counter;

    private EnemyHealth EHealth;

    private PlayerMovement PMov;

    private PlayerAttributes pAttrubutes;

    public bool triggered;

    private GM gM;

    public GameObject gameManager;

    public bool ifAttcked;

    /// <summary>
    /// Set only in OnTriggerStay, when the player is inside the trigger and EnemyHealth reports
    /// death. CheckIfPlayerDied acts on it.
    /// </summary>
    public bool enemyCanDie;


    // Use this for initialization
    void Start ()
    {
        enemyCanDie = false;
        anim.GetComponent<Animator>();
        navAgent = GetComponent<NavMeshAgent>();
        pAttrubutes = targetPlayer.GetComponent<PlayerAttributes>();
        PMov = targetPlayer.GetComponent<PlayerMovement>();
        triggered = false;
        EHealth = GetComponent<EnemyHealth>();
        gM = gameManager.GetComponent<GM>();
        ifAttcked = false;
    }

    IEnumerator SpawnCoin()
    {
        yield return new WaitForSeconds(2.9f);
        Instantiate(CoinPrefab, transform.position, Quaternion.identity);
    }

    /// <summary>
    /// Once enemyCanDie is set, removes the agent and trigger, plays the death animation, and
    /// schedules the coin at 2.9 s and the destroy at 3 s.
    /// </summary>
    public void CheckIfPlayerDied()
    {
        if (enemyCanDie == true)
        {
            Destroy(GetComponent<NavMeshAgent>());
            Destroy(GetComponent<SphereCollider>());
            anim.SetBool("CanAttack", false);
            anim.SetBool("CanJog", false);
            anim.SetBool("CanDie", true);
            StartCoroutine(SpawnCoin());
            // The script then switches itself off, so this runs once and the destroyed agent is
            // not used again.
            Destroy(gameObject, 3f);
            enabled = false;
        }
    }

    /// <summary>
    /// Chasing applies only after the soldier has been engaged and while the player is outside the
    /// trigger, at speed 3.
    /// </summary>
    public void EnemyFollowPlayer()
    {
        if (triggered == false && ifAttcked == true)
        {
            anim.SetBool("CanAttack", false);
            anim.SetBool("CanWalk", false);
            anim.SetBool("CanJog", true);
            navAgent.Resume();
            navAgent.SetDestination(targetPlayer.transform.position);
            navAgent.speed = 3f;
        }
        
    }

    IEnumerator ResetAttack()
    {
        yield return new WaitForSeconds(0.2f);
        anim.SetBool("CanAttack", false);
    }
    /// <summary>
    /// On every frame in range, re-raises the attack flag, starts a 0.2 s reset, halts the agent
    /// and turns toward the player.
    /// </summary>
    public void EnemyAttacking()
    {
        if (triggered == true)
        {
            anim.SetBool("CanJog", false);
            anim.SetBool("CanWalk", false);
            anim.SetBool("CanAttack", true);
            navAgent.Stop();
            StartCoroutine(ResetAttack());
            transform.LookAt(targetPlayer.transform);

        }
    }

    /// <summary>
    /// Sets the waypoint destination whenever the player is out of range, even after engagement.
    /// </summary>
    public void EnemyPatrolling()
    {
        if (triggered == false)
        {
            navAgent.SetDestination(navigationWayPoint[i].position);
            anim.SetBool("CanWalk", true);
        }
    }
    void Update ()
    {

        // Order matters. With triggered false and ifAttcked true, patrol sets CanWalk and a
        // waypoint, then the chase clears CanWalk and retargets the player, so the chase wins.
        // Teardown runs last, and after it the script is disabled.
        EnemyPatrolling();
        EnemyAttacking();
        EnemyFollowPlayer();
        CheckIfPlayerDied();

        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Idle"))
        {
            counter = 0;
        }
        // Reaching the attack state also marks the soldier as engaged, so it chases once the
        // player leaves.
        if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
        {
            ifAttcked = true;
        }

    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == "Navigation")
        {
            // Cycles i through 0 to 5 for the six waypoint slots, wrapping from 5 back to 0.
            if (i < 5)
            {
                i++;
            }
            else
            {
                i = 0;
            }
        }
        if (Other.gameObject.tag == "Player")
        {
            triggered = true;
            ifAttcked = true;
        }
    }
    void OnTriggerStay(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            anim.SetBool("CanAttack", true);
            // Damage lands only on the first stay call in Attack, and only if the player is not
            // blocking. Update returns counter to 0 when Idle is reached.
            if (anim.GetCurrentAnimatorStateInfo(0).IsName("Attack"))
            {
                counter++;  
                if (counter == 1 && PMov.IsBlocking == false)
                {
                    pAttrubutes.TakeDamageFromSoldier();
                }
            }
            StartCoroutine(ResetAttack());
            if (EHealth.IsDead == true)
            {
                enemyCanDie = true;
            }
        }
    }


    /// <summary>
    /// Exit clears only triggered. Because ifAttcked stays set, the next Update chases the player.
    /// </summary>
    void OnTriggerExit(Collider Other)
    {
        if (Other.gameObject.tag == "Player")
        {
            triggered = false;
        }
    }
}
